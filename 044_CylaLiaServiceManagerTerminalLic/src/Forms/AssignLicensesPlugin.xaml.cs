/*
 * A WPF control lists terminals with whether each holds a licence, shows total and available
 * licence counts, and queues edits until the user applies them. The constructor builds the rows
 * from the license client proxy's terminal list, asking the proxy per terminal whether it is
 * licensed. Checkbox and notes edits go into a changed list and row deletions into a deleted list.
 * The update button, and reset, send those lists to the proxy on background tasks and then
 * reinitialize the plugin manager. Refresh merges MainWindow.TerminalsPlugin into the rows but
 * does nothing while any edit is pending. The row and pending lists are static, so every instance
 * shares them.
 */
using CylaLia.License.Client;
using CylaLia.License.Client.Models;
using CylaLia.ServiceManager.Core;
using CylaLia.ServiceManager.Core.Tools;
using CylaLia.ServiceManager.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.ServiceManager.TerminalLicensing.Forms
{
    /// <summary>
    /// Interaction logic for AssignLicensesPlugin.xaml
    /// </summary>
    public partial class AssignLicensesPlugin : UserControl
    {

        private static NLog.Logger log = NLog.LogManager.GetLogger("CTLicenseServer");
        /// <summary>
        /// Set by the constructor as well as by Instance(), so Instance() returns the most recently
        /// constructed control, not only a lazily created one.
        /// </summary>
        private static AssignLicensesPlugin instance;

        public static DependencyProperty TotalLicencesCountProperty = DependencyProperty.Register("TotalLicencesCount", typeof(int), typeof(AssignLicensesPlugin));
        public static DependencyProperty AvailableLicencesCountProperty = DependencyProperty.Register("AvailableLicencesCount", typeof(int), typeof(AssignLicensesPlugin));
        public static DependencyProperty EnableUpdateProperty = DependencyProperty.Register("EnableUpdate", typeof(bool), typeof(AssignLicensesPlugin));
        public static DependencyProperty EnableAutoAllocateLicensesProperty = DependencyProperty.Register("AutoAllocateLicenses", typeof(bool), typeof(AssignLicensesPlugin));
        /// <summary>
        /// When true, the next Loaded event re-reads both counts from the license client and then
        /// clears the flag.
        /// </summary>
        public static bool shallrestart = false;

        public static AssignLicensesPlugin Instance()
        {
            if (instance == null)
                instance = new AssignLicensesPlugin();
            return instance;
        }

        object _obj;

        /// <summary>
        /// Static, so these lists outlive any one control; the constructor replaces lice, but
        /// queued changes and deletions carry over.
        /// </summary>
        private static ObservableCollection<LicencesPlugin> lice;
        private static List<LicencesPlugin> liceChanged;
        private static List<LicencesPlugin> liceDeleted;

        public ObservableCollection<LicencesPlugin> Lice
        {
            get
            {
                if (lice == null)
                    lice = new ObservableCollection<LicencesPlugin>();
                return lice;
            }
        }

        public List<LicencesPlugin> LiceChanged
        {
            get
            {
                if (liceChanged == null)
                    liceChanged = new List<LicencesPlugin>();
                return liceChanged;
            }
        }

        public List<LicencesPlugin> LiceDeleted
        {
            get
            {
                if (liceDeleted == null)
                    liceDeleted = new List<LicencesPlugin>();
                return liceDeleted;
            }
        }

        /// <summary>
        /// After confirmation, every grid row is marked unassigned and queued for deletion, the
        /// deletions are sent, the plugin manager is reinitialized, the rows are emptied and the
        /// counts are re-read.
        /// </summary>
        private void ResetExecute(object obj)
        {
            try
            {
                if (System.Windows.MessageBox.Show("Are you sure you want to reset?", "Confirmation", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                {
                    // Cleared first so that only the rows now in the grid are queued.
                    LiceDeleted.Clear();
                    LicenseClientProxy.LicenseClientPlugin.ClearAvailableTerminals();
                    foreach (var l in dg.Items)
                    {
                        var ll = l as LicencesPlugin;
                        ll.LicenceAssigned = false;
                        LiceDeleted.Add(ll);
                    }
                    // The deletions start on Task.Run and are not awaited, so this returns before
                    // the proxy has handled them.
                    SaveTerminalsToFile();//we get rid of assigned terminals
                    LiceDeleted.Clear();
                    LicenseClientProxy.LicenseClientPlugin.InitializePluginManager();

                    Lice.ToList().ForEach(e => e.LicenceAssigned = false);
                    Lice.Clear();
                    Instance().ShowInfoLics();
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.LogEx(ex, "");
            }
        }

        /// <summary>
        /// Only an unassigned selected row can be deleted; an assigned row or no selection returns
        /// at once. The removal stays local until the update button sends LiceDeleted.
        /// </summary>
        private void DeleteExecute(object obj)
        {
            var terr = dg.SelectedItem as LicencesPlugin;
            if (terr == null || terr.LicenceAssigned)
                return;

            // Prevents the same row from being queued twice when it is deleted again.
            if (!LiceDeleted.Contains(terr))
            {
                LiceDeleted.Add(terr);
            }
            Lice.Remove(terr);
            EnableUpdate = true;
        }

        public int TotalLicencesCount { get { return (int)GetValue(TotalLicencesCountProperty); } set { SetValue(TotalLicencesCountProperty, value); } }
        public int AvailableLicencesCount { get { return (int)GetValue(AvailableLicencesCountProperty); } set { SetValue(AvailableLicencesCountProperty, value); } }
        public bool EnableUpdate { get { return (bool)GetValue(EnableUpdateProperty); } set { SetValue(EnableUpdateProperty, value); } }
        public bool AutoAllocateLicenses { get { return (bool)GetValue(EnableAutoAllocateLicensesProperty); } set { SetValue(EnableAutoAllocateLicensesProperty, value); } }
        public string TerminalPath
        {
            get
            {
                var login = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                return System.IO.Path.Combine(login, "CylaLia", "MergedLicences", "Terminals", "Terminals.txt");
            }
        }

        /// <summary>
        /// Returning while deletions or changes are queued keeps unsent edits from being
        /// overwritten by the main window's terminal list.
        /// </summary>
        public static void Refresh()
        {
            if ((liceDeleted != null && liceDeleted.Count > 0) || (liceChanged != null && liceChanged.Count > 0))
                return;
            // Queued at Background priority on the UI thread, because lice is bound to the grid.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {

                foreach (var item in MainWindow.TerminalsPlugin)
                {
                    // Rows match on TerminalID and on the port parsed from the text after the
                    // first colon of TerminalName, so "host:8080" gives 8080.
                    var curLic = lice.Where(c => c.TerminalID == item.Pulk && int.Parse(c.TerminalName.Substring(c.TerminalName.IndexOf(":") + 1)) == item.Port).FirstOrDefault();
                    if (curLic == null)
                    {
                        LicencesPlugin licNew = new LicencesPlugin() { LicenceAssigned = item.Active, TerminalID = item.Pulk, TerminalName = string.Format("{0}:{1}", item.Host, item.Port), TerminalNumber = MainWindow.TerminalsPlugin.Count + 1, TerminalNotes = item.Remark };
                        lice.Add(licNew);
                    }
                    else
                    {
                        // An existing row only takes the terminal's Active flag; its name and
                        // notes are left as they are.
                        if (curLic.LicenceAssigned != item.Active)
                        {
                            curLic.LicenceAssigned = item.Active;
                        }
                    }
                }

                // Copies the shared available count kept on LicencesPlugin into the bound
                // property.
                Instance().AvailableLicencesCount = LicencesPlugin.availablelicences;
            }));
        }

        /// <summary>
        /// Empties the rows and resets the available count to the total, as if no terminal held a
        /// licence.
        /// </summary>
        public void ClearGrid()
        {
            lice.Clear();
            AvailableLicencesCount = TotalLicencesCount;
        }

        /// <summary>
        /// Writes the auto-allocate choice into the core configuration and saves it; a failure is
        /// only logged.
        /// </summary>
        public void UpdateCoreSettings()
        {
            try
            {
                var csi = SingletonBaseClass<CoreFactory>.Instance.ConfigParameterModel;
                csi.AutoAllocateLicenses = AutoAllocateLicenses;
                SingletonBaseClass<CoreFactory>.Instance.SaveConfiguration(csi);
            }
            catch (System.Exception ex)
            {
                ErrorLogger.LogEx(ex, "");
            }
        }

        /// <summary>
        /// Both counts come from the license client, and the available count is mirrored into
        /// LicencesPlugin.availablelicences, which CheckBox_Click reads back.
        /// </summary>
        public void ShowInfoLics()
        {
            TotalLicencesCount = LicenseClientProxy.LicenseClientPlugin.GetNumberOfLicenses();
            AvailableLicencesCount = LicenseClientProxy.LicenseClientPlugin.GetNumberOfAvailableLicenses();
            LicencesPlugin.availablelicences = AvailableLicencesCount;
        }

        /// <summary>
        /// The available count starts at the total and drops by one for each licensed terminal, so
        /// 10 licences with 3 licensed terminals gives 7. Any failure is logged and leaves a partly
        /// built control.
        /// </summary>
        public AssignLicensesPlugin()
        {
            InitializeComponent();
            object _obj = new System.Dynamic.ExpandoObject();
            lice = new ObservableCollection<LicencesPlugin>();

            try
            {
                TotalLicencesCount = LicenseClientProxy.LicenseClientPlugin.GetNumberOfLicenses();
                AvailableLicencesCount = TotalLicencesCount;
                LicencesPlugin.availablelicences = AvailableLicencesCount;
                var _lManager = SingletonBaseClass<CoreFactory>.Instance.ConfigParameterModel;
                AutoAllocateLicenses = _lManager.AutoAllocateLicenses;
                int posID = 0;
                int assignedTerminals = 0;

                foreach (var item in LicenseClientProxy.LicenseClientPlugin.GetAllTerminals())
                {
                    var licence = new LicencesPlugin()
                    {
                        LicenceAssigned = item.Active,
                        TerminalID = item.Pulk,
                        TerminalName = string.Format("{0}:{1}", item.Host, item.Port),
                        TerminalNumber = posID + 1,
                        TerminalNotes = item.Remark
                    };

                    // The licensed state comes from the proxy, not from item.Active, and overrides
                    // the value set in the initializer.
                    if (LicenseClientProxy.LicenseClientPlugin.IsTerminalLicensed(item.Pulk, item.Port))
                    {
                        licence.LicenceAssigned = true;
                        AvailableLicencesCount--;
                        assignedTerminals++;
                    }
                    else
                        licence.LicenceAssigned = false;
                    lice.Add(licence);
                    posID++;
                }
                // The grid is bound to the same collection the code edits, so adds and removes
                // appear without rebinding.
                dg.DataContext = lice;
                dg.ItemsSource = lice;
                LicencesPlugin.availablelicences = AvailableLicencesCount;
                // The first three columns are made read-only by index, so this depends on the
                // column order defined in the XAML.
                dg.Columns[0].IsReadOnly = true;//licence assigned
                dg.Columns[1].IsReadOnly = true;//terminalname
                dg.Columns[2].IsReadOnly = true; //terminalid
                Loaded += AssignLicenses_Loaded;
                // Lets the XAML bind to this control's dependency properties.
                DataContext = this;
                instance = this;
            }
            catch (System.Exception ex)
            {
                ErrorLogger.LogEx(ex, "");
            }
        }

        private void AssignLicenses_Loaded(object sender, RoutedEventArgs e)
        {
            if (shallrestart)
            {
                try
                {
                    this.UpdateLayout();
                    TotalLicencesCount = LicenseClientProxy.LicenseClientPlugin.GetNumberOfLicenses();
                    AvailableLicencesCount = LicenseClientProxy.LicenseClientPlugin.GetNumberOfAvailableLicenses();
                    shallrestart = false;
                }
                catch (Exception ex)
                {
                    ErrorLogger.LogEx(ex, "");
                }
            }
        }

        /// <summary>
        /// Queues the selected row, so it relies on the edited row being the selected one.
        /// </summary>
        private void NotesChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableUpdate = true;
                var terr = dg.SelectedItem as LicencesPlugin;
                if (!LiceChanged.Contains(terr))
                    LiceChanged.Add(terr);
            }
            catch (System.Exception ex)
            {
                ErrorLogger.LogEx(ex, "");
            }
        }

        /// <summary>
        /// The button is disabled first and re-enabled only if this method throws; failures inside
        /// the background tasks are only logged.
        /// </summary>
        private void UpdateTerminals_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableUpdate = false;
                LicenseClientProxy.LicenseClientPlugin.ClearAvailableTerminals();
                SaveTerminalsToFile();
                LicenseClientProxy.LicenseClientPlugin.InitializePluginManager();
            }
            catch (Exception ex)
            {
                EnableUpdate = true;
                ErrorLogger.LogEx(ex, "");
            }
        }
        /// <summary>
        /// Each queued deletion and change goes to the license client as a MessageInfo on its own
        /// Task.Run, with the port parsed from the text after the colon in TerminalName. Both lists
        /// are cleared as soon as the tasks start, not when they finish.
        /// </summary>
        private void SaveTerminalsToFile()
        {
            try
            {
                LiceDeleted.ForEach(e =>
                {
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            // Deletion sends only the terminal ID and port.
                            LicenseClientProxy.LicenseClientPlugin.Delete(new MessageInfo() { Pulk = e.TerminalID, Port = int.Parse(e.TerminalName.Substring(e.TerminalName.IndexOf(":") + 1)) });
                        }
                        catch (System.Exception ex)
                        {
                            ErrorLogger.LogEx(ex, "");
                        }
                    });
                });

                LiceChanged.ForEach(e =>
                {
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            // A change sends the assigned flag and notes with the ID and port, so
                            // one Update call covers both kinds of edit.
                            LicenseClientProxy.LicenseClientPlugin.Update(new MessageInfo() { Active = e.LicenceAssigned, Pulk = e.TerminalID, Remark = e.TerminalNotes, Port = int.Parse(e.TerminalName.Substring(e.TerminalName.IndexOf(":") + 1)) });
                        }
                        catch (System.Exception ex)
                        {
                            ErrorLogger.LogEx(ex, "");
                        }
                    });
                });


                LiceDeleted.Clear();
                liceChanged.Clear();
            }
            catch (System.Exception ex)
            {
                ErrorLogger.LogEx(ex, "");
            }
        }

        /// <summary>
        /// Re-reads the shared available count before queuing the selected row as changed and
        /// enabling the update button.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            AvailableLicencesCount = LicencesPlugin.availablelicences;
            var terr = dg.SelectedItem as LicencesPlugin;

            if (!LiceChanged.Contains(terr))
                LiceChanged.Add(terr);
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
    }
}
