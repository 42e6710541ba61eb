using Zalbera.Key_Cloning_Pro;
using System.Windows;
using System.Windows.Controls;
using System.Net.NetworkInformation;

namespace Zalbera.Key_Cloning_Pro
{
    /// <summary>
    /// Interaction logic for SettingsWnd.xaml
    /// </summary>
    public partial class SettingsWnd : Window
    {
        public string SelectedInterface;
    }
}
