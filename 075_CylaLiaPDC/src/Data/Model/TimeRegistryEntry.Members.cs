using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.AppEngine;
using CylaLia.PDC.Data.Model.PickAndPack;
using System.Collections.ObjectModel;
using System;

namespace CylaLia.PDC.Data.Model
{
    // The tile's commands, times, quantities and the order, operation and resource it books, as its callers read and set them.
    public partial class TimeRegistryEntry
    {
        private string _ActualInProgressValue;

        public string ActualInProgress
        {
            get { return _ActualInProgressValue; }
            set { _ActualInProgressValue = value; OnPropertyChanged("ActualInProgress"); }
        }

        private BaseCommand _AddNewReasonLineValue;

        public BaseCommand AddNewReasonLine
        {
            get { return _AddNewReasonLineValue; }
            set { _AddNewReasonLineValue = value; OnPropertyChanged("AddNewReasonLine"); }
        }

        private bool _AddingDocumentValue;

        public bool AddingDocument
        {
            get { return _AddingDocumentValue; }
            set { _AddingDocumentValue = value; OnPropertyChanged("AddingDocument"); }
        }

        private BaseCommand _CloseDownTimeValue;

        public BaseCommand CloseDownTime
        {
            get { return _CloseDownTimeValue; }
            set { _CloseDownTimeValue = value; OnPropertyChanged("CloseDownTime"); }
        }

        /// <summary>The AppEngine client's commands (BaseModel.AppEngineClient).</summary>
        public AppEngineCommands Commands => BaseModel.AppEngineClient.Commands;

        private bool _ConfirmVisibleValue;

        public bool ConfirmVisible
        {
            get { return _ConfirmVisibleValue; }
            set { _ConfirmVisibleValue = value; OnPropertyChanged("ConfirmVisible"); }
        }

        private System.TimeSpan _DownTimeBookedValue;

        public System.TimeSpan DownTimeBooked
        {
            get { return _DownTimeBookedValue; }
            set { _DownTimeBookedValue = value; OnPropertyChanged("DownTimeBooked"); }
        }

        private int _EmployeeIDValue;

        public int EmployeeID
        {
            get { return _EmployeeIDValue; }
            set { _EmployeeIDValue = value; OnPropertyChanged("EmployeeID"); }
        }

        private bool _IsAnyQCTestValue;

        public bool IsAnyQCTest
        {
            get { return _IsAnyQCTestValue; }
            set { _IsAnyQCTestValue = value; OnPropertyChanged("IsAnyQCTest"); }
        }

        private bool _IsClosedValue;

        public bool IsClosed
        {
            get { return _IsClosedValue; }
            set { _IsClosedValue = value; OnPropertyChanged("IsClosed"); }
        }

        private bool _IsDownTimeTileValue;

        public bool IsDownTimeTile
        {
            get { return _IsDownTimeTileValue; }
            set { _IsDownTimeTileValue = value; OnPropertyChanged("IsDownTimeTile"); }
        }

        private double _IssueProgressValue;

        public double IssueProgress
        {
            get { return _IssueProgressValue; }
            set { _IssueProgressValue = value; OnPropertyChanged("IssueProgress"); }
        }

        private string _ItemCodeValue;

        public string ItemCode
        {
            get { return _ItemCodeValue; }
            set { _ItemCodeValue = value; OnPropertyChanged("ItemCode"); }
        }

        private string _ItemDescriptionValue;

        public string ItemDescription
        {
            get { return _ItemDescriptionValue; }
            set { _ItemDescriptionValue = value; OnPropertyChanged("ItemDescription"); }
        }

        private ObservableCollection<TimeRegLine> _LinesValue;

        public ObservableCollection<TimeRegLine> Lines
        {
            get { return _LinesValue; }
            set { _LinesValue = value; OnPropertyChanged("Lines"); }
        }

        private int _MorDocEntryValue;

        public int MorDocEntry
        {
            get { return _MorDocEntryValue; }
            set { _MorDocEntryValue = value; OnPropertyChanged("MorDocEntry"); }
        }

        private int _MorDocNumValue;

        public int MorDocNum
        {
            get { return _MorDocNumValue; }
            set { _MorDocNumValue = value; OnPropertyChanged("MorDocNum"); }
        }

        private BaseCommand _OpenValue;

        public BaseCommand Open
        {
            get { return _OpenValue; }
            set { _OpenValue = value; OnPropertyChanged("Open"); }
        }

        private string _OperationCodeValue;

        public string OperationCode
        {
            get { return _OperationCodeValue; }
            set { _OperationCodeValue = value; OnPropertyChanged("OperationCode"); }
        }

        private string _OperationDescriptionValue;

        public string OperationDescription
        {
            get { return _OperationDescriptionValue; }
            set { _OperationDescriptionValue = value; OnPropertyChanged("OperationDescription"); }
        }

        private string _OperationNameValue;

        public string OperationName
        {
            get { return _OperationNameValue; }
            set { _OperationNameValue = value; OnPropertyChanged("OperationName"); }
        }

        private int _OperationSequenceValue;

        public int OperationSequence
        {
            get { return _OperationSequenceValue; }
            set { _OperationSequenceValue = value; OnPropertyChanged("OperationSequence"); }
        }

        private CylaLia.PDC.Data.Model.EmployeePanelModel _ParentValue;

        public CylaLia.PDC.Data.Model.EmployeePanelModel Parent
        {
            get { return _ParentValue; }
            set { _ParentValue = value; OnPropertyChanged("Parent"); }
        }

        private double _PlannedQtyValue;

        public double PlannedQty
        {
            get { return _PlannedQtyValue; }
            set { _PlannedQtyValue = value; OnPropertyChanged("PlannedQty"); }
        }

        private System.DateTime _PlannedRunTimeValue;

        public System.DateTime PlannedRunTime
        {
            get { return _PlannedRunTimeValue; }
            set { _PlannedRunTimeValue = value; OnPropertyChanged("PlannedRunTime"); }
        }

        private System.DateTime _PlannedSetupTimeValue;

        public System.DateTime PlannedSetupTime
        {
            get { return _PlannedSetupTimeValue; }
            set { _PlannedSetupTimeValue = value; OnPropertyChanged("PlannedSetupTime"); }
        }

        private QtyConfirmModel _QtyComplateModelValue;

        public QtyConfirmModel QtyComplateModel
        {
            get { return _QtyComplateModelValue; }
            set { _QtyComplateModelValue = value; OnPropertyChanged("QtyComplateModel"); }
        }

        private TimeRegisterData _QuantitiesValue;

        public TimeRegisterData Quantities
        {
            get { return _QuantitiesValue; }
            set { _QuantitiesValue = value; OnPropertyChanged("Quantities"); }
        }

        private double _QuantityValue;

        public double Quantity
        {
            get { return _QuantityValue; }
            set { _QuantityValue = value; OnPropertyChanged("Quantity"); }
        }

        private string _ResourceCodeValue;

        public string ResourceCode
        {
            get { return _ResourceCodeValue; }
            set { _ResourceCodeValue = value; OnPropertyChanged("ResourceCode"); }
        }

        private int _ResourceLineNumValue;

        public int ResourceLineNum
        {
            get { return _ResourceLineNumValue; }
            set { _ResourceLineNumValue = value; OnPropertyChanged("ResourceLineNum"); }
        }

        private string _ResourceNameValue;

        public string ResourceName
        {
            get { return _ResourceNameValue; }
            set { _ResourceNameValue = value; OnPropertyChanged("ResourceName"); }
        }

        private System.TimeSpan _RunActualValue;

        public System.TimeSpan RunActual
        {
            get { return _RunActualValue; }
            set { _RunActualValue = value; OnPropertyChanged("RunActual"); }
        }

        private System.TimeSpan _RunBookedValue;

        public System.TimeSpan RunBooked
        {
            get { return _RunBookedValue; }
            set { _RunBookedValue = value; OnPropertyChanged("RunBooked"); }
        }

        private System.TimeSpan _RunPlannedValue;

        public System.TimeSpan RunPlanned
        {
            get { return _RunPlannedValue; }
            set { _RunPlannedValue = value; OnPropertyChanged("RunPlanned"); }
        }

        private string _SelectedValue;

        public string Selected
        {
            get { return _SelectedValue; }
            set { _SelectedValue = value; OnPropertyChanged("Selected"); }
        }

        private System.TimeSpan _SetupActualValue;

        public System.TimeSpan SetupActual
        {
            get { return _SetupActualValue; }
            set { _SetupActualValue = value; OnPropertyChanged("SetupActual"); }
        }

        private System.TimeSpan _SetupBookedValue;

        public System.TimeSpan SetupBooked
        {
            get { return _SetupBookedValue; }
            set { _SetupBookedValue = value; OnPropertyChanged("SetupBooked"); }
        }

        private System.TimeSpan _SetupPlannedValue;

        public System.TimeSpan SetupPlanned
        {
            get { return _SetupPlannedValue; }
            set { _SetupPlannedValue = value; OnPropertyChanged("SetupPlanned"); }
        }

        private string _UOMValue;

        public string UOM
        {
            get { return _UOMValue; }
            set { _UOMValue = value; OnPropertyChanged("UOM"); }
        }

        private BaseCommand _UpdateDownTimeDocValue;

        public BaseCommand UpdateDownTimeDoc
        {
            get { return _UpdateDownTimeDocValue; }
            set { _UpdateDownTimeDocValue = value; OnPropertyChanged("UpdateDownTimeDoc"); }
        }

        private bool _isAnotherPersonWorksInTaskValue;

        public bool isAnotherPersonWorksInTask
        {
            get { return _isAnotherPersonWorksInTaskValue; }
            set { _isAnotherPersonWorksInTaskValue = value; OnPropertyChanged("isAnotherPersonWorksInTask"); }
        }

        private IssuePickManager _issuePickManagerValue;

        public IssuePickManager issuePickManager
        {
            get { return _issuePickManagerValue; }
            set { _issuePickManagerValue = value; OnPropertyChanged("issuePickManager"); }
        }

        private RegisterMode _SetupRegisterValue;

        public RegisterMode SetupRegister
        {
            get { return _SetupRegisterValue; }
            set { _SetupRegisterValue = value; OnPropertyChanged("SetupRegister"); }
        }

        private RegisterMode _RunRegisterValue;

        public RegisterMode RunRegister
        {
            get { return _RunRegisterValue; }
            set { _RunRegisterValue = value; OnPropertyChanged("RunRegister"); }
        }

        private RegisterMode _DownRegisterValue;

        public RegisterMode DownRegister
        {
            get { return _DownRegisterValue; }
            set { _DownRegisterValue = value; OnPropertyChanged("DownRegister"); }
        }

        private int _DownTimeDocEntryValue;

        public int DownTimeDocEntry
        {
            get { return _DownTimeDocEntryValue; }
            set { _DownTimeDocEntryValue = value; OnPropertyChanged("DownTimeDocEntry"); }
        }

        private string _LastDocumetnAddMessageValue;

        public string LastDocumetnAddMessage
        {
            get { return _LastDocumetnAddMessageValue; }
            set { _LastDocumetnAddMessageValue = value; OnPropertyChanged("LastDocumetnAddMessage"); }
        }

        private DateTime _RunOriginalStartTimeValue;

        public DateTime RunOriginalStartTime
        {
            get { return _RunOriginalStartTimeValue; }
            set { _RunOriginalStartTimeValue = value; OnPropertyChanged("RunOriginalStartTime"); }
        }

        private DateTime _SetupOriginalStartTimeValue;

        public DateTime SetupOriginalStartTime
        {
            get { return _SetupOriginalStartTimeValue; }
            set { _SetupOriginalStartTimeValue = value; OnPropertyChanged("SetupOriginalStartTime"); }
        }

        private string _LabourCodeValue;

        public string LabourCode
        {
            get { return _LabourCodeValue; }
            set { _LabourCodeValue = value; OnPropertyChanged("LabourCode"); }
        }

        private string _ResourceDescriptionValue;

        public string ResourceDescription
        {
            get { return _ResourceDescriptionValue; }
            set { _ResourceDescriptionValue = value; OnPropertyChanged("ResourceDescription"); }
        }

        private TimeSpan _DownActualValue;

        public TimeSpan DownActual
        {
            get { return _DownActualValue; }
            set { _DownActualValue = value; OnPropertyChanged("DownActual"); }
        }
    }
}
