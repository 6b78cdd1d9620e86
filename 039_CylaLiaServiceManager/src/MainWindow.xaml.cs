/*
 * Drives a WPF window that lists installed CylaLia and AppEngine Windows services, shows the
 * selected one's state, and starts, stops or restarts it through ServiceController. OldConstructor
 * fills the combo box, starts a five-second timer that marshals UpdateService onto the dispatcher,
 * and reads the Run-key entry that OnClosing later writes back. The start, stop and restart
 * handlers each finish by refreshing the buttons and status label through UpdateService or
 * UpdateServiceAfterRestart. The settings and licence buttons launch an external executable on a
 * BackgroundWorker. formActive blocks a second launch, and bwerror tells a short timer whether to
 * minimise the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;
using System.Timers;
using System.ComponentModel;
using System.Drawing;
using CylaLia.ServiceManager.Core;
using CylaLia.ServiceManager.Core.Tools;
using CylaLia.ServiceManager.Localization;
using MahApps.Metro.Controls;
using System.Reflection;
using System.Globalization;
using System.Threading.Tasks;
using Hardcodet.Wpf.TaskbarNotification;

namespace CylaLia.ServiceManager
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        public TaskbarIcon tb;
        /// <summary>
        /// HKCU Run key, opened writable in OldConstructor and reused by OnClosing to add or remove
        /// this program's startup value.
        /// </summary>
        private RegistryKey rkApp;
        private RegistryKey key;
        private System.Timers.Timer CheckStatusTimer;
        private string cont;
        private BackgroundWorker bw;
        /// <summary>
        /// True while a settings or licence program launched by a worker is running; both launch
        /// handlers return early while it is set.
        /// </summary>
        private bool formActive = false;
        /// <summary>
        /// Set when a launch fails; timer_Elapsed reads it to keep the window from minimising, then
        /// clears it.
        /// </summary>
        private bool bwerror = false;
        /// <summary>
        /// Holds the most recent launch timer; each timer stops and disposes itself through its
        /// sender, so the handler does not depend on this field.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// Timer created after a restart to rewrite the status label two seconds later.
        /// </summary>
        private System.Timers.Timer timerRestart;

        public MainWindow()
        {
         
            
            // The XAML controls must exist before OldConstructor touches cbRemember and
            // comboService.
            InitializeComponent();
            OldConstructor();
  
        }

   

        public void OldConstructor()
        {
            // The checkbox stays hidden but still carries the startup choice: it starts from
            // whether the Run value exists, and OnClosing writes or removes the value according to
            // it.
            cbRemember.Visibility = Visibility.Hidden;
            // Opened writable because OnClosing sets and deletes the value through this same key.
            rkApp = Registry.CurrentUser.OpenSubKey
                ("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            if (rkApp.GetValue("Cylalia.ServiceManager") == null)
            {
                cbRemember.IsChecked = false;
            }
            else
            {
                cbRemember.IsChecked = true;
            }
            
   
            // Converts the resource Icon through a GDI bitmap handle into a WPF BitmapSource, the
            // type Window.Icon takes.
            Icon icon = Properties.Resources.CTBox;
            Bitmap bitmap = icon.ToBitmap();
            IntPtr hBitmap = bitmap.GetHbitmap();
            System.Windows.Media.ImageSource wpfBitmap = System.Windows.Interop.Imaging
                .CreateBitmapSourceFromHBitmap(hBitmap,
                    IntPtr.Zero, Int32Rect.Empty,
                    System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            this.Icon = wpfBitmap;
            List<string> CTServices = new List<string>();
            // Polls every 5000 ms; AutoReset keeps it firing, and its Elapsed handler runs off the
            // UI thread.
            CheckStatusTimer = new System.Timers.Timer(5000);
            CheckStatusTimer.AutoReset = true;
            CheckStatusTimer.Elapsed += CheckStatusTimer_Elapsed;
            CheckStatusTimer.Enabled = true;
            CheckStatusTimer.Start();
            // The licence server entry goes in first and unconditionally, so it is index 0 whether
            // or not it is installed; if it is not installed, UpdateService's catch disables every
            // button.
            CTServices.Add("CylaLia License Server");
            foreach (ServiceController service in ServiceController.GetServices())
            {
                // Case-insensitive prefix match on either name; the display name is what gets
                // listed, and ServiceController accepts display names as well as service names.
                if (service.ServiceName.StartsWith("CylaLia", StringComparison.InvariantCultureIgnoreCase)
                    || service.DisplayName.StartsWith("CylaLia", StringComparison.InvariantCultureIgnoreCase)
                    || service.DisplayName.StartsWith("AppEngine", StringComparison.InvariantCultureIgnoreCase))
                {
                    CTServices.Add(service.DisplayName);
                }
            }
            // Distinct keeps first occurrences in order, so an installed licence server found
            // again in the loop collapses into the leading entry.
            CTServices = CTServices.Distinct().ToList();
            // One Windows Forms menu item per listed service, each wired to Service_Click.
            System.Windows.Forms.ToolStripMenuItem[] allServices = new System.Windows.Forms.ToolStripMenuItem[CTServices.Count];

            var count = 0;
            foreach (string serviceName in CTServices)
            {
                comboService.Items.Add(serviceName);

                allServices[count] = new System.Windows.Forms.ToolStripMenuItem(serviceName);
                allServices[count].Text = serviceName;
                allServices[count].Click += Service_Click;
                count++;
            }
            // The list always holds at least the licence server entry, so index 0 is valid and
            // UpdateService has a service to query right away.
            comboService.SelectedIndex = 0;
            UpdateService();
        }

        void CheckStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers callbacks run on a pool thread; BeginInvoke queues the refresh on the
            // UI dispatcher at Background priority without blocking the timer thread.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                UpdateService();
            }));
        }
        
        /// <summary>
        /// Reads ImagePath from the service's key under HKLM services, looked up by service name,
        /// and returns the literal "Not Found" when the value is absent.
        /// </summary>
        private static string GetServiceInstallPath(string serviceName)
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(string.Format
            ("SYSTEM\\CurrentControlSet\\services\\{0}", serviceName));
            if (rk.GetValue("ImagePath") == null) return "Not Found";
            return rk.GetValue("ImagePath").ToString();
        }

        /// <summary>
        /// For each name in str, appends it to alist when an installed service has exactly that
        /// ServiceName, compared case-sensitively. For example, str {"A","B"} with only A installed
        /// adds just "A". The service list is fetched again for every name.
        /// </summary>
        public void DetectUserServices(List<string> alist, string[] str)
        {
            ServiceController sc = new ServiceController();
            foreach (string item in str)
            {
                sc = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == item);
                if (sc != null) alist.Add(item);

            }
        }

        private void UpdateService()
        {
            
            try
            {
                // With no selection, the buttons and label keep their current state.
                if ((comboService.SelectedItem == null)) { return; }
                string serviceName = comboService.SelectedItem.ToString();
                ServiceController sc = new ServiceController(serviceName);
                // Only Stopped and Running change the controls; pending or paused states leave the
                // previous buttons and label in place until a later poll.
                if (sc.Status.ToString() == "Stopped")
                {
                    btnStart.IsEnabled = true;
                    btnStop.IsEnabled = false;
                    btnRestart.IsEnabled = false;
                    btnSettings.IsEnabled = true;
                    labelStatus.Content = GetServiceStatus(2);
                }
                else if (sc.Status.ToString() == "Running")
                {
                    btnStart.IsEnabled = false;
                    btnStop.IsEnabled = true;
                    btnRestart.IsEnabled = true;
                    btnSettings.IsEnabled = true;
                    labelStatus.Content = GetServiceStatus(0);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a name with no matching service, disables every button and
                // shows the stopped text.
                btnStart.IsEnabled = false;
                btnStop.IsEnabled = false;
                btnRestart.IsEnabled = false;
                btnSettings.IsEnabled = false;
                labelStatus.Content = GetServiceStatus(2);
            }

        }
        /// <summary>
        /// Uses the same button logic as UpdateService but leaves labelStatus alone on success, so
        /// the restarting text from btnRestart_Click stays until timerRestart_Elapsed replaces it.
        /// A null selection throws here and lands in the catch.
        /// </summary>
        private void UpdateServiceAfterRestart()
        {

            try
            {
                string serviceName = comboService.SelectedItem.ToString();
                ServiceController sc = new ServiceController(serviceName);
                if (sc.Status.ToString() == "Stopped")
                {
                    btnStart.IsEnabled = true;
                    btnStop.IsEnabled = false;
                    btnRestart.IsEnabled = false;
                    btnSettings.IsEnabled = true;

                }
                else if (sc.Status.ToString() == "Running")
                {
                    btnStart.IsEnabled = false;
                    btnStop.IsEnabled = true;
                    btnRestart.IsEnabled = true;
                    btnSettings.IsEnabled = true;

                }
            }
            catch (Exception ex)
            {
                btnStart.IsEnabled = false;
                btnStop.IsEnabled = false;
                btnRestart.IsEnabled = false;
                btnSettings.IsEnabled = false;
                labelStatus.Content = GetServiceStatus(2);
            }

        }
        /// <summary>
        /// Returns the status text for the UI culture (Polish for pl-PL, English otherwise) and, as
        /// a side effect, colours labelStatus: 0 gives green Running, and 2 or any other value
        /// gives red Stopped. Status 1 returns the restarting text without changing the colour. For
        /// example, status 7 under en-US returns "Stopped" in red.
        /// </summary>
        public string GetServiceStatus(int status)
        {

            string currentLanguage = CultureInfo.CurrentUICulture.Name;
            switch (status)
            {
                case 0:
                    {
                        switch (currentLanguage)
                        {
                            case "pl-PL":
                                labelStatus.Foreground = System.Windows.Media.Brushes.Green;
                                return "Włączona";
                            default:
                                labelStatus.Foreground = System.Windows.Media.Brushes.Green;
                                return "Running";

                        }
                    }
                case 1:
                    {
                        switch (currentLanguage)
                        {
                            case "pl-PL":
                                return "Restartuję...";
                            default:
                                return "Restarting...";

                        }
                    }
                case 2:
                default:
                    {
                        switch (currentLanguage)
                        {
                            case "pl-PL":
                                labelStatus.Foreground = System.Windows.Media.Brushes.Red;
                                return "Wyłączona";
                            default:
                                labelStatus.Foreground = System.Windows.Media.Brushes.Red;
                                return "Stopped";

                        }

                    }
            }
        }
        /// <summary>
        /// Public entry point for running the retrying restart from outside this window.
        /// </summary>
        public void OuterRestart()
        {
            RestartService();
        }

        /// <summary>
        /// Adds a message when HttpListener reports no support on this system; StartService calls
        /// it only for failures it reports.
        /// </summary>
        private void checkAndShowWindowsHTTPServiceIsRuning()
        {
            if (!System.Net.HttpListener.IsSupported)
            {
                MessageBox.Show(LanguageDictionary.Current.Translate<string>("CTServMan_HttpServiceIsTurnedOff", "Text"));
            }
        }

        /// <summary>
        /// Starts the selected service and waits up to 15 seconds for Running. Any exception,
        /// including a wait timeout, returns false, and messages appear only when showMessage is
        /// true.
        /// </summary>
        private bool StartService(bool showMessage)
        {
            try
            {
                string serviceName = comboService.SelectedItem.ToString();
                ServiceController sc = new ServiceController(serviceName);
                TimeSpan timeout = TimeSpan.FromSeconds(15);
                sc.Start();
                sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
                return true;
            }
            catch (Exception ex)
            {
                
                
                if (showMessage)
                {
                    checkAndShowWindowsHTTPServiceIsRuning();
                    MessageBox.Show(ex.Message + LanguageDictionary.Current.Translate<string>
                        ("CTServMan_ErrorStartingService", "Text"));
                }
            }
            return false;

        }

        /// <summary>
        /// Follows the StartService pattern with a 10-second wait for Stopped; stopping a service
        /// that is already stopped throws, so this returns false.
        /// </summary>
        private bool StopService(bool showMessage = true)
        {
            try
            {
                string serviceName = comboService.SelectedItem.ToString();
                ServiceController sc = new ServiceController(serviceName);
                sc.Stop();
                sc.WaitForStatus(ServiceControllerStatus.Stopped, System.TimeSpan.FromSeconds(10));
                return true;
            }
            catch (Exception ex)
            {
                if (showMessage)
                    MessageBox.Show(ex.Message + LanguageDictionary.Current.Translate
                        <string>("CTServMan_ErrorStoppingService", "Text"));

            }
            return false;
        }
        /// <summary>
        /// Tries stop-then-start up to five times (retryCount 0 to 4) and quits at the first
        /// successful start. Start errors are shown from the second attempt and stop errors from
        /// the third, so a first pass that only fails to stop an already stopped service stays
        /// silent. If the first two starts fail, the user sees the second start's error, then both
        /// stop and start errors from the third attempt on.
        /// </summary>
        private void RestartService()
        {
            int retryCount = 0;

            do
            {
                StopService(retryCount > 1);
                if (StartService(retryCount > 0))
                    break;
            } while (++retryCount < 5);

        }

        /// <summary>
        /// Brings the window back and restores its taskbar button.
        /// </summary>
        private void cylaLiaLicenseManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show();
            this.ShowInTaskbar = true;
        }

        private void Service_Click(object sender, EventArgs e)
        {
            // Matches the menu item's ToString, which for the items built in OldConstructor is
            // their text, the service display name.
            comboService.SelectedItem = sender.ToString();
        }
        #region context menu

        /// <summary>
        /// Each context-menu action refreshes the controls right away instead of waiting up to five
        /// seconds for the poll.
        /// </summary>
        private void contextMenuStripStart_Click(object sender, EventArgs e)
        {
            StartService(true);
            UpdateService();
        }
        private void contextMenuStripStop_Click(object sender, EventArgs e)
        {
            StopService(true);
            UpdateService();
        }
        private void contextMenuStripRestart_Click(object sender, EventArgs e)
        {
            RestartService();
            UpdateService();
        }
        #endregion
        #region buttons
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            UpdateService();
        }

        private void btnStop_Click(object sender, RoutedEventArgs e)
        {
            StopService(true);
            UpdateService();
        }

        private void btnStart_Click(object sender, RoutedEventArgs e)
        {

            StartService(true);
            UpdateService();
        }

        private void btnRestart_Click(object sender, RoutedEventArgs e)
        {
            labelStatus.Content = LanguageDictionary.Current.Translate<string>
                    ("CTServMan_Restarting", "Content");
            labelStatus.Foreground = System.Windows.Media.Brushes.Blue;
            // RestartService runs on the UI thread, so the window stays unresponsive through its
            // timed waits, and the label change above renders only after it returns.
            RestartService();
            UpdateServiceAfterRestart();
            // The task only creates and starts the timer; the timer's Elapsed still runs on a pool
            // thread and marshals back with Dispatcher.Invoke.
            Task task = new Task(() => {
                timerRestart = new System.Timers.Timer();
                timerRestart.Elapsed += timerRestart_Elapsed;
                timerRestart.Interval = 2000;
                timerRestart.Enabled = true;
                timerRestart.Start();
            });
            task.Start();
        }

        void timerRestart_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                // Sets the running text and green colour without querying the service; the
                // five-second poll rewrites the label from the real status afterwards.
                labelStatus.Content = GetServiceStatus(0);

            }));
           
            // AutoReset defaults to true, so the handler stops and disposes its own timer to make
            // it fire only once.
            var elapsedTimer = (System.Timers.Timer)sender;
            elapsedTimer.Stop();
            elapsedTimer.Enabled = false;
            elapsedTimer.Dispose();

        }

private string getSettingsExeByServiceName(string serviceName)
{
    // Uses the configured Path when a service model matches by Windows service name,
    // case-insensitively; otherwise assumes "<name> Settings.exe", e.g. "CylaLia X Settings.exe".
    var configModel = SingletonBaseClass<CoreFactory>.Instance.ConfigParameterModel;
    var serviceModel =
        configModel.ServiceModelList.Where(w => w.WindowsServicename.Equals(serviceName, StringComparison.InvariantCultureIgnoreCase))
            .FirstOrDefault();
    if (serviceModel != null)
    {
        return serviceModel.Path;
    }
    else
    {
        return serviceName + " Settings.exe";
    }

}
        /// <summary>
        /// Opens the settings UI for the selected service. AppEngine services open their start page
        /// in the shell; others run a settings executable on a BackgroundWorker while a 3-second
        /// timer hides the progress bar and minimises the window.
        /// </summary>
        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            if (formActive) return;
            
            pb.Visibility = Visibility.Visible;
            string settings = "";
            string servicePath = Assembly.GetExecutingAssembly().Location;

            // Cuts the executing assembly path at its last backslash to get its folder; for
            // example, C:\App\Manager.exe becomes C:\App.
            int index = servicePath.LastIndexOf("\\");
            servicePath = servicePath.Substring(0, index);

            try
            {
                // For AppEngine services this branch always returns; the worker below runs only
                // for other services or after this check throws.
                if (AppEngineStartPage.IsAppEngine(comboService.SelectedItem.ToString()))
                {
                    var aeStartPage = new AppEngineStartPage();
                    var startPageUrl = aeStartPage.GetStartPage();
                    if (!string.IsNullOrEmpty(startPageUrl))
                    {
                        Process.Start(new ProcessStartInfo(startPageUrl) { UseShellExecute = true });
                        pb.Visibility = Visibility.Hidden;
                        return;
                    }

                    var result = MessageBox.Show("AppEngine service not responding");
                    pb.Visibility = Visibility.Hidden;
                    return;
                }
            }
            catch (Exception ex)
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    pb.Visibility = Visibility.Hidden;
                }));
               
                MessageBoxResult result = MessageBox.Show(
                    "There has been an error accessing the AE configuration file. " + ex.Message,
                    "Error");
                // The error is reported and bwerror keeps the later timer from minimising, but
                // execution then falls through to the settings-executable launch.
                bwerror = true;
            }

            settings = getSettingsExeByServiceName(comboService.SelectedItem.ToString());

            // This local worker hides the bw field, so each click builds its own.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (w, o) =>
            {
                // Set on the worker thread once work begins and cleared in RunWorkerCompleted, so
                // it covers the whole life of the launched process.
                formActive = true;
                try
                {
                    Process program = new Process();
                    // GetFullPathToSettings throws when no candidate file exists, and the catch
                    // below reports it.
                    program.StartInfo.FileName = GetFullPathToSettings(servicePath, settings);
                    program.EnableRaisingEvents = true;
                    program.Start();
                    // Blocks the worker thread, not the UI, until the settings program exits.
                    program.WaitForExit();
                }
                catch (Exception ex)
                {
                    this.Dispatcher.Invoke((Action)(() =>
                    {
                        pb.Visibility = Visibility.Hidden;
                    }));
                   

                    MessageBoxResult result = MessageBox.Show(
                        "There has been an error accessing the configuration file. " + ex.Message,
                        "Error");
                    // Tells timer_Elapsed not to minimise the window after this failure.
                    bwerror = true;
                    bw.CancelAsync();

                }
            };
            bw.ProgressChanged += (o, o1) =>
            {
                pb.Visibility = Visibility.Hidden;

            };
            bw.RunWorkerCompleted += (o, o1) =>
            {
                formActive = false;
                this.Dispatcher.Invoke((Action)(() =>
                {
                    // Restores the window after the launched program exits or the launch fails,
                    // undoing the minimise done by timer_Elapsed.
                    this.WindowState = WindowState.Normal;
                }));

            };

            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.RunWorkerAsync();
            // After 3 seconds, timer_Elapsed hides the progress bar and minimises the window
            // unless a launch error was flagged.
            timer = new System.Timers.Timer();
            timer.Elapsed += timer_Elapsed;
            timer.Interval = 3000;
            timer.Enabled = true;
            timer.Start();



        }

        /// <summary>
        /// Returns the first existing file among the assembly folder, Program Files
        /// (x86)\CylaLia\CylaLia Service Manager, Program Files\CylaLia\CylaLia Service Manager and
        /// Program Files (x86)\CylaLia\CylaLia Gateway, and throws otherwise. Path.Combine returns
        /// a rooted fileSettingsName unchanged, so a configured absolute path is checked as-is for
        /// each candidate.
        /// </summary>
        private string GetFullPathToSettings(string servicePath, string fileSettingsName)
        {

            var companyFolderProgramFilesX86 = @"CylaLia\CylaLia Service Manager";
            var path1 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), companyFolderProgramFilesX86);
            var path2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), companyFolderProgramFilesX86);
            var gatewayPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), @"CylaLia\CylaLia Gateway");
            if (File.Exists(Path.Combine(servicePath, fileSettingsName))) return Path.Combine(servicePath, fileSettingsName);
            else if (File.Exists(Path.Combine(path1, fileSettingsName))) return Path.Combine(path1, fileSettingsName);
            else if (File.Exists(Path.Combine(path2, fileSettingsName))) return Path.Combine(path2, fileSettingsName);
            else if (File.Exists(Path.Combine(gatewayPath, fileSettingsName))) return Path.Combine(gatewayPath, fileSettingsName);
            else throw new Exception($"Can not find '{fileSettingsName}' file at directiories : {path1} and {path2}");

        }
        #endregion
        #region startup registry
        /// <summary>
        /// Writes or removes this program's value under the HKCU Run key according to cbRemember,
        /// then lets the window close.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (cbRemember.IsChecked == true)
                {
                    // The path is quoted so that a location containing spaces is read as a single
                    // command.
                    rkApp.SetValue("Cylalia.ServiceManager", string.Format("\"{0}\"", Assembly.GetEntryAssembly().Location));
                }
                else
                {
                    if (rkApp.GetValue("Cylalia.ServiceManager") != null)
                    {
                        rkApp.DeleteValue("Cylalia.ServiceManager", false);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Registry failures are swallowed above, so they do not stop the close.
            base.OnClosing(e);
        }       
        #endregion
        /// <summary>
        /// Uses the same launch pattern as btnSettings_Click, but always runs the fixed licensing
        /// executable from the assembly folder and uses a 2-second timer.
        /// </summary>
        private void btnLicences_Click(object sender, RoutedEventArgs e)
        {
            if (formActive) return;
            pb.Visibility = Visibility.Visible;
            string settings = "";
            string servicePath = System.Reflection.Assembly.GetExecutingAssembly().Location;

            int index = servicePath.LastIndexOf("\\");
            servicePath = servicePath.Substring(0, index);

            settings = "CylaLia.ServiceManager.TerminalLicensing.exe";

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (w, o) =>
            {
                formActive = true;
                try
                {
                    Process program = new Process();
                    // There is no fallback search here; a missing file goes straight to the catch.
                    program.StartInfo.FileName = Path.Combine(servicePath, settings);
                    program.EnableRaisingEvents = true;
                    program.Start();
                    program.WaitForExit();
                }
                catch (Exception ex)
                {
                    this.Dispatcher.Invoke((Action)(() =>
                    {
                            pb.Visibility = Visibility.Hidden;
                    }));
                        MessageBoxResult result = MessageBox.Show(
                        "There has been an error accessing the configuration file. " + ex.Message,
                        "Error");
                    bwerror = true;
                    bw.CancelAsync();

                }
            };
            bw.ProgressChanged += (o, o1) =>
            {
                pb.Visibility = Visibility.Hidden;

            };
            bw.RunWorkerCompleted += (o, o1) =>
            {
                formActive = false;
                this.Dispatcher.Invoke((Action)(() =>
                {
                    this.WindowState = WindowState.Normal;
                }));

            };

            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;

            bw.RunWorkerAsync();
            timer = new System.Timers.Timer();
            timer.Elapsed += timer_Elapsed;
            timer.Interval = 2000;
            timer.Enabled = true;
            timer.Start();
        }

        /// <summary>
        /// Shared by both launch handlers: it hides the progress bar, minimises the window unless
        /// bwerror was set, and clears bwerror for the next launch. It then stops and disposes the
        /// timer that fired.
        /// </summary>
        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.Dispatcher.Invoke(new Action(() =>
                {
                    pb.Visibility = Visibility.Hidden;
                    if (!bwerror)
                        this.WindowState = WindowState.Minimized;
                    bwerror = false;
                }));

            var elapsedTimer = (System.Timers.Timer)sender;
            elapsedTimer.Stop();
            elapsedTimer.Enabled = false;
            elapsedTimer.Dispose();

        }
        /// <summary>
        /// Closes only this window, while button_close_Click shuts down the whole application.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void comboService_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateService();
        }

        private void button_close_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void Loaded(object sender, RoutedEventArgs e)
        {
            OldConstructor();
        }
    }
}
