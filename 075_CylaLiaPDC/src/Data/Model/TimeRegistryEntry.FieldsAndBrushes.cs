/*
 * Holds the backing state of a time registration entry, a set of WPF brushes bound to its tiles,
 * and the constructors that build an entry. The brushes start gray, and RefreshBrushes turns a
 * brush green when it finds related data: default reports, instruction text on the order,
 * operation bindings, property lines or attachments. Every constructor except the parameterless
 * one fills the entry from a TimeTempRegEntry, either passed in or fetched by code and awaited
 * synchronously. Each then runs InitializeFields, InitializeTimesFromUdo, LoadData and Initialize
 * in that fixed order, and builds QtyConfirmModel and a fresh CustomInfo last. Setters announce
 * changes through OnPropertyChanged with the property name as a string.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        private LoadingModel loadingModel = new LoadingModel();
        private bool _isConstEntry = false;
        private CustomInformations.CustomInformations _CustomInfo = null;
        /// <summary>
        /// Plain public field, so changing it raises no PropertyChanged.
        /// </summary>
        public bool FreezeRefresh = false;
        private bool _IsInitialized = false;
        /// <summary>
        /// Besides its own change, the setter raises one for CanReportTimeBooking, so bindings on
        /// that property re-read it whenever this flag is assigned.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return _IsInitialized;
            }
            set
            {
                // Notifications fire on every assignment, even when the value does not change.
                _IsInitialized = value;
                OnPropertyChanged("IsInitialized");
                OnPropertyChanged("CanReportTimeBooking");
            }
        }
        private bool _isProcessingPassToOtherRsc = false;
        private string _selectedAlternativeRscCode = null;
        private string _labourCode = "";

        /// <summary>
        /// Each constructor assigns a new instance as its last step, so any value placed here
        /// earlier during construction is replaced.
        /// </summary>
        public CustomInformations.CustomInformations CustomInfo
        {
            get
            {
                return _CustomInfo;
            }
            set
            {
                _CustomInfo = value;
                OnPropertyChanged("CustomInfo");
            }
        }
        /// <summary>
        /// Every tile brush defaults to the shared Brushes.Gray instance. RefreshBrushes only ever
        /// assigns Green, so on one instance a brush that has turned green stays green across later
        /// refreshes. Brushes that RefreshBrushes never sets change only through their setters.
        /// </summary>
        private System.Windows.Media.Brush _WeightWizardBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush WeightWizardBrush { get { return _WeightWizardBrush; } 
            set 
            { 
                // The string passed to OnPropertyChanged must match the property name exactly, or
                // bound views will not update; renaming a property means updating this string too.
                _WeightWizardBrush = value;
                OnPropertyChanged("WeightWizardBrush");
            }
        }
        private System.Windows.Media.Brush _IOPropertiesBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush IOPropertiesBrush { get { return _IOPropertiesBrush; } 
            set 
            { 
                _IOPropertiesBrush = value;
                OnPropertyChanged("IOPropertiesBrush");
            }
        }
        private System.Windows.Media.Brush _QcTestPropertiesBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush QcTestPropertiesBrush { get { return _QcTestPropertiesBrush; } 
            set 
            { 
                _QcTestPropertiesBrush = value;
                OnPropertyChanged("QcTestPropertiesBrush");
            }
        }
        private System.Windows.Media.Brush _QuickReceiptBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush QuickReceiptBrush { get { return _QuickReceiptBrush; } 
            set 
            { 
                _QuickReceiptBrush = value;
                OnPropertyChanged("QuickReceiptBrush");
            }
        }
        private System.Windows.Media.Brush _TechInstructionBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush TechInstructionBrush { get { return _TechInstructionBrush; } 
            set 
            { 
                _TechInstructionBrush = value;
                OnPropertyChanged("TechInstructionBrush");
            }
        }
        private System.Windows.Media.Brush _ActivityBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush ActivityBrush { get { return _ActivityBrush; } 
            set 
            { 
                _ActivityBrush = value;
                OnPropertyChanged("ActivityBrush");
            }
        }
        private System.Windows.Media.Brush _AssignTaskBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush AssignTaskBrush { get { return _AssignTaskBrush; } 
            set 
            { 
                _AssignTaskBrush = value;
                OnPropertyChanged("AssignTaskBrush");
            }
        }
        private System.Windows.Media.Brush _ReceiptBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush ReceiptBrush { get { return _ReceiptBrush; } 
            set 
            { 
                _ReceiptBrush = value;
                OnPropertyChanged("ReceiptBrush");
            }
        }
        private System.Windows.Media.Brush _IssueBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush IssueBrush { get { return _IssueBrush; } 
            set 
            { 
                _IssueBrush = value;
                OnPropertyChanged("IssueBrush");
            }
        }
        private System.Windows.Media.Brush _AttachmentBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush AttachmentBrush { get { return _AttachmentBrush; } 
            set 
            { 
                _AttachmentBrush = value;
                OnPropertyChanged("AttachmentBrush");
            }
        }
        private System.Windows.Media.Brush _MOReportBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush MOReportBrush { get { return _MOReportBrush; } 
            set 
            { 
                _MOReportBrush = value;
                OnPropertyChanged("MOReportBrush");
            }
        }
        private System.Windows.Media.Brush _InstructionBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush InstructionBrush { get { return _InstructionBrush; } 
            set 
            { 
                _InstructionBrush = value;
                OnPropertyChanged("InstructionBrush");
            }
        }
        /// <summary>
        /// The name is used as it stands; the notification string repeats it exactly so bindings
        /// that use this spelling still resolve.
        /// </summary>
        private System.Windows.Media.Brush _BOMeportBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush BOMeportBrush { get { return _BOMeportBrush; } 
            set 
            { 
                _BOMeportBrush = value;
                OnPropertyChanged("BOMeportBrush");
            }
        }
        private System.Windows.Media.Brush _ToolPropBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush ToolPropBrush { get { return _ToolPropBrush; } 
            set 
            { 
                _ToolPropBrush = value;
                OnPropertyChanged("ToolPropBrush");
            }
        }
        private System.Windows.Media.Brush _ItemDetailsBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush ItemDetailsBrush { get { return _ItemDetailsBrush; } 
            set 
            { 
                _ItemDetailsBrush = value;
                OnPropertyChanged("ItemDetailsBrush");
            }
        }
        private System.Windows.Media.Brush _ResourcePropBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush ResourcePropBrush { get { return _ResourcePropBrush; } 
            set 
            { 
                _ResourcePropBrush = value;
                OnPropertyChanged("ResourcePropBrush");
            }
        }
        private System.Windows.Media.Brush _OperationPropBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush OperationPropBrush { get { return _OperationPropBrush; } 
            set 
            { 
                _OperationPropBrush = value;
                OnPropertyChanged("OperationPropBrush");
            }
        }
        private System.Windows.Media.Brush _OperationBindBrush = System.Windows.Media.Brushes.Gray;
        public System.Windows.Media.Brush OperationBindBrush { get { return _OperationBindBrush; } 
            set 
            { 
                _OperationBindBrush = value;
                OnPropertyChanged("OperationBindBrush");
            }
        }
        /// <summary>
        /// Unlike the brush properties, this setter and the one below raise no PropertyChanged, so
        /// bindings read these values only when they are first bound or otherwise refreshed.
        /// </summary>
        public bool IsProcessingPassToOtherRsc
        {
            get { return _isProcessingPassToOtherRsc; }
            set { _isProcessingPassToOtherRsc = value; }
        }
        public string SelectedAlternativeRscCode
        {
            get { return _selectedAlternativeRscCode; }
            set { _selectedAlternativeRscCode = value; }
        }

        private bool _Visible = true;
        private string _LastDocumetnAddMessage = string.Empty;
        /// <summary>
        /// Internal and true by default; nothing in this file reads it.
        /// </summary>
        internal bool RefreshDownTime = true;
        private bool _isClosed = false;
        private bool _AddingDocument = false;
        private ObservableCollection<TimeRegLine> _Lines = new ObservableCollection<TimeRegLine>();
        private bool _Hidden = false;
        private bool _ExtraVisibility = true;
        /// <summary>
        /// Has no initializer, so it is null until something assigns a state.
        /// </summary>
        private TimeRegStateInfo LastState;
        private bool _ExtraDownTimeVisibility = true;
        /// <summary>
        /// All four register modes start as NotStarted, so a fresh entry reports no setup, run or
        /// down registration in progress.
        /// </summary>
        private RegisterMode _SetupRegister = RegisterMode.NotStarted;
        private RegisterMode _RunRegister = RegisterMode.NotStarted;
        private RegisterMode _DownRegister = RegisterMode.NotStarted;
        private RegisterMode _SelectedRegister = RegisterMode.NotStarted;
        private string _AddInfoString = "Additional Information";

        private int _DownTimeDocEntry;

        private int _DownTimeDocNum;
        private string _downTimeReporter;
        private string _DownTimeTechnicanName;

        private DateTime _downTimeStartDate;

        private TimeSpan _downTimeDuration;

        private string _downTimeStatus;

        private DownTimeTechnicanData _DownTimeTechnican;
        private ObservableCollection<DownTimeReasonLine> _DownTimeReasonLines;
        private bool _ForceDownTimeConfirm;
        private bool _ConfirmVisible;
        private double _BookedQuantity;
        /// <summary>
        /// Starts with the run-time view selected.
        /// </summary>
        private string _Selected = "RunTime";
        private bool isChangeTempRunOriginalStartTime = true;

        private string _ActualInProgress = "";

        /// <summary>
        /// new TimeSpan() equals TimeSpan.Zero, so planned, booked and actual durations all start
        /// at zero.
        /// </summary>
        private TimeSpan _RunPlanned = new TimeSpan();
        private TimeSpan _RunBooked = new TimeSpan();
        private TimeSpan _SetupBooked = new TimeSpan();

        private TimeSpan _DownTimeBooked = new TimeSpan();
        private TimeSpan _RunActual = new TimeSpan();
        internal string code;
        private int _MorDocEntry;
        private string _ResourceDescription;
        private double _Quantity;
        private string _OperationDescription;
        private string _ItemDescription;
        public bool RemoveEntry = true;
        private int _MorDocNum;
        private int _EmployeeID;

        private string _StartMode;
        private string _ResourceCode;
        private string _ResourceName;
        private string _OperationCode;
        private string _OperaionName;
        private double _RecordedQty;
        private int _ResourceLineNum;
        private string _UOM;
        private bool _isAnotherPersonWorksInTask;
        private double _ScrapQty;
        private double _ReworkQty;
        private int _OperationSequence;
        private TimeSpan _SetupPlanned = new TimeSpan();
        private TimeSpan _SetupActual = new TimeSpan();
        private TimeSpan _DownActual = new TimeSpan();
        /// <summary>
        /// DateTime fields without an initializer hold DateTime.MinValue until assigned, so code
        /// reading them should not take that value as a real start time.
        /// </summary>
        private DateTime _SetupOriginalStartTime;
        private DateTime _TempRunOriginalStartTime;
        private DateTime _RunOriginalStartTime;
        private DateTime _PlannedSetupTime;
        private DateTime _PlannedRunTime;
        private string _ItemCode;
        private QtyConfirmModel _QtyComplateModel;
        private TimeRegisterData _Quantities;
        private double _issueProgress;
        private bool CanReceiptFromProduction;
        private bool CanIssueToProduction;
        private bool _IsAnyQCTest;
        private bool _IsDowntimeActiveInRsc = false;

        /// <summary>
        /// A private monitor object for lock statements; being private, no outside code can take
        /// the same lock.
        /// </summary>
        private object _lock = new object();
        /// <summary>
        /// Both flags start false.
        /// </summary>
        private bool Adding = false;
        private bool confirmFlag = false;

        /// <summary>
        /// The lightest constructor: it sets no Parent, no code and no fields from a stored entry,
        /// and QtyComplateModel is not assigned here.
        /// </summary>
        public TimeRegistryEntry()
        {
            Initialize();
            this.CustomInfo = new CustomInformations.CustomInformations();

        }

        /// <summary>
        /// Parent is assigned before any initialization step runs, so every later step sees it.
        /// Fields come from the passed entry, then times from its Lines, then LoadData and
        /// Initialize.
        /// </summary>
        public TimeRegistryEntry(TimeTempRegEntry tempEntry, EmployeePanelModel parent)
        {
            Parent = parent;
            InitializeFields(tempEntry);
            InitializeTimesFromUdo(tempEntry.Lines);
            LoadData();
            Initialize();
            // The quantity model receives this entry only after all loading steps have finished,
            // so it sees the filled-in state.
            QtyComplateModel = new QtyConfirmModel(this);
            this.CustomInfo = new CustomInformations.CustomInformations();
        }

        /// <summary>
        /// Builds an entry from its stored code alone, leaving Parent unset.
        /// </summary>
        public TimeRegistryEntry(string code)
        {
            this.code = code;
            // .Result blocks the calling thread until the fetch completes; a faulted task surfaces
            // as an AggregateException here. A null result fails at tempEntry.Lines at the latest.
            var tempEntry = BaseModel.AppEngineClient.Commands.GetTimeEntry(this.code).Result;
            InitializeFields(tempEntry);
            InitializeTimesFromUdo(tempEntry.Lines);
            LoadData();
            Initialize();
            QtyComplateModel = new QtyConfirmModel(this);
            this.CustomInfo = new CustomInformations.CustomInformations();
        }

        /// <summary>
        /// Same sequence as the code-only constructor but with Parent set first. It is the only
        /// constructor that also calls UpdateData, after Initialize.
        /// </summary>
        public TimeRegistryEntry(string code, EmployeePanelModel parent)
        {
            Parent = parent;
            this.code = code;
            var tempEntry = BaseModel.AppEngineClient.Commands.GetTimeEntry(this.code).Result;
            InitializeFields(tempEntry);
            InitializeTimesFromUdo(tempEntry.Lines);
            LoadData();
            Initialize();
            UpdateData();
            QtyComplateModel = new QtyConfirmModel(this);
            this.CustomInfo = new CustomInformations.CustomInformations();
        }

        /// <summary>
        /// Downtime tiles return at once and keep every brush gray. Otherwise each check runs
        /// synchronously and builds a throwaway model just to test whether it has any lines, so one
        /// call costs several data loads. For example, an input/output model with 0 lines leaves
        /// IOPropertiesBrush gray, while 3 lines turn it green.
        /// </summary>
        public void RefreshBrushes()
        {


            if (IsDownTimeTile)
                return;

            // A non-empty default report name for the document type is enough to turn the matching
            // report brush green; the report itself is not loaded.
            if(string.IsNullOrEmpty(BlobManager.GetDefautlReportForDocType("CT_PF_ManufacOrd"))==false)
                MOReportBrush = Brushes.Green;
            if (string.IsNullOrEmpty(BlobManager.GetDefautlReportForDocType("CT_PF_OBOMCode")) == false)
                BOMeportBrush = Brushes.Green;

            // Reads both instruction columns of the order row whose DocNum equals MorDocNum, with
            // the number interpolated into the query text. .Result waits for the query on the
            // calling thread.
            var ins = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT 
                                                                                                ""U_Instructions"" ,""U_TechInstructions""
                                                                                            FROM 
                                                                                                ""@CT_PF_OMOR"" 
                                                                                            WHERE 
                                                                                                ""DocNum"" = {MorDocNum}").Result;

            // Only the first returned row is inspected. String.IsNullOrEmpty treats a null column
            // value and an empty string alike, so either leaves the brush gray.
            if (!String.IsNullOrEmpty(ins.First.U_Instructions.Value))
                InstructionBrush = System.Windows.Media.Brushes.Green;
            if (!String.IsNullOrEmpty(ins.First.U_TechInstructions.Value))
                TechInstructionBrush = System.Windows.Media.Brushes.Green;


            // Either direction counts: one incoming or one outgoing binding is enough for green.
            var obModel = new OperationBindModel(this);
            if (obModel.In.Any() || obModel.Out.Any())
                OperationBindBrush = Brushes.Green;


            // The same PropertiesModel type serves five tiles; the ReportType argument selects
            // which lines it loads, and each result drives its own brush.
            var IOModel = new PropertiesModel(ReportType.InputOutput, this);
            if (IOModel.Lines.Any())
                IOPropertiesBrush = Brushes.Green;

            var ResourcePropModel = new PropertiesModel(ReportType.Properties, this);
            if (ResourcePropModel.Lines.Any())
                ResourcePropBrush = Brushes.Green;

            var ToolPropModel = new PropertiesModel(ReportType.Tooling, this);
            if (ToolPropModel.Lines.Any())
                ToolPropBrush = Brushes.Green;

            var OperationPropModel = new PropertiesModel(ReportType.Operation, this);
            if (OperationPropModel.Lines.Any())
                OperationPropBrush = Brushes.Green;

            var ItemDetailsPropModel = new PropertiesModel(ReportType.ItemDetails, this);
            if (ItemDetailsPropModel.Lines.Any())
                ItemDetailsBrush = Brushes.Green;

            // Any attachment line turns the attachment tile green; the number of attachments does
            // not matter.
            var AttchModel = new AttachmentsModel(this);
            if (AttchModel.Lines.Any())
                AttachmentBrush = Brushes.Green;
        }
    }
}
