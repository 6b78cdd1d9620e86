/*
 * Main window of the licensing tool. On construction it reads the license server's address from
 * the installed service's configuration, connects two clients to it, and starts a background
 * thread that reloads terminal and user lists into static lists every fifteen seconds. If the
 * connection cannot be made, the process exits before the window's XAML is loaded. The close
 * button saves core settings, after a confirmation when edits are pending, and then shuts the
 * application down.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using MahApps.Metro;
using System.ComponentModel;
using System.Threading;
using CylaLia.License.Client;
using CylaLia.ServiceManager.Localization;
using System.Windows.Interop;
using System.Configuration;
using Microsoft.Win32;
using CylaLia.License.Client.Models;
using String = System.String;
using CylaLia.License.Data.Models;

namespace CylaLia.ServiceManager.TerminalLicensing
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Shared snapshots that each refresh replaces as whole lists instead of changing them in
        /// place.
        /// </summary>
        static public List<TerminalInfo> Terminals = new List<TerminalInfo>();
        static public List<MessageInfo> TerminalsPlugin = new List<MessageInfo>();
        static public List<TerminalUserInfo> TerminalUsers = new List<TerminalUserInfo>();
        public static bool isvirgin = false;
        Thread RequestCheckThread;
        protected override void OnClosed(EventArgs e)
        {
            // The thread only exists if the server connection succeeded in the constructor.
            if(RequestCheckThread != null)
            RequestCheckThread.Abort();
        }
        int previousTab = 0;
        public MainWindow()

        {

            ShowInTaskbar = true;
            // The embedded icon is turned into a GDI bitmap handle and then into a WPF image
            // source for the window icon.
            System.Drawing.Icon ico = CylaLia.ServiceManager.TerminalLicensing.Properties.Resources.CTBox;
            System.Drawing.Bitmap bitmap = ico.ToBitmap();
            IntPtr hBitmap = bitmap.GetHbitmap();

            ImageSource wpfBitmap =
              System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                   hBitmap, IntPtr.Zero, Int32Rect.Empty,
                   System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

            this.Icon = wpfBitmap;
            var license_server = String.Format("http://{0}", FindLicenseServerAddress());
            try
            {
                LicenseClientProxy.LicenseClient = new LicenseServiceWmsPdcClient(license_server);
                // The DaysLeft results are discarded; the calls make an unreachable server fail
                // early into the catch below.
                LicenseClientProxy.LicenseClient.DaysLeft();
                LicenseClientProxy.LicenseClientPlugin = new LicenseServicePluginClient(license_server);
                LicenseClientProxy.LicenseClientPlugin.DaysLeft();
                RequestCheckThread = new Thread(ProcessCheckThread);
                RequestCheckThread.Start();
            }
            catch (Exception)
            {
                MessageBox.Show("Error connecting to the license server", "Connection failed");
                // Exits with code zero straight after the message, so InitializeComponent is never
                // reached.
                System.Environment.Exit(0);
            }

            InitializeComponent();
        }
        private string GetServiceInstallPath(string serviceName)
        {
            // Reads the service's ImagePath under the local machine services key, and returns the
            // text Not Found when the key or the value is absent.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\" + serviceName);
            if (key == null || key.GetValue("ImagePath") == null) return "Not Found";
            return key.GetValue("ImagePath").ToString();
        }
        /// <summary>
        /// Find the License Server service install path and read its configuration file to find the port where the License Server service is hosted.
        /// </summary>
        private string FindLicenseServerAddress()
        {
            var serviceName = "CylaLia License Server";
            var installPath = GetServiceInstallPath(serviceName);
            // These two steps drop the first and last characters, which expects the image path to
            // be wrapped in quotes.
            installPath = installPath.Substring(1);
            installPath = installPath.Remove(installPath.Length - 1, 1);
            var config = System.Configuration.ConfigurationManager.OpenExeConfiguration(installPath);
            var addresssettings = config.AppSettings.Settings["address"].Value;
            var indexDP = (1 + addresssettings.LastIndexOf(":"));
            var port = addresssettings.Substring(indexDP, addresssettings.Length - indexDP);
            var index = (2 + addresssettings.IndexOf("/"));
            var ip = addresssettings.Substring(index, indexDP - index - 1);
            return ip + ":" + port;
        }
        public void RefreshLicenseData()
        {
            try
            {
                // The lists are loaded in turn and any exception is swallowed. A failure halfway
                // through leaves the earlier lists updated and the later ones as they were.
                Terminals = LicenseClientProxy.LicenseClient.GetAllTerminals();
                TerminalsPlugin = LicenseClientProxy.LicenseClientPlugin.GetAllTerminals();
                Forms.AssignLicenses.Refresh();
                Forms.AssignLicensesPlugin.Refresh();
                TerminalUsers = LicenseClientProxy.LicenseClient.GetTerminalsUsers();
            }
            catch
            { }

        }

        /// <summary>
        /// Runs on the background thread. It polls every 50 ms and, once more than 15 seconds have
        /// passed, refreshes and restarts the stopwatch, so the inner loop body runs once per
        /// period.
        /// </summary>
        public void ProcessCheckThread()
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            while (true)
            {
                while (timer.Elapsed.TotalSeconds > 15)
                {
                    RefreshLicenseData();
                    timer.Stop();
                    timer.Reset();
                    timer.Start();

                }
                Thread.Sleep(50);

            }

        }
        private void AssignLicenses_Click(object sender, RoutedEventArgs e)
        {
            tabAssign.IsSelected = true;
        }

        private void LicenseSettings_Click(object sender, RoutedEventArgs e)
        {
            tabLicense.IsSelected = true;
        }

        private void AssignLicenses_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void button_close_Click(object sender, RoutedEventArgs e)
        {
            // Asks for confirmation only when the plugin or users forms report pending changes;
            // any answer other than Yes cancels the close.
            if (Forms.AssignLicensesPlugin.Instance().EnableUpdate || Forms.TerminalUsers.Instance().EnableUpdate)
            {

                if (MessageBox.Show(LanguageDictionary.Current.Translate<string>("UnsavedSettings", "Text"), LanguageDictionary.Current.Translate<string>("Confirmation", "Text"), MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    return;
            }

            // Core settings from the assign form are saved whenever shutdown goes ahead, with or
            // without the prompt.
            Forms.AssignLicenses.Instance().UpdateCoreSettings();
            Application.Current.Shutdown();
        }
    }
}
