/*
 * A WPF user control that lists terminals in a grid, with the license state of each one, and shows
 * the total and available license counts from the license client. The constructor fills a static
 * row collection from the client's terminal list. The static Refresh merges in terminals from
 * MainWindow on the UI dispatcher. User edits such as deleting, resetting, checking or editing
 * notes only set EnableUpdate. The Update button then writes the rows to a backtick-separated
 * Terminals.txt and reinitializes the client's PDC manager. Available counts are kept in step
 * through the static Licences.availablelicences counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Collections.ObjectModel;
using CylaLia.License.Client;
using System.IO;
using System.Windows.Threading;
using CylaLia.ServiceManager.Core;
using CylaLia.ServiceManager.Core.Models;
using CylaLia.ServiceManager.Core.Tools;
using CylaLia.License.Client.Models;
using NLog;

namespace CylaLia.ServiceManager.TerminalLicensing.Forms
{
    /// <summary>
    /// Interaction logic for AssignLicenses.xaml
    /// </summary>
    public partial class AssignLicenses : UserControl
    {
        static Logger log = LogManager.GetLogger("CTLicenseServer");
        #region Definitions

        /// <summary>
        /// Shared control returned by Instance(); the constructor also stores itself here, so the
        /// most recently constructed control that finished setup becomes the instance.
        /// </summary>
        private static AssignLicenses instance;
        private object _obj;

        /// <summary>
        /// Dependency properties back the bound counters and flags so that changes to them show up
        /// in the XAML bindings.
        /// </summary>
        public static readonly DependencyProperty TotalLicencesCountProperty =
       DependencyProperty.Register("TotalLicencesCount", typeof(int), typeof(AssignLicenses));
        public static readonly DependencyProperty AvailableLicencesCountProperty =
       DependencyProperty.Register("AvailableLicencesCount", typeof(int), typeof(AssignLicenses));
        public static readonly DependencyProperty EnableUpdateProperty =
      DependencyProperty.Register("EnableUpdate", typeof(bool), typeof(AssignLicenses));
        /// <summary>
        /// Registered under the name AutoAllocateLicenses, matching the CLR wrapper below.
        /// </summary>
        public static readonly DependencyProperty EnableAutoAllocateLicensesProperty =
      DependencyProperty.Register("AutoAllocateLicenses", typeof(bool), typeof(AssignLicenses));
        /// <summary>
        /// Static row store shared by every instance and read directly by the static Refresh; each
        /// constructor replaces it with a new, empty collection.
        /// </summary>
        private static ObservableCollection<Licences> lice;

        /// <summary>
        /// When true, the next Loaded event reloads both license counts from the client and then
        /// clears this flag.
        /// </summary>
        public static bool shallrestart = false;

        #endregion Definitions

        #region Methods
        /// <summary>
        /// Returns the shared control and constructs one only when none exists yet.
        /// </summary>
        public static AssignLicenses Instance()
        {
            if (instance == null)
                instance = new AssignLicenses();
            return instance;
        }

        /// <summary>
        /// Creates the shared collection on first access if no constructor has created it yet.
        /// </summary>
        public ObservableCollection<Licences> Lice
        {
            get
            {
                if (lice == null)
                    lice = new ObservableCollection<Licences>();
                return lice;
            }
        }

        /// <summary>
        /// Acts only when Terminals.txt already exists in the client's terminals folder and the
        /// user answers Yes. It empties the grid in memory and marks an update as pending; the file
        /// itself is rewritten only when Update is clicked. Exceptions are logged, not rethrown.
        /// </summary>
        private void ResetExecute(object obj)
        {
            try
            {
                string path = LicenseClientProxy.LicenseClient.GetLicenseTerminalsFolderPath();
                path = System.IO.Path.Combine(path, "Terminals.txt");

                if (File.Exists(path))
                {
                    if (MessageBox.Show("Are you sure you want to reset terminals?", "Confirmation", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        ClearGrid();
                        EnableUpdate = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex, "");
            }
        }
        /// <summary>
        /// Removes the selected row, but refuses rows that still hold a license and asks the user
        /// to detach it first. A null selection does nothing.
        /// </summary>
        private void DeleteExecute(object obj)
        {
            Licences lic = dg.SelectedItem as Licences;
            if (lic == null)
                return;
            if (lic.LicenceAssigned)
            {
                MessageBox.Show("Please detach the assigned license first.");
                return;
            }

            Lice.Remove(lic);
            EnableUpdate = true;
        }

        #region Properties

        public int TotalLicencesCount
        {
            get { return (int)GetValue(TotalLicencesCountProperty); }
            set { SetValue(TotalLicencesCountProperty, value); }
        }
        public int AvailableLicencesCount
        {
            get { return (int)GetValue(AvailableLicencesCountProperty); }
            set { SetValue(AvailableLicencesCountProperty, value); }
        }
        /// <summary>
        /// Set true by any user edit and false once the Update button has saved the rows.
        /// </summary>
        public bool EnableUpdate
        {
            get { return (bool)GetValue(EnableUpdateProperty); }
            set { SetValue(EnableUpdateProperty, value); }
        }
        public bool AutoAllocateLicenses
        {
            get { return (bool)GetValue(EnableAutoAllocateLicensesProperty); }
            set { SetValue(EnableAutoAllocateLicensesProperty, value); }
        }

        /// <summary>
        /// Builds the path under CommonApplicationData (usually
        /// C:\ProgramData\CylaLia\MergedLicences\Terminals\Terminals.txt); saving and reset use the
        /// client's folder path instead.
        /// </summary>
        public string TerminalPath
        {
            get
            {
                string commonAppDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return System.IO.Path.Combine(commonAppDataFolderPath, "CylaLia", "MergedLicences", "Terminals", "Terminals.txt");
            }
        }
        #endregion Properties

        /// <summary>
        /// Queued at Background priority on the application dispatcher, so it runs on the UI thread
        /// whatever thread calls it. A terminal whose ID isn't in the grid yet is appended with
        /// number Count+1; for example, with 3 rows the new terminal gets number 4. For a known ID
        /// only a changed name is copied, and the license flag and notes are left alone.
        /// </summary>
        public static void Refresh()
        {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
               {
                   foreach (var item in MainWindow.Terminals)
                   {
                       Licences lic = lice.Where(c => c.TerminalID == item.TerminalID).FirstOrDefault();
                       if (lic == null)
                       {
                           Licences newL = new Licences
                           {
                               LicenceAssigned = item.LicenceAssigned,
                               TerminalID = item.TerminalID,
                               TerminalName = item.TerminalName,
                               TerminalNumber = lice.Count + 1,
                               TerminalNotes = item.TerminalNotes
                           };
                           lice.Add(newL);
                       }
                       else
                       {
                           if (lic.TerminalName.Equals(item.TerminalName))
                               continue;
                           lic.TerminalName = item.TerminalName;
                       }
                   }
                   // Copies the shared counter into the displayed available count once the merge
                   // is done.
                   AssignLicenses.Instance().AvailableLicencesCount = Licences.availablelicences;
               }
              ));
        }
        /// <summary>
        /// Clears LicenceAssigned on each row, iterating a List copy, before emptying the
        /// collection. Then resets available to total, since no rows remain.
        /// </summary>
        public void ClearGrid()
        {
            Lice.ToList().ForEach(e => e.LicenceAssigned = false);
            Lice.Clear();
            AvailableLicencesCount = TotalLicencesCount;
        }
        /// <summary>
        /// Writes the checkbox value into the shared core configuration and saves it; failures are
        /// logged.
        /// </summary>
        public void UpdateCoreSettings()
        {
            try
            {
                ConfigModel config = SingletonBaseClass<CoreFactory>.Instance.ConfigParameterModel;
                config.AutoAllocateLicenses = AutoAllocateLicenses;
                SingletonBaseClass<CoreFactory>.Instance.SaveConfiguration(config);
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex, "");
            }
        }
        /// <summary>
        /// Reloads both counts from the client and syncs the shared counter. Unlike the
        /// constructor, exceptions here propagate to the caller.
        /// </summary>
        public void ShowInfoLics()
        {

            TotalLicencesCount = LicenseClientProxy.LicenseClient.GetNumberOfLicenses();
            AvailableLicencesCount = LicenseClientProxy.LicenseClient.GetNumberOfAvailableLicenses();
            Licences.availablelicences = AvailableLicencesCount;

            ConfigModel config = SingletonBaseClass<CoreFactory>.Instance.ConfigParameterModel;
            AutoAllocateLicenses = config.AutoAllocateLicenses;
        }

        #endregion
        /// <summary>
        /// Available starts at the total and drops by one per terminal that IsTerminalLicensed
        /// confirms, overriding the flag in TerminalInfo; 10 licenses with 3 licensed terminals
        /// gives 7. Rows are numbered from 1 in client order. If any call throws, the error is
        /// logged and the control stays without its grid source, DataContext or instance
        /// registration.
        /// </summary>
        public AssignLicenses()
        {
            InitializeComponent();
            lice = new ObservableCollection<Licences>();
            try
            {
                TotalLicencesCount = LicenseClientProxy.LicenseClient.GetNumberOfLicenses();
                AvailableLicencesCount = TotalLicencesCount;
                Licences.availablelicences = AvailableLicencesCount;

                ConfigModel config = SingletonBaseClass<CoreFactory>.Instance.ConfigParameterModel;
                AutoAllocateLicenses = config.AutoAllocateLicenses;


                int i = 0;
                foreach (TerminalInfo t in LicenseClientProxy.LicenseClient.GetAllTerminals())
                {
                    Licences lic = new Licences
                    {
                        LicenceAssigned = t.LicenceAssigned,
                        TerminalID = t.TerminalID,
                        TerminalName = t.TerminalName,
                        TerminalNumber = i + 1,
                        TerminalNotes = t.TerminalNotes
                    };
                    if (LicenseClientProxy.LicenseClient.IsTerminalLicensed(t.TerminalID))
                    {
                        lic.LicenceAssigned = true;
                        AvailableLicencesCount--;
                    }
                    else
                        lic.LicenceAssigned = false;
                    Lice.Add(lic);

                    i = i + 1;

                }
                // Sets both DataContext and ItemsSource of the grid to the same collection.
                dg.DataContext = Lice;
                dg.ItemsSource = Lice;
                Licences.availablelicences = AvailableLicencesCount;
                // Locks the first three grid columns against editing, so only the later columns
                // can be changed.
                dg.Columns[0].IsReadOnly = true;
                dg.Columns[1].IsReadOnly = true;
                dg.Columns[2].IsReadOnly = true;

                this.Loaded += AssignLicenses_Loaded;
                // Lets the XAML bind directly to this control's counters and flags.
                this.DataContext = this;
                instance = this;
            }
            catch(Exception ex) 
            {
              CylaLia.ServiceManager.Core.ErrorLogger.LogEx(ex, "");
            }
        }

        /// <summary>
        /// Loaded can fire each time the control enters the visual tree, but counts are reloaded
        /// only while shallrestart is set.
        /// </summary>
        private void AssignLicenses_Loaded(object sender, RoutedEventArgs e)
        {
            if (shallrestart)
            {
                try
                {

                    UpdateLayout();

                    TotalLicencesCount = LicenseClientProxy.LicenseClient.GetNumberOfLicenses();
                    AvailableLicencesCount = LicenseClientProxy.LicenseClient.GetNumberOfAvailableLicenses();

                    shallrestart = false;
                }
                catch (Exception ex)
                {
                    CylaLia.ServiceManager.Core.ErrorLogger.LogEx(ex, "");
                }
            }
           
        }

        /// <summary>
        /// A change to the notes only marks an update as pending; nothing is saved until Update is
        /// clicked.
        /// </summary>
        private void NotesChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableUpdate = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex, "");
            }
        }

        /// <summary>
        /// Order matters: the client's available terminals are cleared, the rows are written to
        /// disk, and after a 100 ms pause the PDC manager is reinitialized, so the reinitialization
        /// follows the completed file write. Errors from any step are logged.
        /// </summary>
        private void UpdateTerminals_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LicenseClientProxy.LicenseClient.ClearAvailableTerminals();

                EnableUpdate = false;
                SaveTerminalsToFile();
                System.Threading.Thread.Sleep(100);
                LicenseClientProxy.LicenseClient.InitializePDCManager();
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex, "");
            }
        }
        /// <summary>
        /// Overwrites Terminals.txt with one line per row in the form ID`Name`Notes`True/False. For
        /// example, terminal 5 named T1 with empty notes and a license gives "5`T1``True". IO
        /// errors propagate to the caller.
        /// </summary>
        private void SaveTerminalsToFile()
        {
              string filePath = LicenseClientProxy.LicenseClient.GetLicenseTerminalsFolderPath();
              filePath = System.IO.Path.Combine(filePath,"Terminals.txt");
            if (!File.Exists(filePath))
            {
                // File.Create returns an open stream, which is closed at once so the StreamWriter
                // below can open the file.
                File.Create(filePath).Close();
            }


            using (var writer = new StreamWriter(filePath))
            {
                foreach (var item in Lice)
                    writer.WriteLine(
                        string.Format(
                        "{0}`{1}`{2}`{3}", item.TerminalID, item.TerminalName, item.TerminalNotes, item.LicenceAssigned.ToString()));
            }
        }

        /// <summary>
        /// Copies the shared Licences.availablelicences counter into the displayed count after a
        /// row checkbox click, and marks an update as pending.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            AvailableLicencesCount = Licences.availablelicences;
            EnableUpdate = true;
        }

        private void DeleteRow_Click(object sender, RoutedEventArgs e)
        {
            DeleteExecute(sender);
        }

        private void Reset_Click(object sender, RoutedEventArgs e)
        {

            ResetExecute(sender);
        }

        /// <summary>
        /// Saves the auto-allocate setting first, then reinitializes the PDC manager.
        /// </summary>
        private void CheckBox_Click_1(object sender, RoutedEventArgs e)
        {
            UpdateCoreSettings();
             LicenseClientProxy.LicenseClient.InitializePDCManager();
        }
    }

}
