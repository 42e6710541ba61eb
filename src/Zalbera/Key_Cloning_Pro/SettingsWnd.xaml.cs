/*
 * Modal settings dialog for the language, the network interface address, broadcast mode and
 * tracing. It fills its controls from Options, and OK copies them back and saves the file.
 * ListLanguages fills the shared Languages list once, from the language dictionaries compiled into
 * the assembly. It has to run before the first dialog is opened, or the language box is empty.
 */
using Zalbera.Key_Cloning_Pro;
using System.Windows;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Zalbera.Key_Cloning_Pro
{
    /// <summary>
    /// Interaction logic for SettingsWnd.xaml
    /// </summary>
    public partial class SettingsWnd : Window
    {
        public string SelectedInterface;

        public SettingsWnd()
        {
            InitializeComponent();
            Global.SetLanguageDictionary(this);

            // LanguageBox lists the names found by ListLanguages, and the current language is
            // selected by its name.
            LanguageBox.ItemsSource = Languages;
            LanguageBox.SelectedItem = Options.Language;

            // the IPv4 addresses of this machine's interfaces
            foreach (var ni in NetworkInterface.GetAllNetworkInterfaces())
                foreach (var a in ni.GetIPProperties().UnicastAddresses)
                    if (a.Address.AddressFamily == AddressFamily.InterNetwork)
                        InterfaceBox.Items.Add(a.Address.ToString());

            // The saved address is selected only if it is still one of the listed interface
            // addresses.
            SelectedInterface = Options.sInterface;
            InterfaceBox.SelectedItem = SelectedInterface;
            BroadcastGlobalBox.IsChecked = Options.BroadcastGlobal;
            TraceBox.IsChecked = Options.Opt_Trace;
        }

        /// <summary>
        /// Keeps the chosen address as a string, and OK stores it in Options.
        /// </summary>
        private void InterfaceBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectedInterface = (string)InterfaceBox.SelectedItem;
        }

        /// <summary>
        /// A new language takes effect at the next start, when App loads it.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Cancel is never written, so Options changes only here.
            Options.Language = (string)LanguageBox.SelectedItem;
            Options.sInterface = SelectedInterface;
            Options.BroadcastGlobal = BroadcastGlobalBox.IsChecked == true;
            Options.Opt_Trace = TraceBox.IsChecked == true;
            Options.WriteOptionsFile();

            Close();
        }

        /// <summary>
        /// The language dictionaries compiled into the program, by name ("eng" for Lang/eng.xaml).
        /// </summary>
        public static List<string> Languages = new List<string>();

        /// <summary>
        /// Reads the application's compiled resource table, where XAML files are stored as
        /// lowercase .baml entries. Each "lang/&lt;name&gt;.baml" entry adds &lt;name&gt;, so
        /// "lang/eng.baml" gives "eng". Calling it twice would list every language twice.
        /// </summary>
        public static void ListLanguages()
        {
            var asm = Assembly.GetExecutingAssembly();

            using (var res = new ResourceReader(asm.GetManifestResourceStream($"{asm.GetName().Name}.g.resources")))
            {
                foreach (DictionaryEntry r in res)
                {
                    // compiled XAML is stored as lowercase .baml
                    var name = (string)r.Key;

                    if (name.StartsWith("lang/") && name.EndsWith(".baml"))
                        Languages.Add(Path.GetFileNameWithoutExtension(name));
                }
            }
        }
    }
}
