/*
 * Holds the view-model state of one time-registration tile: flags, quantities, downtime data,
 * planned and booked times, and a set of button brushes that the UI binds to and is notified about
 * through property-change events. Each loading constructor follows the same sequence:
 * InitializeFields, InitializeTimesFromUdo, LoadData, Initialize, then it creates a
 * QtyConfirmModel and a fresh CustomInformations. The data comes either from a TimeTempRegEntry
 * passed in or from one fetched by code through BaseModel.AppEngineClient. RefreshBrushes looks up
 * reports, order instructions, bindings, properties and attachments, and turns the matching
 * buttons from gray to green when data exists.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry:INotifyPropertyChanged
    {
        #region Properties 
        #region Not Business Logic Properties
        /// <summary>
        /// Plain backing fields with their starting values; none of these raise change
        /// notifications themselves.
        /// </summary>
        private bool _isConstEntry = false;
        private string _labourCode = "";
        private LoadingModel loadingModel = new LoadingModel();
        private CustomInformations.CustomInformations _CustomInfo;
     
        /// <summary>
        /// Starts as an empty collection rather than null, so code that enumerates the lines before
        /// data is loaded sees zero items.
        /// </summary>
        private ObservableCollection<TimeRegLine> _Lines = new ObservableCollection<TimeRegLine>();

        public bool FreezeRefresh;

        private bool _IsInitialized = false;
        private bool _isProcessingPassToOtherRsc = false;
        private string _selectedAlternativeRscCode = null;

        private bool _Hidden = false;

        /// <summary>
        /// Raises the change event on every assignment, even when the same instance is set again;
        /// each constructor assigns a new instance as its last step.
        /// </summary>
        public CustomInformations.CustomInformations CustomInfo
        {
            get { return _CustomInfo; }
            set { _CustomInfo = value; OnPropertyChanged("CustomInfo"); }
        }

        private bool _isClosed;
        private bool _AddingDocument;

        /// <summary>
        /// Also notifies CanReportTimeBooking, so bindings to that property re-read it whenever
        /// initialization state changes.
        /// </summary>
        public bool IsInitialized {
            get { return _IsInitialized; } 
            set {
                _IsInitialized = value;
                OnPropertyChanged("IsInitialized");
                OnPropertyChanged("CanReportTimeBooking");
            }
        }
        #endregion
        #region Brushes
        /// <summary>
        /// Every brush below follows one pattern: it starts as Gray, its setter raises a change
        /// event under its own property name, and RefreshBrushes only ever sets it to Green, never
        /// back to Gray.
        /// </summary>
        private Brush _WeightWizardBrush = Brushes.Gray;
        public Brush WeightWizardBrush
        {
            get { return _WeightWizardBrush; }
            set { _WeightWizardBrush = value; OnPropertyChanged("WeightWizardBrush"); }
        }
        private Brush _IOPropertiesBrush = Brushes.Gray;
        public Brush IOPropertiesBrush
        {
            get { return _IOPropertiesBrush; }
            set { _IOPropertiesBrush = value; OnPropertyChanged("IOPropertiesBrush"); }
        }
        private Brush _QcTestPropertiesBrush = Brushes.Gray;
        public Brush QcTestPropertiesBrush
        {
            get { return _QcTestPropertiesBrush; }
            set { _QcTestPropertiesBrush = value; OnPropertyChanged("QcTestPropertiesBrush"); }
        }
        private Brush _QuickReceiptBrush = Brushes.Gray;
        public Brush QuickReceiptBrush
        {
            get { return _QuickReceiptBrush; }
            set { _QuickReceiptBrush = value; OnPropertyChanged("QuickReceiptBrush"); }
        }
        private Brush _TechInstructionBrush = Brushes.Gray;
        public Brush TechInstructionBrush
        {
            get { return _TechInstructionBrush; }
            set { _TechInstructionBrush = value; OnPropertyChanged("TechInstructionBrush"); }
        }
        private Brush _ActivityBrush = Brushes.Gray;
        public Brush ActivityBrush
        {
            get { return _ActivityBrush; }
            set { _ActivityBrush = value; OnPropertyChanged("ActivityBrush"); }
        }
        private Brush _AssignTaskBrush = Brushes.Gray;
        public Brush AssignTaskBrush
        {
            get { return _AssignTaskBrush; }
            set { _AssignTaskBrush = value; OnPropertyChanged("AssignTaskBrush"); }
        }
        private Brush _ReceiptBrush = Brushes.Gray;
        public Brush ReceiptBrush
        {
            get { return _ReceiptBrush; }
            set { _ReceiptBrush = value; OnPropertyChanged("ReceiptBrush"); }
        }
        private Brush _IssueBrush = Brushes.Gray;
        public Brush IssueBrush
        {
            get { return _IssueBrush; }
            set { _IssueBrush = value; OnPropertyChanged("IssueBrush"); }
        }
        private Brush _AttachmentBrush = Brushes.Gray;
        public Brush AttachmentBrush
        {
            get { return _AttachmentBrush; }
            set { _AttachmentBrush = value; OnPropertyChanged("AttachmentBrush"); }
        }
        private Brush _MOReportBrush = Brushes.Gray;
        public Brush MOReportBrush
        {
            get { return _MOReportBrush; }
            set { _MOReportBrush = value; OnPropertyChanged("MOReportBrush"); }
        }
        private Brush _InstructionBrush = Brushes.Gray;
        public Brush InstructionBrush
        {
            get { return _InstructionBrush; }
            set { _InstructionBrush = value; OnPropertyChanged("InstructionBrush"); }
        }
        /// <summary>
        /// Turned green by RefreshBrushes when a default report exists for the CT_PF_OBOMCode
        /// document type.
        /// </summary>
        private Brush _BOMeportBrush = Brushes.Gray;
        public Brush BOMeportBrush
        {
            get { return _BOMeportBrush; }
            set { _BOMeportBrush = value; OnPropertyChanged("BOMeportBrush"); }
        }
        private Brush _ToolPropBrush = Brushes.Gray;
        public Brush ToolPropBrush
        {
            get { return _ToolPropBrush; }
            set { _ToolPropBrush = value; OnPropertyChanged("ToolPropBrush"); }
        }
        private Brush _ItemDetailsBrush = Brushes.Gray;
        public Brush ItemDetailsBrush
        {
            get { return _ItemDetailsBrush; }
            set { _ItemDetailsBrush = value; OnPropertyChanged("ItemDetailsBrush"); }
        }
        private Brush _ResourcePropBrush = Brushes.Gray;
        public Brush ResourcePropBrush
        {
            get { return _ResourcePropBrush; }
            set { _ResourcePropBrush = value; OnPropertyChanged("ResourcePropBrush"); }
        }
        private Brush _OperationPropBrush = Brushes.Gray;
        public Brush OperationPropBrush
        {
            get { return _OperationPropBrush; }
            set { _OperationPropBrush = value; OnPropertyChanged("OperationPropBrush"); }
        }
        private Brush _OperationBindBrush = Brushes.Gray;
        public Brush OperationBindBrush
        {
            get { return _OperationBindBrush; }
            set { _OperationBindBrush = value; OnPropertyChanged("OperationBindBrush"); }
        }
        #endregion
        #region Backend properties

        /// <summary>
        /// Determines wether successfully set alternative resource to see / checked via web service
        /// </summary>
        public bool IsProcessingPassToOtherRsc
        {
            // Plain get/set with no change event, so a bound control is not refreshed when this
            // value changes.
            get { return _isProcessingPassToOtherRsc; }
            set { _isProcessingPassToOtherRsc = value; }
        }

        /// <summary>
        /// Determines wether successfully checked alternative resource
        /// </summary>
        public string SelectedAlternativeRscCode
        {
            // Starts as null; like the property above it raises no change event.
            get { return _selectedAlternativeRscCode; }
            set { _selectedAlternativeRscCode = value; }
        }
            #endregion
        

        /// <summary>
        /// Variable that holds message for last successfull document add.
        /// </summary>
        private string _LastDocumetnAddMessage = string.Empty;


        /// <summary>
        /// Internal flag that starts as true.
        /// </summary>
        internal bool RefreshDownTime = true;
        #region DowntimeEntryProperties

       
        private bool _ExtraVisibility = true;
        private bool _ExtraDownTimeVisibility = true;

        /// <summary>
        /// All four register modes start as NotStarted until loaded data or later calls change
        /// them.
        /// </summary>
        private RegisterMode _SetupRegister = RegisterMode.NotStarted;
        private RegisterMode _RunRegister = RegisterMode.NotStarted;
        private RegisterMode _DownRegister = RegisterMode.NotStarted;
        private RegisterMode _SelectedRegister = RegisterMode.NotStarted;
        /// <summary>
        /// Downtime document fields start at their type defaults (0, null, DateTime.MinValue,
        /// TimeSpan.Zero) until they are assigned.
        /// </summary>
        private int _DownTimeDocEntry;
        private int _DownTimeDocNum;
        private string _downTimeReporter;
        private string _DownTimeTechnicanName;
        private DateTime _downTimeStartDate;
        private TimeSpan _downTimeDuration;
        private string _downTimeStatus;
        private DownTimeTechnicanData _DownTimeTechnican;


        private bool _ForceDownTimeConfirm;
        private bool _ConfirmVisible;
        private double _BookedQuantity;

        #endregion
        #region Central Data
        /// <summary>
        /// Default label text, used until the field is replaced.
        /// </summary>
        private string _AddInfoString = "Additional Information";
        /// <summary>
        /// Set only by the constructors that take a code; the TimeTempRegEntry constructor leaves
        /// it null here.
        /// </summary>
        internal string code;
        private int _MorDocEntry;
        private string _ResourceDescription;
        private double _Quantity;
        private string _OperationDescription;
        private string _ItemDescription;
        private int _MorDocNum;
        private int _EmployeeID;
        private string _StartMode;
        private string _ResourceCode;
        private string _ResourceName;
        private string _OperationCode;
        private string _OperaionName;
        /// <summary>
        /// The selected time category starts as "RunTime".
        /// </summary>
        private string _Selected = "RunTime";
        // Visibility
        private bool _Visible = true;
        private double _RecordedQty;
        private int _ResourceLineNum;
        private string _UOM;

        /// <summary>
        /// Starts as true.
        /// </summary>
        private bool isChangeTempRunOriginalStartTime = true;
 
        private bool _isAnotherPersonWorksInTask = false;
        #endregion
        #region Times
        #region Current Values

        private double _ScrapQty;
        private double _ReworkQty;

        private int _OperationSequence;
        
        /// <summary>
        /// These DateTime fields hold DateTime.MinValue until they are assigned, so a check against
        /// that value tells whether a time was ever loaded.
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
        private bool _IsDowntimeActiveInRsc;
        private bool Adding;
        private bool confirmFlag;
        #endregion
        #region Timers
        /// <summary>
        /// All timers start at TimeSpan.Zero, so sums and progress values read as zero before
        /// loading.
        /// </summary>
        private string _ActualInProgress = "";
        //Planned
        private TimeSpan _RunPlanned = TimeSpan.Zero;
        //Actual
        private TimeSpan _RunBooked = TimeSpan.Zero;
        //Sum
        private TimeSpan _SetupBooked = TimeSpan.Zero;
        /// <summary>
        /// DownTime property for storing UI value (first step for ProgressBar)
        /// </summary>
        private TimeSpan _DownTimeBooked = TimeSpan.Zero;

        // Progress bars
        private TimeSpan _RunActual = TimeSpan.Zero;
        private TimeSpan _SetupPlanned = TimeSpan.Zero;
        private TimeSpan _SetupActual = TimeSpan.Zero;
        private TimeSpan _DownActual = TimeSpan.Zero;
        #endregion
        #endregion

        /// <summary>
        /// Public flag that starts as true.
        /// </summary>
        public bool RemoveEntry = true;
        #endregion
        #region Initialize
        object _lock = new object();
        /// <summary>
        /// Builds an empty entry: no fetch and no load steps run, and Parent and QtyComplateModel
        /// are not assigned by this constructor.
        /// </summary>
        public TimeRegistryEntry()
        {
            Initialize();
            CustomInfo = new CustomInformations.CustomInformations();
        }
        /// <summary>
        /// Loads from an entry already in memory, so this constructor makes no call to fetch the
        /// entry by code.
        /// </summary>
        public TimeRegistryEntry(TimeTempRegEntry tempEntry, EmployeePanelModel parent)
        {
            Parent = parent;
            InitializeFields(tempEntry);
            InitializeTimesFromUdo(tempEntry.Lines);
            LoadData();
            Initialize();
            // Created after the load steps, so the confirm model is built on an entry whose fields
            // are already filled.
            QtyComplateModel = new QtyConfirmModel(this);
            CustomInfo = new CustomInformations.CustomInformations();

        }

        public TimeRegistryEntry(string code)
        {
            this.code = code;
            // Calling .Result blocks the calling thread until the fetch task finishes; a failed
            // task surfaces here as an exception, before any field is filled.
            var tempEntry = BaseModel.AppEngineClient.Commands.GetTimeEntry(code).Result;
            InitializeFields(tempEntry);
            InitializeTimesFromUdo(tempEntry.Lines);
            LoadData();
            Initialize();
            QtyComplateModel = new QtyConfirmModel(this);
            CustomInfo = new CustomInformations.CustomInformations();

        }

        /// <summary>
        /// Same path as the code-only constructor, but it also sets Parent first and runs
        /// UpdateData after Initialize.
        /// </summary>
        public TimeRegistryEntry(string code, EmployeePanelModel parent)
        {
            Parent = parent;
            this.code = code;
            var tempEntry = BaseModel.AppEngineClient.Commands.GetTimeEntry(code).Result;
            InitializeFields(tempEntry);
            InitializeTimesFromUdo(tempEntry.Lines);
            LoadData();
            Initialize();
            UpdateData();
            QtyComplateModel = new QtyConfirmModel(this);
            CustomInfo = new CustomInformations.CustomInformations();
        }

        /// <summary>
        /// Each check builds its own lookup or model on every call; because brushes are only ever
        /// set to Green, a button that turned green stays green on this instance even if its data
        /// later goes away.
        /// </summary>
        public void RefreshBrushes()
        {
            // Downtime tiles return before any lookup, so their brushes stay at their current
            // values.
            if (IsDownTimeTile)
                return;
            // A non-empty default report name for the manufacturing-order document type turns the
            // order report button green.
            if (!string.IsNullOrEmpty( BlobManager.GetDefautlReportForDocType("CT_PF_ManufacOrd")))
            {
                MOReportBrush = Brushes.Green;
            }
            if (!string.IsNullOrEmpty(BlobManager.GetDefautlReportForDocType("CT_PF_OBOMCode")))
            {
                BOMeportBrush = Brushes.Green;
            }
            // Reads both instruction columns for the order whose DocNum equals MorDocNum; the
            // number is inserted directly into the query text.
            object MorData = BaseModel.AppEngineClient.Commands.GetQueryResult<object>($@"SELECT 
                                                                                                ""U_Instructions"" ,""U_TechInstructions""
                                                                                            FROM 
                                                                                                ""@CT_PF_OMOR"" 
                                                                                            WHERE 
                                                                                                ""DocNum"" = {MorDocNum}").Result;

            // Dynamic access resolves First and the column members at runtime, so a wrong column
            // name or an empty result shows up as an exception here, not when compiling.
            dynamic data = MorData;
            // Only the first returned row is checked; a null or empty instruction value leaves the
            // brush as it is.
            if (!string.IsNullOrEmpty(data.First.U_Instructions.Value))
            {
                InstructionBrush = Brushes.Green;
            }
            if (!string.IsNullOrEmpty(data.First.U_TechInstructions.Value))
            {
                TechInstructionBrush = Brushes.Green;
            }

            // The bind button turns green when there is at least one input or at least one output
            // binding.
            var resBind = new OperationBindModel(this);
     
            if (resBind.In.Any() || resBind.Out.Any())
            {
                OperationBindBrush = Brushes.Green;
            }
            // Each PropertiesModel below is built for one ReportType, and a brush turns green when
            // that model has one or more lines.
            var resPropIO = new PropertiesModel(ReportType.InputOutput, this);

            if (resPropIO.Lines.Any())
            {
                IOPropertiesBrush = Brushes.Green;
            }

            var resProp = new PropertiesModel(ReportType.Properties, this);

            if (resProp.Lines.Any())
            {
                ResourcePropBrush = Brushes.Green;
            }
            var toolPropsBrush = new PropertiesModel(ReportType.Tooling, this);

            if (toolPropsBrush.Lines.Any())
            {
                ToolPropBrush = Brushes.Green;
            }
            var operationPropsBrush = new PropertiesModel(ReportType.Operation, this);

            if (operationPropsBrush.Lines.Any())
            {
                OperationPropBrush = Brushes.Green;
            }

            var itemDetailsBrush = new PropertiesModel(ReportType.ItemDetails, this);

            if (itemDetailsBrush.Lines.Any())
            {
                ItemDetailsBrush = Brushes.Green;
            }
            // Attachments use the same rule: the button turns green when one or more attachment
            // lines exist.
            var attachmentBrush = new AttachmentsModel(this);

            if (attachmentBrush.Lines.Any())
            {
                AttachmentBrush = Brushes.Green;
            }
        }
        #endregion
    }
}
