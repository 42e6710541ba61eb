/*
 * Shows the devices held in the dlnet scan list as a table grouped by version. It restores and
 * saves the window geometry through Options, and opens the settings and info windows as modal
 * dialogs. RefreshTable copies ListScan into a new SearchDataC, drops repeated IP/MAC pairs, takes
 * a version from each name and binds the result as the DataContext.
 */
using System;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using Zalbera.Key_Cloning_Pro;
using System.Windows.Controls;
using System.Net;
using System.Windows.Threading;
using System.Collections.Generic;
using Key_Cloning_Pro;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.ComponentModel;

namespace Zalbera.Key_Cloning_Pro
{
    public class SearchData
    {
        public string sIpAddr { get; set; }
        public string sMacAddr { get; set; }
        public string sName { get; set; }
        public string sVersion { get; set; }
    }

    /// <summary>
    /// Observable list whose rows are unique per IP and MAC pair.
    /// </summary>
    public class SearchDataC : ObservableCollection<SearchData>
    {
        /// <summary>
        /// If a row with the same IP and MAC is already present, the new row is dropped, so the
        /// first one seen is kept.
        /// </summary>
        public void TryAdd(SearchData d, bool ForceUpdate)
        {
            var w = this.Where(c => c.sIpAddr == d.sIpAddr && c.sMacAddr == d.sMacAddr);

            if (!w.Any())
            {
                Add(d);
            }
        }
    }

    public partial class MainWindow : Window
    {
        public SearchDataC sData = new SearchDataC();

        public MainWindow()
        {
            InitializeComponent();
            Global.SetLanguageDictionary(this);

            // size and position only once they have been saved
            if (Options.WWidth > 0)
            {
                Top = Options.WTop;
                Left = Options.WLeft;
                Height = Options.WHeight;
                Width = Options.WWidth;
            }

            if (Options.Maximized)
                WindowState = WindowState.Maximized;

            RefreshTable(true);
        }

        /// <summary>
        /// RestoreBounds holds the normal, non-maximized bounds. A maximized window therefore saves
        /// the size it returns to, and the maximized state is stored on its own.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            Options.WTop = RestoreBounds.Top;
            Options.WLeft = RestoreBounds.Left;
            Options.WHeight = RestoreBounds.Height;
            Options.WWidth = RestoreBounds.Width;
            Options.Maximized = WindowState == WindowState.Maximized;

            Options.WriteOptionsFile();
        }

        private void Settings_Click(object sender, RoutedEventArgs e)
        {
            new SettingsWnd { Owner = this }.ShowDialog();
        }

        private void Info_Click(object sender, RoutedEventArgs e)
        {
            new InfoWnd { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// With reloadData false the existing rows are only redrawn. With true the list is rebuilt
        /// from the first ScanPointer entries of dlnet.ListScan. If ScanPointer is 0, the table
        /// ends up empty.
        /// </summary>
        public void RefreshTable(bool reloadData)
        {
            if (reloadData)
            {
                sData = new SearchDataC();
                for (var i = 0; i <= dlnet.ScanPointer - 1; i++)
                {
                    var d = new SearchData
                    {
                        sIpAddr = dlnet.ListScan[i].IPAddress,
                        sMacAddr = dlnet.ListScan[i].MAC,
                        sName = dlnet.ListScan[i].Name
                    };
                    try
                    {
                        // The version is the third '_' field of the name: "AB_CD_2.1" gives "2.1".
                        // A name with fewer fields, or a null name, throws, and the row shows
                        // "x.x".
                        var s = d.sName.Split('_');

                        d.sVersion = s[2];
                    }
                    catch
                    {
                        d.sVersion = "x.x";
                    }
                    sData.TryAdd(d, false);
                }
                DataContext = sData;
                ScanListView.Items.Refresh();
                // Rows are grouped under their sVersion value in the view of the bound list.
                var groupDescription = new PropertyGroupDescription(nameof(SearchData.sVersion));
                CollectionViewSource.GetDefaultView(ScanListView.ItemsSource)
                    .GroupDescriptions.Add(groupDescription);
            }
            else
            {
                ScanListView.Items.Refresh();
            }
        }

        /// <summary>
        /// Holds one device reply: owner, MAC, IP address, version and name.
        /// </summary>
        public struct ResponseData
        {
            public string Owner;
            public string MAC;
            public string IPAddress;
            public string Version;
            public string Name;
        }
    }
}
