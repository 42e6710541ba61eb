using Zalbera.Key_Cloning_Pro;
using System.Windows;
using System.Windows.Controls;
using System.Net.NetworkInformation;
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

        /// <summary>
        /// The language dictionaries compiled into the program, by name ("eng" for Lang/eng.xaml).
        /// </summary>
        public static List<string> Languages = new List<string>();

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
