using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Diagnostics;
using System.Windows;

namespace Zalbera.Key_Cloning_Pro.Debug
{   
    public static partial class IDTrace
    {
        private static StreamWriter sTraceFile;
        private static bool sWinForm;
        private static bool sEnabled;
        private static bool sTraceFileEnabled;

        #region TraceFile
        public static StreamWriter TraceFile { get { return sTraceFile; } }
        #endregion

        #region NetworkDebugTrace
        public static bool OutputNetWindow { get; set; }
        #endregion

        #region Enabled
        public static bool Enabled { get { return sEnabled; } set { sEnabled = value; } }
        #endregion

        #region TraceFileEnabled
        public static bool TraceFileEnabled { get { return sTraceFileEnabled; } set { sTraceFileEnabled = value; } }
        #endregion

        #region OutputTextBox
        public static bool OutputTextBox { get; set; }
        #endregion

        #region WinForm
        public static bool WinForm { get { return sWinForm; } }
        #endregion

        #region Public interface

        public static void SetTraceFile(string TracePath)
        {
            var bEnabled = false;

            if (sEnabled)
            {
                sEnabled = false;
                bEnabled = true;
            }

            var sFileName = "/IDTrace-";
            var sExtensionFile = ".log";

            var bFound = false;
            var i = 0;
            string sComplete = null;

            while (bFound == false)
            {
                if (!File.Exists(TracePath + sFileName + i + sExtensionFile))
                {
                    var fs = new FileStream(TracePath + sFileName + i + sExtensionFile, FileMode.Append);

                    fs.Close();
                    fs.Dispose();

                    sComplete = TracePath + sFileName + i + sExtensionFile;
                    bFound = true;
                }
                else
                    i = i + 1;
            }
                        
            sTraceFile = new StreamWriter(sComplete, true);

            if (bEnabled)
            {
                sTraceFile.WriteLine("-----------------------------------");
                sTraceFile.WriteLine(Assembly.GetEntryAssembly().GetName().Name + " session started at " + DateTime.Now);
                sTraceFile.WriteLine("-----------------------------------");
                sEnabled = true;
            }
        }

        public static void WriteLine(string text)
        {
            var s = "[Zalbera.Key_Cloning_Pro] " + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss:fff") + " " + text;

            // Write the output to file
            if (sTraceFile != null && sTraceFileEnabled) sTraceFile.WriteLine(s);

#if OUTPUT_DEBUG
            Console.WriteLine(s);
#endif
        }

        public static void Print(string format, params object[] obj)
        {
            IDTrace.WriteLine(string.Format(format, obj));
        }

        public static void Release()
        {
            if (sTraceFile != null) sTraceFile.Close();
            if (sWinForm) sWinForm = false;
        }

        #endregion
    }
}
