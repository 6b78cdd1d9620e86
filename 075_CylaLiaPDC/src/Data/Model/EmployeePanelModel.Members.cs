using System.Collections.ObjectModel;

namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set.
    public partial class EmployeePanelModel
    {
        public bool AddMorVisible { get; set; }

        public bool AddingDocument { get; set; }

        public bool CanOpenMngmntBoard { get; set; }

        public int EmplID { get; set; }

        public bool IsDisableBindingOperations { get; set; }

        public bool IsDownTimeSupervisor { get; set; }

        public bool IsEnableConfirmEveryWeight { get; set; }

        public bool IsEnabledMultipleWarehouse { get; set; }

        public bool IsTechnican { get; set; }

        public bool Visible { get; set; }

        public bool attachmentsFromBOM { get; set; }

        public bool attachmentsFromItemDetails { get; set; }

        public bool attachmentsFromMor { get; set; }

        public bool isForceEnabledForWeightDocument { get; set; }

        public bool isForceTareBetweenEachWeighing { get; set; }

        public bool isPrecissionWeightForItemDetails { get; set; }

        public bool isShowNotFinishedWeightDocumentAfterLogin { get; set; }

        public bool isSynchronizedDateTimeFromDBServer { get; set; }

        /// <summary>@CT_PF_CONFIG.U_PDCAL: the seconds without a touch after which the employee is logged out (set once per log-in).</summary>
        public static int SecondsToLogOut { get; set; }

        private bool _openIssueAfterReceiptValue;

        public bool openIssueAfterReceipt
        {
            get { return _openIssueAfterReceiptValue; }
            set { _openIssueAfterReceiptValue = value; OnPropertyChanged("openIssueAfterReceipt"); }
        }

        private bool _openReceiptAfterIssueValue;

        public bool openReceiptAfterIssue
        {
            get { return _openReceiptAfterIssueValue; }
            set { _openReceiptAfterIssueValue = value; OnPropertyChanged("openReceiptAfterIssue"); }
        }

        private bool _blockOpenNextPickAndPackWindowValue;

        public bool blockOpenNextPickAndPackWindow
        {
            get { return _blockOpenNextPickAndPackWindowValue; }
            set { _blockOpenNextPickAndPackWindowValue = value; OnPropertyChanged("blockOpenNextPickAndPackWindow"); }
        }

        private string _LastDocumetnAddMessageValue;

        public string LastDocumetnAddMessage
        {
            get { return _LastDocumetnAddMessageValue; }
            set { _LastDocumetnAddMessageValue = value; OnPropertyChanged("LastDocumetnAddMessage"); }
        }

        private TimeRegistryEntry _SelecterTimeEntryValue;

        public TimeRegistryEntry SelecterTimeEntry
        {
            get { return _SelecterTimeEntryValue; }
            set { _SelecterTimeEntryValue = value; OnPropertyChanged("SelecterTimeEntry"); }
        }

        private bool _DisableWarningResourceOccupiedValue;

        public bool DisableWarningResourceOccupied
        {
            get { return _DisableWarningResourceOccupiedValue; }
            set { _DisableWarningResourceOccupiedValue = value; OnPropertyChanged("DisableWarningResourceOccupied"); }
        }

        private bool _DownVisibleValue;

        public bool DownVisible
        {
            get { return _DownVisibleValue; }
            set { _DownVisibleValue = value; OnPropertyChanged("DownVisible"); }
        }

        private bool _AddMorVisibleWithUserValue;

        public bool AddMorVisibleWithUser
        {
            get { return _AddMorVisibleWithUserValue; }
            set { _AddMorVisibleWithUserValue = value; OnPropertyChanged("AddMorVisibleWithUser"); }
        }

        private bool _CreateNewTileAfterDownValue;

        public bool CreateNewTileAfterDown
        {
            get { return _CreateNewTileAfterDownValue; }
            set { _CreateNewTileAfterDownValue = value; OnPropertyChanged("CreateNewTileAfterDown"); }
        }

        private ObservableCollection<TimeRegistryEntry> _TimeEntriesValue;

        public ObservableCollection<TimeRegistryEntry> TimeEntries
        {
            get { return _TimeEntriesValue; }
            set { _TimeEntriesValue = value; OnPropertyChanged("TimeEntries"); }
        }

        internal static CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PDCSettings.PDCSettings _UserSettings;

        private BaseModel _ParentValue;

        public BaseModel Parent
        {
            get { return _ParentValue; }
            set { _ParentValue = value; OnPropertyChanged("Parent"); }
        }

        private string _AfterLoginMessageValue;

        public string AfterLoginMessage
        {
            get { return _AfterLoginMessageValue; }
            set { _AfterLoginMessageValue = value; OnPropertyChanged("AfterLoginMessage"); }
        }
    }
}
