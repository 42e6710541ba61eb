using System;
using System.Windows;
using System.Net.NetworkInformation;
using System.IO;

namespace Zalbera.Key_Cloning_Pro
{
    public static class Options
    {
        public static string Language = "eng";
        public static string ProgramDataPath;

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
            ProgramDataPath = ConfigPath;

            ReadOptionsFile();
        }

        /// <summary>
        /// Format is one key=value per line. A failure in any line stops the loop: values read
        /// before it are kept, and false is returned.
        /// </summary>
        public static bool ReadOptionsFile()
        {
            bool rc = true;
            try
            {
                if (File.Exists(ProgramDataPath))
                {
                    var task = File.ReadAllText(ProgramDataPath);

                    // Splitting on both '\r' and '\n' leaves empty entries for CRLF files. These,
                    // and "[Settings]", match no case and are skipped.
                    var profile = task.Split('\r', '\n');

                    for (var i = 0; i <= profile.Length - 1; i++)
                    {
                        var j = i;

                        // Only the text before the first '=' is the key, and only the text between
                        // the first and second '=' is the value. A value containing '=' is cut
                        // short.
                        switch (profile[j].Split('=')[0])
                        {
                            case "Language":
                                {
                                    Language = profile[j].Split('=')[1];
                                    break;
                                }

                            case "WTop":
                                {
                                    // double.Parse uses the current culture, as does the writer,
                                    // so a file moved between cultures with a different decimal
                                    // separator can fail to load.
                                    WTop = double.Parse(profile[j].Split('=')[1]);
                                    break;
                                }

                            case "WLeft":
                                {
                                    WLeft = double.Parse(profile[j].Split('=')[1]);
                                    break;
                                }

                            case "WHeight":
                                {
                                    WHeight = double.Parse(profile[j].Split('=')[1]);
                                    break;
                                }

                            case "WWidth":
                                {
                                    WWidth = double.Parse(profile[j].Split('=')[1]);
                                    break;
                                }

                            case "Maximized":
                                {
                                    // bool.Parse ignores case, so both "true" and "True" are
                                    // accepted.
                                    Maximized = bool.Parse(profile[j].Split('=')[1]);
                                    break;
                                }

                            case "sInterface":
                                {
                                    sInterface = profile[j].Split('=')[1];
                                    break;
                                }

                            case "BroadcastGlobal":
                                {
                                    BroadcastGlobal = bool.Parse(profile[j].Split('=')[1]);
                                    break;
                                }

                            case "Trace":
                                {
                                    Opt_Trace = bool.Parse(profile[j].Split('=')[1]);
                                    break;
                                }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                rc = false;
            }

            return rc;
        }

        /// <summary>
        /// Rewrites the whole file each time. Returns false if the file cannot be created or
        /// written.
        /// </summary>
        public static bool WriteOptionsFile()
        {
            bool rc = true;
            try
            {
                var task = File.CreateText(ProgramDataPath);

                task.WriteLine("[Settings]");
                task.WriteLine($"Language={Language}");
                task.WriteLine($"WTop={WTop}");
                task.WriteLine($"WLeft={WLeft}");
                task.WriteLine($"WHeight={WHeight}");
                task.WriteLine($"WWidth={WWidth}");

                if (Maximized)
                    task.WriteLine("Maximized=true");
                else
                    task.WriteLine("Maximized=false");

                // Written in lowercase to match the other boolean lines. Reading back accepts any
                // case.
                task.WriteLine($"BroadcastGlobal={$"{BroadcastGlobal}".ToLower()}");

                if (Opt_Trace)
                    task.WriteLine("Trace=true");
                else
                    task.WriteLine("Trace=false");

                task.WriteLine($"sInterface={sInterface}");

                task.Close();
            }
            catch(Exception ex)
            {
                rc = false;
            }

            return rc;
        }
    }
}
