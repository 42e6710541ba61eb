/*
 * Starts and stops the program. Startup prepares the paths, reads the options, turns on tracing if
 * asked, loads the native network library, lists the languages and loads the strings, then shows
 * the main window. Exit closes the trace file and frees the library.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Zalbera.Key_Cloning_Pro;
using Zalbera.Key_Cloning_Pro.Debug;

namespace Key_Cloning_Pro
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // ProgramDataPath has to be set before the options path is built, and the options have
            // to be read before Opt_Trace and Language are checked.
            Global.InitGlobal();
            Options.InitOptions($@"{Global.ProgramDataPath}Options.xml");

            // "Trace=true" in the options: enabled first, so that SetTraceFile writes the session header
            if (Options.Opt_Trace)
            {
                IDTrace.Enabled = true;
                IDTrace.TraceFileEnabled = true;
                Directory.CreateDirectory(Global.ProgramDataPath);
                IDTrace.SetTraceFile(Global.ProgramDataPath);
            }

            dlnet.Initdlnet();
            SettingsWnd.ListLanguages();

            // settings language
            Global.InitLangVal(new ResourceDictionary { Source = new Uri($"Lang/{Options.Language}.xaml", UriKind.Relative) });

            // The strings are loaded first because the MainWindow constructor reads them for its
            // title.
            var wnd = new MainWindow();
            wnd.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            IDTrace.Release();
            dlnet.FreeLib();
        }
    }
}
