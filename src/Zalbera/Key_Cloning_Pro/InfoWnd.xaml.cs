using System.Windows;
using Zalbera.Key_Cloning_Pro;

namespace Zalbera.Key_Cloning_Pro
{
    /// <summary>
    /// Interaction logic for InfoWnd.xaml
    /// </summary>
    public partial class InfoWnd : Window
    {
    }
}
