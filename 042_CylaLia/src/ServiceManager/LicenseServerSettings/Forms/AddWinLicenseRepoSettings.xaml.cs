/*
 * Provides a WPF settings panel for an installed Windows service. It finds the service's
 * executable through the registry, reads the license server address from that executable's .config
 * file and the minimum log level from the NLog.config beside it, and writes both back on request.
 * root_Initialized fills the boxes first and only then attaches the change handlers. Three bool
 * dependency properties track unsaved log changes, unsaved address changes and whether a
 * connection test is possible. Testing and updating both contact the server through
 * LicenseServiceClient, show a colored status line, and clear it about 2.5 seconds later on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Data.Odbc;
using System.IO;
using System.Xml.Linq;

namespace CylaLia.ServiceManager.LicenseServerSettings.Forms
{
    /// <summary>
    /// Trace is pinned to 1, so Debug is 2.
    /// </summary>
    public enum Logging { Trace = 1, Debug };
    /// <summary>
    /// Interaction logic for ServerSettings.xaml
    /// </summary>
    public partial class ServerSettings : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        public string ServicePath { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Static, so every instance shares the name set in root_Initialized, which
        /// UpdateServer_Click reuses.
        /// </summary>
        private static string serviceName;

        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        private static ServerSettings instance;
        /// <summary>
        /// Returns the cached control and creates one only when none exists; because the
        /// constructor also stores itself here, the most recently constructed control is the one
        /// returned.
        /// </summary>
        public static ServerSettings Instance()
        {
            if (instance == null)
                instance = new ServerSettings();
            return instance;
        }

        /// <summary>
        /// Log folder path, set by FillNLogBoxes to CommonApplicationData\CylaLia\License
        /// Server\Logs and opened by OpenLogs_Click.
        /// </summary>
        string textBoxPathLog { get; set; }

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set to true when the log level selection changes, and cleared again by
        /// UpdateLogLevel_Click.
        /// </summary>
        public bool LogEnable
        {
            get { return (bool)GetValue(LogEnableProperty); }
            set { SetValue(LogEnableProperty, value); }
        }

        public static DependencyProperty LogEnableProperty = DependencyProperty.Register("LogEnable", typeof(bool), typeof(ServerSettings));

        /// <summary>
        /// Set to true by any edit of either address box, and cleared only after UpdateServer_Click
        /// saves a tested address.
        /// </summary>
        public bool SettingsEnable
        {
            get { return (bool)GetValue(SettingsEnableProperty); }
            set { SetValue(SettingsEnableProperty, value); }
        }

        public static DependencyProperty SettingsEnableProperty = DependencyProperty.Register("SettingsEnable", typeof(bool), typeof(ServerSettings));


        /// <summary>
        /// True while at least one of the server and port boxes has text; both must be empty for it
        /// to be false.
        /// </summary>
        public bool TestButtonEnable
        {
            get { return (bool)GetValue(TestButtonEnableProperty); }
            set { SetValue(TestButtonEnableProperty, value); }
        }

        public static DependencyProperty TestButtonEnableProperty = DependencyProperty.Register("TestButtonEnable", typeof(bool), typeof(ServerSettings));

        public string file = @"C:\ProgramData\CylaLia\License Server\ServerData\version.dat";
        public ServerSettings()
        {
            InitializeComponent();
            tbLogLoc.Text = textBoxPathLog;
            instance = this;
        }

        private void root_Initialized(object sender, EventArgs e)
        {
            serviceName = "CylaLia License Server";
            // The service's ImagePath registry value gives its executable path, or the literal Not
            // Found when it is absent.
            string serviceExePath = GetServiceInstallPath(serviceName);
            // With no installed service there is no configuration to read, so the boxes stay empty.
            if (serviceExePath == "Not Found") return;
            // Drops the first and last characters, so a quoted value such as "C:\Svc\svc.exe"
            // becomes the bare path; an unquoted value would lose real characters.
            serviceExePath = serviceExePath.Substring(1);
            serviceExePath = serviceExePath.Remove(serviceExePath.Length - 1, 1);

            // Opens the .config file that belongs to that executable, which holds the address
            // setting.
            System.Configuration.Configuration configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(serviceExePath);
            FillConnectionTextBoxes(configuration);
            // Cuts at the last backslash, so C:\Svc\svc.exe gives C:\Svc; ServicePath must be set
            // before FillNLogBoxes, which looks for NLog.config there.
            int index = serviceExePath.LastIndexOf("\\");
            ServicePath = serviceExePath.Substring(0, index);
            FillNLogBoxes();
            if (!(string.IsNullOrEmpty(textBoxLicenseServer.Text)) || !(string.IsNullOrEmpty(textBoxPortNumber.Text)))
                TestButtonEnable = true;
            else
                TestButtonEnable = false;

            // Attached only after the boxes are filled, so loading the initial values does not set
            // SettingsEnable or LogEnable.
            textBoxLicenseServer.TextChanged += textBoxLicenseServer_TextChanged;
            textBoxPortNumber.TextChanged += textBoxPortNumber_TextChanged;
            comboBoxLogLevel.SelectionChanged += comboBoxLogLevel_SelectionChanged;
            
        }

        private void SaveCredentials_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void listBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
           
        }

        /// <summary>
        /// Requires a logger element named * in the service's NLog.config; its minlevel attribute
        /// picks the combo box item.
        /// </summary>
        private void FillNLogBoxes()
        {
           string serviceNLog = System.IO.Path.Combine(ServicePath, @"NLog.config");
            XDocument doc = XDocument.Load(serviceNLog);
            XNamespace ns = doc.Root.GetDefaultNamespace();
           
            XElement loggerName = doc.Descendants(ns + "logger")
                   .FirstOrDefault(t => (string)t.Attribute("name") == "*");

            string LogLevel = loggerName.Attribute("minlevel").Value;
            // Only the exact text Trace selects the first item; any other level, such as Info or
            // Error, shows as the second item.
            if(LogLevel == "Trace")
                comboBoxLogLevel.SelectedItem = comboBoxLogLevel.Items[0];
            else
                comboBoxLogLevel.SelectedItem = comboBoxLogLevel.Items[1];
            string CommonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Creates the parent folders if needed; the Logs subfolder itself is only named here,
            // not created.
            string CTSM = GetBackCacheFolder(CommonAppData);
            string path = System.IO.Path.Combine(CTSM, "Logs");
            textBoxPathLog = path;
        }
        /// <summary>
        /// Makes sure baseDir\CylaLia\License Server exists, creating each missing level, and
        /// returns that path.
        /// </summary>
        public string GetBackCacheFolder(string baseDir)
        {
            string path = System.IO.Path.Combine(baseDir, @"CylaLia\License Server");
            if (!Directory.Exists(path))
            {
                string path2 = System.IO.Path.Combine(baseDir, @"CylaLia");
                if (!Directory.Exists(path2))
                {
                    Directory.CreateDirectory(path2);
                }
                string path3 = System.IO.Path.Combine(path2, @"License Server");
                if (!Directory.Exists(path3))
                {
                    Directory.CreateDirectory(path3);
                }
            }
            return path;
        }
        private void FillConnectionTextBoxes(System.Configuration.Configuration config)
        {
            string address = config.AppSettings.Settings["address"].Value;
            // The address must end in :port after its scheme; with no port, the last colon is the
            // scheme's, the computed length goes negative and Substring throws.
            int index = address.LastIndexOf(":") + 1;
            string portNumber = address.Substring(index, address.Length - index);
            int index2 = address.IndexOf("/") + 2;
            string LicenseServer = address.Substring(index2, index - index2 - 1);
            textBoxLicenseServer.Text = LicenseServer;
            textBoxPortNumber.Text = portNumber;
            
        }

        /// <summary>
        /// Reads ImagePath from the service's key under HKLM\SYSTEM\CurrentControlSet\services,
        /// returning the literal Not Found when the key or the value is missing; root_Initialized
        /// checks for it before trimming.
        /// </summary>
        private static string GetServiceInstallPath(string serviceName)
        {
            Microsoft.Win32.RegistryKey oReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
            string.Format(@"SYSTEM\CurrentControlSet\services\{0}", serviceName));
            // Look for the 'ImagePath' key
            if (oReg == null || oReg.GetValue("ImagePath") == null) return "Not Found";
            else return oReg.GetValue("ImagePath").ToString();
        }
        private void ModifyConfigSetting(System.Configuration.Configuration config)
        {
            string address = "http://" + textBoxLicenseServer.Text.ToString() + ":" + textBoxPortNumber.Text.ToString();
            config.AppSettings.Settings["address"].Value = address.ToString();
            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
        }
        private void OpenLogs_Click(object sender, RoutedEventArgs e)
        {
            OpenFolderProc(textBoxPathLog);
        }
        /// <summary>
        /// Asks the shell to open the folder; any failure to start is caught and ignored, so the
        /// click then does nothing.
        /// </summary>
        private void OpenFolderProc(String folder)
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = folder,
                    UseShellExecute = true,
                    Verb = "open"
                });
            }
            catch { }
        }
        private void comboBoxLogLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LogEnable = true;
        }

        /// <summary>
        /// Sets the * logger's minlevel to the combo box's displayed text and saves NLog.config in
        /// place; FillNLogBoxes later maps only the text Trace back to the first item.
        /// </summary>
        private void UpdateLogLevel_Click(object sender, RoutedEventArgs e)
        {
            // Cleared before the file work, so it stays false even if loading or saving throws.
            LogEnable = false;
            string serviceNLog = System.IO.Path.Combine(ServicePath, @"NLog.config");
            XDocument doc = XDocument.Load(serviceNLog);
            XNamespace ns = doc.Root.GetDefaultNamespace();
            XElement targetName = doc.Descendants(ns + "target")
                  .FirstOrDefault(t => (string)t.Attribute("name") == "f");

            XElement loggerName = doc.Descendants(ns + "logger")
                   .FirstOrDefault(t => (string)t.Attribute("name") == "*");

            string newValue3 = (string)comboBoxLogLevel.Text;
            loggerName.Attribute("minlevel").SetValue(newValue3);

            doc.Save(serviceNLog);
        }

        /// <summary>
        /// Saves the address only after a live test succeeds. A failed test, the failure reply, or
        /// any error while rewriting the config all land in the same catch and show a two-line red
        /// message.
        /// </summary>
        private void UpdateServer_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    CylaLia.License.Client.LicenseServiceClient client = new CylaLia.License.Client.LicenseServiceClient(string.Format("http://{0}:{1}", textBoxLicenseServer.Text, textBoxPortNumber.Text));
                    string testConnection = client.TestConnection();
                    // TestConnection can report failure as this reply instead of throwing; turning
                    // it into an exception lets both paths share the catch.
                    if (testConnection == "CT_PF_CannotConnectLicenceService")
                    {
                        throw new Exception("CT_PF_CannotConnectLicenceService");
                    }

                    
                    // Uses the static serviceName set in root_Initialized and applies the same
                    // quote trimming as there.
                    string serviceExePath = GetServiceInstallPath(serviceName);
                    serviceExePath = serviceExePath.Substring(1);
                    serviceExePath = serviceExePath.Remove(serviceExePath.Length - 1, 1);
                    System.Configuration.Configuration configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(serviceExePath);
                    ModifyConfigSetting(configuration);
                    // Drops this process's cached appSettings section, so later reads load it
                    // again from disk.
                    System.Configuration.ConfigurationManager.RefreshSection("appSettings");
                    // Cleared only on success, so a failed update keeps the edits marked as
                    // unsaved.
                    SettingsEnable = false;
                    
                    
                }
                catch (Exception)
                {
                    statusLbl.Foreground = Brushes.Red;
                    statusLbl.Text = CylaLia.ServiceManager.Localization.LanguageDictionary.Current.Translate<string>("CTServerSettings_UpdateCannotPerformed", "Text")
                             + "\n" + CylaLia.ServiceManager.Localization.LanguageDictionary.Current.Translate<string>("CTServerSettings_ErrorConnectingToServer", "Text");

                }
            }
            finally
            {
                // Waits 2.5 seconds on a pool thread, then posts the clearing through the
                // Dispatcher, because statusLbl must be changed on the UI thread; this runs
                // whether the update failed or succeeded.
                System.Threading.Tasks.Task.Factory.StartNew(() => System.Threading.Thread.Sleep(2500))
                .ContinueWith(d => Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                    (System.Action)(() =>
                    {
                        statusLbl.Text = "";
                    })));
            }
        }
        /// <summary>
        /// Runs the same connection check as UpdateServer_Click but saves nothing; success shows a
        /// green message.
        /// </summary>
        private void TestConnection_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    CylaLia.License.Client.LicenseServiceClient client = new CylaLia.License.Client.LicenseServiceClient(string.Format("http://{0}:{1}", textBoxLicenseServer.Text, textBoxPortNumber.Text));
                    string testConnection = client.TestConnection();
                    if (testConnection == "CT_PF_CannotConnectLicenceService")
                    {
                        throw new Exception("CT_PF_CannotConnectLicenceService");

                    }
                    statusLbl.Foreground = Brushes.Green;
                    statusLbl.Text = CylaLia.ServiceManager.Localization.LanguageDictionary.Current.Translate<string>("CTServerSettings_ConnectionSuccessful", "Text");
                }
                catch (Exception)
                {
                    statusLbl.Foreground = Brushes.Red;
                    statusLbl.Text = CylaLia.ServiceManager.Localization.LanguageDictionary.Current.Translate<string>("CTServerSettings_ErrorConnectingToServer", "Text");
                }
            }
            finally
            {
                // Clears the message after about 2.5 seconds, marshalled to the UI thread as in
                // UpdateServer_Click.
                System.Threading.Tasks.Task.Factory.StartNew(() => System.Threading.Thread.Sleep(2500))
                .ContinueWith(d => Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                    (System.Action)(() =>
                    {
                        statusLbl.Text = "";
                    })));
            }
        }

        private void comboBoxSerMech_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Any edit marks the address as unsaved; the test button stays enabled while either box
        /// has text.
        /// </summary>
        private void textBoxLicenseServer_TextChanged(object sender, TextChangedEventArgs e)
        {
            SettingsEnable = true;
            if (!(string.IsNullOrEmpty(textBoxLicenseServer.Text)) || !(string.IsNullOrEmpty(textBoxPortNumber.Text)))
                TestButtonEnable = true;
            else
                TestButtonEnable = false;
        }

        /// <summary>
        /// Applies the same rule as the server box handler, so an edit in either box recomputes
        /// both flags.
        /// </summary>
        private void textBoxPortNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            SettingsEnable = true;
            if (!(string.IsNullOrEmpty(textBoxLicenseServer.Text)) || !(string.IsNullOrEmpty(textBoxPortNumber.Text)))
                TestButtonEnable = true;
            else
                TestButtonEnable = false;
        }

    }
}
