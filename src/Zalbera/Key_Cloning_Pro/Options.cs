/*
 * Holds the program settings as static fields and stores them in a text file of key=value lines.
 * InitOptions must run first, because it sets the file path that both ReadOptionsFile and
 * WriteOptionsFile use. Reading fills in only the keys it finds and leaves the rest at their
 * defaults, and writing overwrites the whole file with the current values. Both methods report
 * failure only through their bool result.
 */
using System;
using System.Windows;
using System.Net.NetworkInformation;
using System.IO;

namespace Zalbera.Key_Cloning_Pro
{
    public static class Options
    {
        /// <summary>
        /// Used as the default when the file has no Language line.
        /// </summary>
        public static string Language = "eng";
        public static string OptionsFilePath;

        public static double WTop;
        public static double WLeft;
        public static double WHeight;
        public static double WWidth;
        public static bool Maximized;
        public static string sInterface;
        public static bool BroadcastGlobal;
        public static bool Opt_Trace;

        public static void InitOptions(string ConfigPath)
        {
            OptionsFilePath = ConfigPath;

            ReadOptionsFile();
        }

        /// <summary>
        /// Returns true when the file is missing, which leaves the defaults in place. Unknown keys
        /// and the "[Settings]" line match no case and are skipped. If a key appears twice, the
        /// later value wins.
        /// </summary>
        public static bool ReadOptionsFile()
        {
            bool rc = true;
            try
            {
                if (File.Exists(OptionsFilePath))
                {
                    var text = File.ReadAllText(OptionsFilePath);

                    // Splitting CRLF text on both characters leaves empty strings between lines.
                    // These split to "" and match no case.
                    var profile = text.Split('\r', '\n');

                    for (var i = 0; i <= profile.Length - 1; i++)
                    {
                        // Only the text between the first and second '=' is taken as the value, so
                        // in "Language=eng" the value is "eng". bool.Parse ignores case, so "True"
                        // and "true" both read as true.
                        switch (profile[i].Split('=')[0])
                        {
                            case "Language":
                                {
                                    Language = profile[i].Split('=')[1];
                                    break;
                                }

                            case "WTop":
                                {
                                    WTop = double.Parse(profile[i].Split('=')[1]);
                                    break;
                                }

                            case "WLeft":
                                {
                                    WLeft = double.Parse(profile[i].Split('=')[1]);
                                    break;
                                }

                            case "WHeight":
                                {
                                    WHeight = double.Parse(profile[i].Split('=')[1]);
                                    break;
                                }

                            case "WWidth":
                                {
                                    WWidth = double.Parse(profile[i].Split('=')[1]);
                                    break;
                                }

                            case "Maximized":
                                {
                                    Maximized = bool.Parse(profile[i].Split('=')[1]);
                                    break;
                                }

                            case "sInterface":
                                {
                                    sInterface = profile[i].Split('=')[1];
                                    break;
                                }

                            case "BroadcastGlobal":
                                {
                                    BroadcastGlobal = bool.Parse(profile[i].Split('=')[1]);
                                    break;
                                }

                            case "Trace":
                                {
                                    Opt_Trace = bool.Parse(profile[i].Split('=')[1]);
                                    break;
                                }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // A known key with no '=' or a value that does not parse throws here. Lines
                // already read keep their values, and the lines after it are not read.
                rc = false;
            }

            return rc;
        }

        /// <summary>
        /// Replaces the file completely. Every field is written each time, so the next read finds
        /// all of them. The order of the lines does not matter to ReadOptionsFile.
        /// </summary>
        public static bool WriteOptionsFile()
        {
            bool rc = true;
            try
            {
                var writer = File.CreateText(OptionsFilePath);

                writer.WriteLine("[Settings]");
                writer.WriteLine($"Language={Language}");
                writer.WriteLine($"WTop={WTop}");
                writer.WriteLine($"WLeft={WLeft}");
                writer.WriteLine($"WHeight={WHeight}");
                writer.WriteLine($"WWidth={WWidth}");

                if (Maximized)
                    writer.WriteLine("Maximized=true");
                else
                    writer.WriteLine("Maximized=false");

                // Written in lowercase, like the Maximized and Trace lines.
                writer.WriteLine($"BroadcastGlobal={$"{BroadcastGlobal}".ToLower()}");

                if (Opt_Trace)
                    writer.WriteLine("Trace=true");
                else
                    writer.WriteLine("Trace=false");

                writer.WriteLine($"sInterface={sInterface}");

                writer.Close();
            }
            catch(Exception ex)
            {
                rc = false;
            }

            return rc;
        }
    }
}
