using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Model.Weighting;

namespace CylaLia.PDC.Data.Model
{
    // The members of the employee panel that its callers use: the log-in (constructor, Initialize), the auto log-out
    // timers, the log-out, the user's resource view and the configuration values LoadConfiguration fills.
    public partial class EmployeePanelModel
    {
        /// <summary>The countdown the auto log-out warning shows (MainWindow.ShowCountDownDialog counts from 10).</summary>
        private const int AutoLogOutWarningSeconds = 10;

        public EmployeePanelModel(BaseModel parent, int emplID, string firstName, string lastName)
        {
            Parent = parent;
            EmplID = emplID;
            TimeEntries = new ObservableCollection<TimeRegistryEntry>();
            ManagmentModel = new ResourceManagmentModel();
        }

        /// <summary>Restarted by every touch or click (App.OnGlobalMouseClick); at its tick the employee is logged out.</summary>
        public static DispatcherTimer AutoLogOutTimer { get; private set; }

        /// <summary>Ticks the countdown's length before AutoLogOutTimer and shows the log-out countdown.</summary>
        public static DispatcherTimer AutoLogOutWarningTimer { get; private set; }

        public ResourceManagmentModel ManagmentModel { get; set; }

        /// <summary>@CT_PF_CONFIG.U_PDPaAfD: what the terminal does with the tasks when a downtime is registered.</summary>
        public string ActionInDownTimeRegistration { get; set; }

        /// <summary>The weighing scales' places the user's settings name (U_PDCLocalizations, comma separated).</summary>
        public List<string> weightScaleLocalizations { get; } = new List<string>();

        public WeightRangeMode WeightRangeMode { get; set; }

        public ObservableCollection<Reason> AvailableDownTimeReasons { get; set; } = new ObservableCollection<Reason>();

        private ObservableCollection<DownTimeTechnicanData> _AvailableDownTimeTechnicans = new ObservableCollection<DownTimeTechnicanData>();

        /// <summary>The downtime panel's technicians (replaced by LoadAvailableDownTimeTechnican after the panel has bound them).</summary>
        public ObservableCollection<DownTimeTechnicanData> AvailableDownTimeTechnicans
        {
            get { return _AvailableDownTimeTechnicans; }
            set { _AvailableDownTimeTechnicans = value; OnPropertyChanged("AvailableDownTimeTechnicans"); }
        }

        /// <summary>
        /// Reads the employee's configuration and loads the employee's open tasks (the PDC plug-in's
        /// GetTimeEntries) as tiles, after the downtime tiles LoadConfiguration adds.
        /// </summary>
        public void Initialize()
        {
            LoadConfiguration();
            var entries = BaseModel.AppEngineClient.Commands.GetTimeEntries(EmplID).Result;
            foreach (var entry in entries ?? new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempRegEntry>())
            {
                var tile = new TimeRegistryEntry(entry, this);
                InvokeOnUI(() => TimeEntries.Add(tile));
            }
        }

        /// <summary>
        /// The resource list query of the user's resource view (PDC settings U_MultipleResourcesView, the
        /// plug-in's GetResourceListView query for that view), or empty when the user has no view.
        /// </summary>
        public string GetCustomQuery()
        {
            if (_UserSettings == null || string.IsNullOrEmpty(_UserSettings.U_MultipleResourcesView))
                return string.Empty;
            return QueryBase.GetQuery(Query.GetResourceListView, BaseModel.Configuration.IsHana)
                .Replace("@RscViewCode", "'" + _UserSettings.U_MultipleResourcesView.Replace("'", "''") + "'");
        }

        /// <summary>True when the user's settings ask for the date picker (U_ShowDatePick): times are then chosen in the date dialog.</summary>
        public static bool GetEnableDateTimeMode()
        {
            return _UserSettings != null && string.Equals(_UserSettings.U_ShowDatePick, "Y", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// The weighing range mode of a stored setting: the member of WeightRangeMode named by the value, or the one
        /// whose first letter it is (B, P, R); Batch when empty or unknown.
        /// </summary>
        private static WeightRangeMode GetWeightRangeMode(string value)
        {
            if (string.IsNullOrEmpty(value))
                return WeightRangeMode.Batch;
            if (Enum.TryParse(value, true, out WeightRangeMode mode) && Enum.IsDefined(typeof(WeightRangeMode), mode))
                return mode;
            foreach (WeightRangeMode m in Enum.GetValues(typeof(WeightRangeMode)))
            {
                if (string.Equals(m.ToString().Substring(0, 1), value, StringComparison.InvariantCultureIgnoreCase))
                    return m;
            }
            return WeightRangeMode.Batch;
        }

        /// <summary>Starts the auto log-out (EmployeeConnected calls it when @CT_PF_CONFIG.U_PDCAL is above 20 seconds).</summary>
        public void InitAutoLogOutTimer()
        {
            InvokeOnUI(() =>
            {
                StopAutoLogOutTimers();
                AutoLogOutTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(SecondsToLogOut) };
                AutoLogOutTimer.Tick += (s, e) => DisconnectEmployee();
                AutoLogOutWarningTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(SecondsToLogOut - AutoLogOutWarningSeconds) };
                AutoLogOutWarningTimer.Tick += async (s, e) =>
                {
                    AutoLogOutWarningTimer?.Stop();
                    var answer = await MainWindow.GlobalWindow.ShowCountDownDialog();
                    if (answer == "AutoLogOut")
                        DisconnectEmployee();
                };
                AutoLogOutTimer.Start();
                AutoLogOutWarningTimer.Start();
            });
        }

        private static void StopAutoLogOutTimers()
        {
            AutoLogOutTimer?.Stop();
            AutoLogOutWarningTimer?.Stop();
            AutoLogOutTimer = null;
            AutoLogOutWarningTimer = null;
        }

        /// <summary>
        /// Logs the employee off the terminal: the auto log-out and the background refresh stop and the employee
        /// panel closes (the reverse of BaseModel.EmployeeConnected).
        /// </summary>
        public void DisconnectEmployee()
        {
            InvokeOnUI(StopAutoLogOutTimers);
            if (Parent != null)
            {
                _ = Parent.BW?.Stop();
                Parent.RCPVisible = false;
                Parent.IsLoadingData = false;
            }
            Visible = false;
            logger.Log(NLog.LogLevel.Info, UI.Resources.Translations.Translations.Disconnect + ": " + EmplID);
        }

        /// <summary>The downtime reasons of @CT_PF_ODTRS (the table of ProcessForce's DownTimeReason).</summary>
        private void LoadAvailableDownTimeReasons()
        {
            var reasons = new ObservableCollection<Reason>();
            dynamic rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"Code\", \"Name\" FROM \"@CT_PF_ODTRS\" ORDER BY \"Code\"").Result;
            foreach (var row in rows)
                reasons.Add(new Reason { Code = row.Code.Value, Name = row.Name.Value });
            AvailableDownTimeReasons = reasons;
        }

        /// <summary>The employees marked as downtime technicians (OHEM.U_PDC_IsDownTimeTech, as LoadConfiguration reads it).</summary>
        private void LoadAvailableDownTimeTechnican()
        {
            var technicans = new ObservableCollection<DownTimeTechnicanData>();
            dynamic rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"empID\", \"firstName\", \"lastName\" FROM \"OHEM\" WHERE \"U_PDC_IsDownTimeTech\" = 'Y' ORDER BY \"empID\"").Result;
            foreach (var row in rows)
                technicans.Add(new DownTimeTechnicanData { EmplID = Convert.ToInt32(row.empID.Value), Name = row.firstName.Value + " " + row.lastName.Value });
            AvailableDownTimeTechnicans = technicans;
        }

        /// <summary>
        /// A tile per open downtime document (@CT_PF_ODTM, the DownTime UDO, not yet Fixed): all of them for a downtime
        /// supervisor, those assigned to the employee for a technician, none otherwise.
        /// </summary>
        private void LoadDownTimeTiles()
        {
            if (!IsDownTimeSupervisor && !IsTechnican)
                return;
            string query = $"SELECT \"DocEntry\" FROM \"@CT_PF_ODTM\" WHERE \"U_Status\" <> {(int)CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.DownTimeStatus.Fixed}";
            if (!IsDownTimeSupervisor)
                query += $" AND \"U_TechnicID\" = {EmplID}";
            dynamic rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query + " ORDER BY \"DocEntry\"").Result;
            foreach (var row in rows)
            {
                var tile = new TimeRegistryEntry(Convert.ToInt32(row.DocEntry.Value)) { Parent = this };
                InvokeOnUI(() => TimeEntries.Add(tile));
            }
        }

        private static void InvokeOnUI(Action action)
        {
            if (Application.Current != null)
                Application.Current.Dispatcher.Invoke(action);
            else
                action();
        }
    }
}
