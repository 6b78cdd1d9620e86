using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.PDC.UI.Forms;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using NLog;
using DownTimeState = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.DownTimeStatus;

namespace CylaLia.PDC.Data.Model
{
    // The tile: the add-entry wizard's constructor, its commands, the booked lines read from and written to its time entry
    // (@CT_PF_OTRT, the ProcessForce plug-in's TimeTempRegEntry), the statuses the lines give, the date dialog of the start
    // and stop, the downtime tile (the DownTime UDO, @CT_PF_ODTM), the hand-over to another resource (the PDC plug-in's
    // PassTaskToOtherResource), the booking of the completed task (CreateTimeBooking) and the material issue and receipt
    // windows.
    public partial class TimeRegistryEntry
    {
        // The add-entry wizard's constructor (AddEntryModel.ExecOK, AddMultipleTasks): a new task on a
        // manufacturing order's resource line, not yet stored (its code stays empty until the first
        // start or movement stores it through AddEntryToDatabase).
        public TimeRegistryEntry(int morDocEntry, int resourceLineNum, int emplID, EmployeePanelModel parent)
        {
            Parent = parent;
            MorDocEntry = morDocEntry;
            ResourceLineNum = resourceLineNum;
            EmployeeID = emplID;
            // The order's number and the resource line's operation and resource, as the stored
            // entries carry them (InitializeFields).
            dynamic line = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(
                "SELECT T0.\"DocNum\", T1.\"U_OprCode\", T2.\"U_OprSequence\", T1.\"U_RscCode\", T3.\"U_OprName\" " +
                "FROM \"@CT_PF_OMOR\" T0 INNER JOIN \"@CT_PF_MOR16\" T1 ON T1.\"DocEntry\" = T0.\"DocEntry\" " +
                "INNER JOIN \"@CT_PF_MOR12\" T2 ON T2.\"DocEntry\" = T1.\"DocEntry\" AND T2.\"U_RtgOprCode\" = T1.\"U_RtgOprCode\" " +
                "LEFT JOIN \"@CT_PF_OOPR\" T3 ON T3.\"U_OprCode\" = T1.\"U_OprCode\" " +
                $"WHERE T0.\"DocEntry\" = {morDocEntry} AND T1.\"U_LineNum\" = {resourceLineNum}").Result;
            MorDocNum = int.Parse(line.First.DocNum.Value.ToString());
            OperationCode = line.First.U_OprCode.Value;
            OperationSequence = int.Parse(line.First.U_OprSequence.Value.ToString());
            ResourceCode = line.First.U_RscCode.Value;
            OperationName = line.First.U_OprName.Value;
            LoadData();
            Initialize();
            QtyComplateModel = new QtyConfirmModel(this);
            CustomInfo = new CustomInformations.CustomInformations();
        }

        public BaseCommand OpenInventoryIssues { get; set; }

        public BaseCommand OpenInventoryReceipts { get; set; }

        public BaseCommand StartCommand { get; set; }

        public BaseCommand Complete { get; set; }

        public BaseCommand QtyRegister { get; set; }

        /// <summary>The quantity panel's Add: registers its quantities (quantity only) or books the completed task.</summary>
        public BaseCommand Add { get; set; }

        public BaseCommand OperationBind { get; set; }

        public BaseCommand OpenAttachments { get; set; }

        public BaseCommand OperationProperties { get; set; }

        public BaseCommand OpenTooling { get; set; }

        public BaseCommand ResourceProperties { get; set; }

        public BaseCommand OpenIOProp { get; set; }

        public BaseCommand ItemDetailsProperties { get; set; }

        /// <summary>The reasons the downtime panel's Add lists (DownTimeConfirmation.Reasons).</summary>
        public ObservableCollection<ReasonRepresentation> DownTimeReasons { get; } = new ObservableCollection<ReasonRepresentation>();

        public int DownTimeDocNum
        {
            get { return _DownTimeDocNum; }
            set { _DownTimeDocNum = value; OnPropertyChanged("DownTimeDocNum"); }
        }

        public string DownTimeReporter
        {
            get { return _downTimeReporter; }
            set { _downTimeReporter = value; OnPropertyChanged("DownTimeReporter"); }
        }

        public string DownTimeTechnicanName
        {
            get { return _DownTimeTechnicanName; }
            set { _DownTimeTechnicanName = value; OnPropertyChanged("DownTimeTechnicanName"); }
        }

        public DownTimeTechnicanData DownTimeTechnican
        {
            get { return _DownTimeTechnican; }
            set { _DownTimeTechnican = value; OnPropertyChanged("DownTimeTechnican"); }
        }

        public DateTime DownTimeStartDate
        {
            get { return _downTimeStartDate; }
            set { _downTimeStartDate = value; OnPropertyChanged("DownTimeStartDate"); }
        }

        public TimeSpan DownTimeDuration
        {
            get { return _downTimeDuration; }
            set { _downTimeDuration = value; OnPropertyChanged("DownTimeDuration"); }
        }

        /// <summary>The downtime document's status by its first letter: R(eported), I(nProgress), W(orking), F(ixed).</summary>
        public string DownTimeStatus
        {
            get { return _downTimeStatus ?? string.Empty; }
            set { _downTimeStatus = value; OnPropertyChanged("DownTimeStatus"); }
        }

        /// <summary>True while a downtime document of the tile's resource is open (not Fixed).</summary>
        public bool IsDowntimeActiveInRsc
        {
            get { return _IsDowntimeActiveInRsc; }
            set { _IsDowntimeActiveInRsc = value; OnPropertyChanged("IsDowntimeActiveInRsc"); }
        }

        /// <summary>The tile's commands (every constructor runs it).</summary>
        private void Initialize()
        {
            OpenInventoryIssues = new BaseCommand(p => ShowIssueWindowBackground());
            OpenInventoryReceipts = new BaseCommand(p => OpenReceiptMaterialsWindow());
            StartCommand = new BaseCommand(ExecStart);
            Complete = new BaseCommand(ExecCompleate);
            QtyRegister = new BaseCommand(ExecQtyRegister);
            Add = new BaseCommand(CanAdd, ExecAdd);
            OperationBind = new BaseCommand(ExecOperationBind);
            OpenAttachments = new BaseCommand(ExecOpenAttachments);
            OperationProperties = new BaseCommand(ExecOperationProperties);
            OpenTooling = new BaseCommand(ExecOpenTooling);
            ResourceProperties = new BaseCommand(ExecResourceProperties);
            OpenIOProp = new BaseCommand(ExecOpenIOProp);
            ItemDetailsProperties = new BaseCommand(ExecItemDetailsProperties);
        }

        /// <summary>Starts the selected time (SetupTime / RunTime, or the command's parameter), or stops it when it runs.</summary>
        private void ExecStart(object param)
        {
            string mode = param as string ?? Selected;
            if (mode == "SetupTime")
            {
                if (SetupRegister == RegisterMode.InProgress || SetupRegister == RegisterMode.RegisterAndCompleate)
                    EndSetup();
                else
                    StartSetup();
            }
            else if (mode == "RunTime")
            {
                if (RunRegister == RegisterMode.InProgress || RunRegister == RegisterMode.RegisterAndCompleate)
                    EndRun();
                else
                    StartRun();
            }
        }

        private static DateTime CombineDateTime(DateTime? date, DateTime? time)
        {
            if (!date.HasValue)
                return time ?? DateTime.MinValue;
            if (!time.HasValue)
                return date.Value;
            return date.Value.Date + time.Value.TimeOfDay;
        }

        /// <summary>The tile's lines from the lines of its time entry (an end that is empty or MinValue: the line runs).</summary>
        private void InitializeTimesFromUdo(List<TimeTempRegLines> lines)
        {
            var result = new ObservableCollection<TimeRegLine>();
            foreach (var line in lines ?? new List<TimeTempRegLines>())
            {
                bool running = !line.U_EndDate.HasValue || line.U_EndDate.Value == DateTime.MinValue;
                result.Add(new TimeRegLine
                {
                    Type = line.U_Type,
                    Start = CombineDateTime(line.U_StartDate, line.U_StartTime),
                    End = running ? DateTime.MinValue : CombineDateTime(line.U_EndDate, line.U_EndTime),
                    Compleated = !running
                });
            }
            Lines = result;
        }

        /// <summary>
        /// The setup (S), run (R) and downtime (D) statuses the lines give: a running line InProgress, finished lines
        /// Compleated, none NotStarted; the time in progress follows the running line.
        /// </summary>
        private void UpdateStatuses()
        {
            var lines = Lines?.ToList() ?? new List<TimeRegLine>();
            RegisterMode StatusOf(string type)
            {
                var ofType = lines.Where(l => l.Type == type).ToList();
                if (ofType.Any(l => !l.Compleated))
                    return RegisterMode.InProgress;
                return ofType.Count > 0 ? RegisterMode.Compleated : RegisterMode.NotStarted;
            }
            SetupRegister = StatusOf("S");
            RunRegister = StatusOf("R");
            DownRegister = StatusOf("D");
            if (RunRegister == RegisterMode.InProgress)
                ActualInProgress = "RunTime";
            else if (SetupRegister == RegisterMode.InProgress)
                ActualInProgress = "SetupTime";
            else if (DownRegister == RegisterMode.InProgress)
                ActualInProgress = "DownTime";
            else
                ActualInProgress = "";
        }

        /// <summary>Whether a downtime document of the tile's resource is open.</summary>
        private void GetDownTimeInformations()
        {
            if (string.IsNullOrEmpty(ResourceCode))
            {
                IsDowntimeActiveInRsc = false;
                return;
            }
            dynamic rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(
                $"SELECT \"DocEntry\" FROM \"@CT_PF_ODTM\" WHERE \"U_RscCode\" = '{ResourceCode.Replace("'", "''")}' AND \"U_Status\" <> {(int)DownTimeState.Fixed}").Result;
            bool any = false;
            foreach (var row in rows)
                any = true;
            IsDowntimeActiveInRsc = any;
        }

        /// <summary>Whether a quality control test (@CT_PF_OQCT) names the tile's order and operation.</summary>
        private bool CheckQCTestExist()
        {
            dynamic rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(
                $"SELECT \"DocEntry\" FROM \"@CT_PF_OQCT\" WHERE \"U_MnfOrder\" = {MorDocEntry} AND \"U_MnfOprCode\" = '{(OperationCode ?? string.Empty).Replace("'", "''")}'").Result;
            foreach (var row in rows)
                return true;
            return false;
        }

        /// <summary>The date of a time entry (the labour entry of a team member): its document date.</summary>
        private DateTime GetTileCreatedDateTime(string entryCode)
        {
            var entry = BaseModel.AppEngineClient.Commands.GetTimeEntry(entryCode).Result;
            return entry?.U_DocDate ?? GetServerDateTime();
        }

        /// <summary>
        /// Asks the time of a start or stop: with the user's date picker (PDC settings U_ShowDatePick) in the date dialog
        /// (not before minDate), else now. The tile is not refreshed until the answer is handled.
        /// </summary>
        private void ShowDateTimeAsync(AcomplishTaskDelegate del, DateTime minDate, bool isEndTime = false)
        {
            FreezeRefresh = true;
            if (EmployeePanelModel.GetEnableDateTimeMode() && MainWindow.GlobalWindow != null)
                Application.Current.Dispatcher.Invoke(new Action(() => MainWindow.GlobalWindow.GetDateTimeFromView(del, minDate, isEndTime)));
            else
                del(true, DateTime.Now);
        }

        private static TimeTempRegLines ToUdoLine(TimeRegLine line, TimeTempRegLines target)
        {
            target.U_Type = line.Type;
            target.U_StartDate = line.Start;
            target.U_StartTime = line.Start;
            target.U_EndDate = line.Compleated ? line.End : (DateTime?)null;
            target.U_EndTime = line.Compleated ? line.End : (DateTime?)null;
            return target;
        }

        /// <summary>
        /// Stores the tile's lines after a start or stop: in its time entry (created, open, when the tile has none yet),
        /// line by line; then the team members' entries follow (with the team work setting) and the times are summed.
        /// </summary>
        private void AfterStart(bool success)
        {
            if (!success)
                return;
            var lines = Lines.ToList();
            if (string.IsNullOrEmpty(code))
            {
                AddEntryToDatabase(MorDocEntry, MorDocNum, EmployeeID, "O", OperationCode, OperationName, OperationSequence, ResourceCode, ResourceLineNum,
                    lines.Select(l => ToUdoLine(l, new TimeTempRegLines())).ToList(), new List<TimeTempMaterials>(), true, string.Empty, LabourCode ?? string.Empty);
            }
            else
            {
                var entry = BaseModel.AppEngineClient.Commands.GetTimeEntry(code).Result;
                if (entry.Lines == null)
                    entry.Lines = new List<TimeTempRegLines>();
                for (int i = 0; i < lines.Count; i++)
                {
                    if (i < entry.Lines.Count)
                        ToUdoLine(lines[i], entry.Lines[i]);
                    else
                        entry.Lines.Add(ToUdoLine(lines[i], new TimeTempRegLines()));
                }
                BaseModel.AppEngineClient.Commands.UpdateTimeTempEntry(code, entry).Wait();
            }
            if (BaseModel.Configuration.SynchronizeTeamWork)
                SynchronizeLineWithLabour();
            CalculateTimes();
        }

        /// <summary>
        /// Hands the task over to the chosen alternative resource (SelectedAlternativeRscCode): the PDC plug-in changes the
        /// order's resource line and opens a time entry there for the employee. A refusal or failure is kept in
        /// LastDocumetnAddMessage, which the progress window shows.
        /// </summary>
        public void PassToOtherResource()
        {
            IsProcessingPassToOtherRsc = true;
            LastDocumetnAddMessage = string.Empty;
            try
            {
                var entry = !string.IsNullOrEmpty(code) ? BaseModel.AppEngineClient.Commands.GetTimeEntry(code).Result
                    : new TimeTempRegEntry { U_OprCode = OperationCode, U_OprName = OperationName, U_OprSequence = OperationSequence };
                var model = new TimeBookingModel
                {
                    IsPassToOtherRsc = true,
                    PassRscCode = SelectedAlternativeRscCode,
                    PassEmpID = EmployeeID,
                    MorDocEntry = MorDocEntry,
                    ResourceLine = ResourceLineNum,
                    newEntry = entry
                };
                if (!BaseModel.AppEngineClient.Commands.PassTaskToOtherResource(model).Result)
                    LastDocumetnAddMessage = Translations.CantChangeRsc;
            }
            catch (AggregateException ex)
            {
                var inner = ex.InnerException ?? ex;
                LastDocumetnAddMessage = inner.Message;
                logger.LogException(LogLevel.Error, inner.Message, inner);
            }
            catch (Exception ex)
            {
                LastDocumetnAddMessage = ex.Message;
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                IsProcessingPassToOtherRsc = false;
            }
        }

        /// <summary>
        /// The issue of materials to the tile's order (the pick-and-pack window over an IssuePickManager of its operation),
        /// after the loading dialog; the window is modal.
        /// </summary>
        private void OpenIssueMaterialsWindow()
        {
            OpenPickPackWindow(rtgOprCode =>
            {
                var manager = new IssuePickManager(ResourceCode, BaseModel.CManager, this);
                manager.GetAvailbleItems(OperationCode, rtgOprCode, MorDocEntry);
                return manager;
            });
        }

        /// <summary>The receipt from the tile's order (the pick-and-pack window over a ReceiptPickManager).</summary>
        private void OpenReceiptMaterialsWindow()
        {
            if (!CanReceiptFromProduction)
                return;
            Parent.blockOpenNextPickAndPackWindow = false;
            loadingModel.IsProcessing = true;
            loadingModel.ErrorMessage = string.Empty;
            MainWindow.GlobalWindow.ShowLoadingDialog(loadingModel);
            new System.Threading.Tasks.Task(() => OpenPickPackWindow(rtgOprCode => new ReceiptPickManager(ResourceCode, BaseModel.CManager, this))).Start();
        }

        private void OpenPickPackWindow(Func<int, BasePickPackManager> createManager)
        {
            try
            {
                int rtgOprCode = int.Parse(BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(
                    $"SELECT \"U_RtgOprCode\" FROM \"@CT_PF_MOR16\" WHERE \"DocEntry\" = {MorDocEntry} AND \"U_LineNum\" = {ResourceLineNum}").Result.First.U_RtgOprCode.Value.ToString());
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    var manager = createManager(rtgOprCode);
                    manager.LoadMaterialHistory(MorDocEntry);
                    BaseModel.PickPackManager = manager;
                    var window = new PickAndPackWindow { DataContext = manager, DocEntry = MorDocEntry, OprCode = OperationCode, RtgOprCode = rtgOprCode, RscCode = ResourceCode };
                    MainWindow.PickpackWindow = window;
                    loadingModel.IsProcessing = false;
                    BaseModel.SetScannerKey(window);
                    window.ShowDialog();
                }));
            }
            catch (AggregateException ex)
            {
                var inner = ex.InnerException ?? ex;
                loadingModel.ErrorMessage = inner.Message;
                logger.LogException(LogLevel.Error, inner.Message, inner);
            }
            catch (Exception ex)
            {
                loadingModel.ErrorMessage = ex.Message;
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                loadingModel.IsProcessing = false;
            }
        }

        /// <summary>
        /// Books the completed task (ExecAdd, while the progress window waits on AddingDocument): an operation time
        /// recording (the PDC plug-in's CreateTimeBooking) with a line per time type of the finished lines (setup S, run
        /// R: first start, last end, the summed hours, the employee's records) with the quantities, scrap, remarks and
        /// reasons of the quantity panel; the task is closed. Then the tile leaves the panel. A failure is kept in
        /// LastDocumetnAddMessage, which the progress window shows.
        /// </summary>
        private void ProcessAddDocuments()
        {
            AddingDocument = true;
            LastDocumetnAddMessage = string.Empty;
            try
            {
                var qty = QtyComplateModel;
                var booking = new OperationTimeRecording { U_BaseCode = code, Lines = new List<OperationTimeRecordingLines>() };
                foreach (var type in new[] { "S", "R" })
                {
                    var done = Lines.Where(l => l.Type == type && l.Compleated).ToList();
                    if (done.Count == 0)
                        continue;
                    bool setup = type == "S";
                    var reasons = (setup ? qty?.SetupReasons : qty?.RunReasons) ?? new ObservableCollection<ReasonRepresentation>();
                    booking.Lines.Add(new OperationTimeRecordingLines
                    {
                        U_BaseEntry = MorDocEntry,
                        U_BaseDocNum = MorDocNum.ToString(),
                        U_BaseLineNum = ResourceLineNum,
                        U_OprCode = OperationCode,
                        U_RscCode = ResourceCode,
                        U_TimeType = setup ? RecordingTimeType.SetupTime : RecordingTimeType.RunTime,
                        U_StartDate = done.Min(l => l.Start),
                        U_StartTime = done.Min(l => l.Start),
                        U_EndDate = done.Max(l => l.End),
                        U_EndTime = done.Max(l => l.End),
                        U_WorkingHours = TimeSpan.FromTicks(done.Sum(l => l.Duration.Ticks)),
                        U_NrOfResources = qty?.Int32NumberOfResources ?? 1,
                        U_ReceiptedQty = setup ? qty?.SetupQuantity : qty?.RunQuantity,
                        U_ScrapQty = setup ? qty?.SetupDamagedQty : qty?.RunDamagedQty,
                        U_Remarks = setup ? qty?.SetupRemarks : qty?.RunRemarks,
                        U_CloseTask = YesNoType.Yes,
                        EmployeeTimeRecords = done.Select(l => new OperationTimeRecordingEmployeeTimeRecords
                        {
                            U_EmplID = EmployeeID,
                            U_DateFrom = l.Start,
                            U_TimeFrom = l.Start,
                            U_DateTo = l.End,
                            U_TimeTo = l.End
                        }).ToList(),
                        Reasons = reasons.Where(r => !string.IsNullOrEmpty(r.ReasonCode)).Select(r => new OperationTimeRecordingReasons
                        {
                            U_ReasonCode = r.ReasonCode,
                            U_ReasonType = string.IsNullOrEmpty(r.Type) ? "" : r.Type.Equals("Rework", StringComparison.CurrentCultureIgnoreCase) ? "RW" : "SC",
                            U_Qty = r.Quantity,
                            U_Remarks = r.Remarks
                        }).ToList()
                    });
                }
                var model = new TimeBookingModel
                {
                    employeeTimeBooking = booking.Lines.Count > 0 ? booking : null,
                    MorDocEntry = MorDocEntry,
                    ResourceLine = ResourceLineNum,
                    SyncChildLines = BaseModel.Configuration.SynchronizeTeamWork,
                    IsPassToOtherPerson = qty != null && qty.PassToOtherPerson,
                    PassEmpID = qty?.PassToPersonID ?? 0
                };
                BaseModel.AppEngineClient.Commands.CreateTimeBooking(model).Wait();
                Parent.Parent.AdddedToSystem(this, null);
            }
            catch (AggregateException ex)
            {
                var inner = ex.InnerException ?? ex;
                LastDocumetnAddMessage = inner.Message;
                logger.LogException(LogLevel.Error, inner.Message, inner);
            }
            catch (Exception ex)
            {
                LastDocumetnAddMessage = ex.Message;
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                AddingDocument = false;
                Adding = false;
            }
        }

        #region Downtime tile

        /// <summary>Reads the tile's downtime document: its number, resource, start, duration, status, reporter and technician.</summary>
        private void InitializeDownTime()
        {
            var downTime = BaseModel.AppEngineClient.Commands.GetDownTime(DownTimeDocEntry).Result;
            if (downTime == null)
                return;
            DownTimeDocNum = downTime.DocNum;
            ResourceCode = downTime.U_RscCode;
            OperationCode = downTime.U_OprCode;
            MorDocEntry = downTime.U_MorDE ?? 0;
            MorDocNum = downTime.U_MorDN ?? 0;
            DownTimeStartDate = CombineDateTime(downTime.U_StartDate, downTime.U_StartTime);
            DownTimeDuration = (downTime.U_EndDate.HasValue ? CombineDateTime(downTime.U_EndDate, downTime.U_EndTime) : DateTime.Now) - DownTimeStartDate;
            DownTimeStatus = downTime.U_Status.HasValue ? downTime.U_Status.Value.ToString().Substring(0, 1) : string.Empty;
            var technicans = Parent?.AvailableDownTimeTechnicans;
            DownTimeTechnican = technicans?.FirstOrDefault(t => t.EmplID == downTime.U_TechnicID);
            DownTimeTechnicanName = DownTimeTechnican?.Name;
            DownTimeReporter = technicans?.FirstOrDefault(t => t.EmplID == downTime.U_ReporterID)?.Name ?? downTime.U_ReporterID?.ToString();
        }

        /// <summary>Opens the downtime tile's panel (while it is open the tile is not refreshed).</summary>
        private void ExecOpenDownTime(object param)
        {
            InitializeDownTime();
            Parent.SelecterTimeEntry = this;
            Parent.DownVisible = true;
        }

        /// <summary>Saves the downtime document (its technician) and closes the panel.</summary>
        private void ExecUpdateDownTimeDoc(object param)
        {
            UpdateDownTime(false, DateTime.Now);
            Parent.DownVisible = false;
        }

        /// <summary>Adds the reason of the panel (a ReasonRepresentation) as a line of the downtime document.</summary>
        private void ExecAddNewReasonLine(object param)
        {
            if (!(param is ReasonRepresentation reason) || reason.SelectedReason == null)
                return;
            var downTime = BaseModel.AppEngineClient.Commands.GetDownTime(DownTimeDocEntry).Result;
            if (downTime.Reasons == null)
                downTime.Reasons = new List<DownTimeLines>();
            downTime.Reasons.Add(new DownTimeLines { U_ReasonCode = reason.SelectedReason.Code, U_Remarks = reason.Remarks, U_Type = reason.Type });
            BaseModel.AppEngineClient.Commands.UpdateDownTime(DownTimeDocEntry, downTime).Wait();
        }

        /// <summary>Closes the downtime (Fixed, ended now, closed by the employee); the next refresh removes the tile.</summary>
        private void ExecCloseDownTime(object param)
        {
            UpdateDownTime(true, DateTime.Now);
            Parent.DownVisible = false;
        }

        /// <summary>
        /// Stores the tile's downtime document: its technician and, with close, its end (date) and Fixed status, closed by
        /// the logged employee. A tile without a downtime document has nothing to store.
        /// </summary>
        internal void UpdateDownTime(bool close, DateTime date)
        {
            if (DownTimeDocEntry == 0)
                return;
            var downTime = BaseModel.AppEngineClient.Commands.GetDownTime(DownTimeDocEntry).Result;
            if (DownTimeTechnican != null)
                downTime.U_TechnicID = DownTimeTechnican.EmplID;
            if (close)
            {
                downTime.U_Status = DownTimeState.Fixed;
                downTime.U_EndDate = date.Date;
                downTime.U_EndTime = date;
                downTime.U_ClosedBy = BaseModel.EmployeeID;
            }
            BaseModel.AppEngineClient.Commands.UpdateDownTime(DownTimeDocEntry, downTime).Wait();
            if (close)
                DownTimeStatus = "F";
        }

        #endregion
    }
}
