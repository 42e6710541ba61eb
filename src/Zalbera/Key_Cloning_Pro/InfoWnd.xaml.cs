/*
 * Shows the program's name and version, both read from the assembly metadata, under a translated
 * title.
 */
using System.Windows;
using System.Reflection;
using Zalbera.Key_Cloning_Pro;

namespace Zalbera.Key_Cloning_Pro
{
    /// <summary>
    /// Interaction logic for InfoWnd.xaml
    /// </summary>
    public partial class InfoWnd : Window
    {
        public InfoWnd()
        {
            InitializeComponent();
            Global.SetLanguageDictionary(this);

            var name = Assembly.GetExecutingAssembly().GetName();
            NameText.Text = name.Name;
            VersionText.Text = $"Version {name.Version}";
        }
    }
}
