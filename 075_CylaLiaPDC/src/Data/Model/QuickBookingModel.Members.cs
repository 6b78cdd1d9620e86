using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;

namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set.
    partial class QuickBookingModel
    {
        private bool _AddingDocumentValue;

        public bool AddingDocument
        {
            get { return _AddingDocumentValue; }
            set { _AddingDocumentValue = value; OnPropertyChanged("AddingDocument"); }
        }

        private bool _IsExpendRowsValue;

        public bool IsExpendRows
        {
            get { return _IsExpendRowsValue; }
            set { _IsExpendRowsValue = value; OnPropertyChanged("IsExpendRows"); }
        }

        private bool _isFifty;

        public bool IsFifty
        {
            get { return _isFifty; }
            set { _isFifty = value; OnPropertyChanged("IsFifty"); }
        }

        private bool _isFive;

        public bool IsFive
        {
            get { return _isFive; }
            set { _isFive = value; OnPropertyChanged("IsFive"); }
        }

        private bool _isHundred;

        public bool IsHundred
        {
            get { return _isHundred; }
            set { _isHundred = value; OnPropertyChanged("IsHundred"); }
        }

        private bool _IsOnlyTimesHigherThanZeroValue;

        public bool IsOnlyTimesHigherThanZero
        {
            get { return _IsOnlyTimesHigherThanZeroValue; }
            set { _IsOnlyTimesHigherThanZeroValue = value; OnPropertyChanged("IsOnlyTimesHigherThanZero"); }
        }

        private bool _IsQueueValue;

        public bool IsQueue
        {
            get { return _IsQueueValue; }
            set { _IsQueueValue = value; OnPropertyChanged("IsQueue"); }
        }

        private bool _IsResourceModeValue;

        public bool IsResourceMode
        {
            get { return _IsResourceModeValue; }
            set { _IsResourceModeValue = value; OnPropertyChanged("IsResourceMode"); }
        }

        private bool _IsRunValue;

        public bool IsRun
        {
            get { return _IsRunValue; }
            set { _IsRunValue = value; OnPropertyChanged("IsRun"); }
        }

        private bool _IsSetupValue;

        public bool IsSetup
        {
            get { return _IsSetupValue; }
            set { _IsSetupValue = value; OnPropertyChanged("IsSetup"); }
        }

        private bool _IsStockValue;

        public bool IsStock
        {
            get { return _IsStockValue; }
            set { _IsStockValue = value; OnPropertyChanged("IsStock"); }
        }

        private bool _isTen;

        public bool IsTen
        {
            get { return _isTen; }
            set { _isTen = value; OnPropertyChanged("IsTen"); }
        }

        private bool _isTwenty;

        public bool IsTwenty
        {
            get { return _isTwenty; }
            set { _isTwenty = value; OnPropertyChanged("IsTwenty"); }
        }

        private bool _isTwoHundred;

        public bool IsTwoHundred
        {
            get { return _isTwoHundred; }
            set { _isTwoHundred = value; OnPropertyChanged("IsTwoHundred"); }
        }

        private ObservableCollection<QuickBookingEntry> _LinesValue;

        public ObservableCollection<QuickBookingEntry> Lines
        {
            get { return _LinesValue; }
            set { _LinesValue = value; OnPropertyChanged("Lines"); }
        }

        private DateTime _MorReqDateFromValue;

        public DateTime MorReqDateFrom
        {
            get { return _MorReqDateFromValue; }
            set { _MorReqDateFromValue = value; OnPropertyChanged("MorReqDateFrom"); }
        }

        private DateTime _MorReqDateToValue;

        public DateTime MorReqDateTo
        {
            get { return _MorReqDateToValue; }
            set { _MorReqDateToValue = value; OnPropertyChanged("MorReqDateTo"); }
        }

        private ObservableCollection<OperationRecord> _OperationsValue;

        public ObservableCollection<OperationRecord> Operations
        {
            get { return _OperationsValue; }
            set { _OperationsValue = value; OnPropertyChanged("Operations"); }
        }

        private List<ResourceRecord> _ResourcesValue;

        public List<ResourceRecord> Resources
        {
            get { return _ResourcesValue; }
            set { _ResourcesValue = value; OnPropertyChanged("Resources"); }
        }

        private DateTime _TaskStartDateFromValue;

        public DateTime TaskStartDateFrom
        {
            get { return _TaskStartDateFromValue; }
            set { _TaskStartDateFromValue = value; OnPropertyChanged("TaskStartDateFrom"); }
        }

        private DateTime _TaskStartDateToValue;

        public DateTime TaskStartDateTo
        {
            get { return _TaskStartDateToValue; }
            set { _TaskStartDateToValue = value; OnPropertyChanged("TaskStartDateTo"); }
        }

        private ModelStatus _ModelStatusValue = ModelStatus.NotInitialized;

        /// <summary>
        /// NotInitialized until the screen's lists and filters are set; Created while the filters
        /// are reset together (ExecRestoreToDefaultFiltersValues), so their handlers load nothing.
        /// </summary>
        public ModelStatus ModelStatus
        {
            get { return _ModelStatusValue; }
            set { _ModelStatusValue = value; OnPropertyChanged("ModelStatus"); }
        }

        private string _SelectedSingleResourceValue;

        /// <summary>
        /// In resource mode, the code of the one resource whose tasks are listed.
        /// </summary>
        public string SelectedSingleResource
        {
            get { return _SelectedSingleResourceValue; }
            set { _SelectedSingleResourceValue = value; OnPropertyChanged("SelectedSingleResource"); }
        }

        private int _CurrentPageValue;

        public int CurrentPage
        {
            get { return _CurrentPageValue; }
            set { _CurrentPageValue = value; OnPropertyChanged("CurrentPage"); }
        }

        private int _PagesValue;

        public int Pages
        {
            get { return _PagesValue; }
            set { _PagesValue = value; OnPropertyChanged("Pages"); }
        }

        private int _AllRecordsValue;

        public int AllRecords
        {
            get { return _AllRecordsValue; }
            set { _AllRecordsValue = value; OnPropertyChanged("AllRecords"); }
        }

        private int _RowsInPageValue;

        public int RowsInPage
        {
            get { return _RowsInPageValue; }
            set { _RowsInPageValue = value; OnPropertyChanged("RowsInPage"); }
        }

        private int _ResultsNumberValue;

        public int ResultsNumber
        {
            get { return _ResultsNumberValue; }
            set { _ResultsNumberValue = value; OnPropertyChanged("ResultsNumber"); }
        }

        private ResourceRecord _SelectedResourceValue;

        public ResourceRecord SelectedResource
        {
            get { return _SelectedResourceValue; }
            set { _SelectedResourceValue = value; OnPropertyChanged("SelectedResource"); }
        }

        private MorNumber _SelectedMorNumberFromValue;

        public MorNumber SelectedMorNumberFrom
        {
            get { return _SelectedMorNumberFromValue; }
            set { _SelectedMorNumberFromValue = value; OnPropertyChanged("SelectedMorNumberFrom"); }
        }

        private MorNumber _SelectedMorNumberToValue;

        public MorNumber SelectedMorNumberTo
        {
            get { return _SelectedMorNumberToValue; }
            set { _SelectedMorNumberToValue = value; OnPropertyChanged("SelectedMorNumberTo"); }
        }

        private List<MorNumber> _MorNumbersValue;

        public List<MorNumber> MorNumbers
        {
            get { return _MorNumbersValue; }
            set { _MorNumbersValue = value; OnPropertyChanged("MorNumbers"); }
        }

        private StatusElem _SelectedStatusValue;

        public StatusElem SelectedStatus
        {
            get { return _SelectedStatusValue; }
            set { _SelectedStatusValue = value; OnPropertyChanged("SelectedStatus"); }
        }

        private string _LastDocumetnAddMessageValue;

        public string LastDocumetnAddMessage
        {
            get { return _LastDocumetnAddMessageValue; }
            set { _LastDocumetnAddMessageValue = value; OnPropertyChanged("LastDocumetnAddMessage"); }
        }

        private List<QuickBookingEntry> _SavedLinesValue;

        public List<QuickBookingEntry> SavedLines
        {
            get { return _SavedLinesValue; }
            set { _SavedLinesValue = value; OnPropertyChanged("SavedLines"); }
        }

        private string _FilterBatchValue;

        public string FilterBatch
        {
            get { return _FilterBatchValue; }
            set { _FilterBatchValue = value; OnPropertyChanged("FilterBatch"); }
        }

        private OperationRecord _SelectedOperationValue;

        public OperationRecord SelectedOperation
        {
            get { return _SelectedOperationValue; }
            set { _SelectedOperationValue = value; OnPropertyChanged("SelectedOperation"); }
        }

        private readonly object _lock = new object();

        private List<StatusElem> _MorStatusList = new List<StatusElem>();
    }
}
