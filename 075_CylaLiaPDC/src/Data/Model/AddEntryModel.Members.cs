using CylaLia.PDC.Data.Model.ResourceManagment;
using System.Collections.ObjectModel;
using System.Data;

namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set.
    public partial class AddEntryModel
    {
        private System.Collections.Generic.List<CylaLia.PDC.Data.Model.ResourceRecord> _AllResourcesValue;

        public System.Collections.Generic.List<CylaLia.PDC.Data.Model.ResourceRecord> AllResources
        {
            get { return _AllResourcesValue; }
            set { _AllResourcesValue = value; OnPropertyChanged("AllResources"); }
        }

        private DataTable _BaseCustomDataTableValue;

        public DataTable BaseCustomDataTable
        {
            get { return _BaseCustomDataTableValue; }
            set { _BaseCustomDataTableValue = value; OnPropertyChanged("BaseCustomDataTable"); }
        }

        private bool _IsResourceModeValue;

        public bool IsResourceMode
        {
            get { return _IsResourceModeValue; }
            set { _IsResourceModeValue = value; OnPropertyChanged("IsResourceMode"); }
        }

        private ObservableCollection<OperationRecord> _OperationsValue;

        public ObservableCollection<OperationRecord> Operations
        {
            get { return _OperationsValue; }
            set { _OperationsValue = value; OnPropertyChanged("Operations"); }
        }

        private CylaLia.PDC.Data.Model.EmployeePanelModel _ParentValue;

        public CylaLia.PDC.Data.Model.EmployeePanelModel Parent
        {
            get { return _ParentValue; }
            set { _ParentValue = value; OnPropertyChanged("Parent"); }
        }

        private CylaLia.PDC.Data.Model.ResourceRecord _ResourceValue;

        public CylaLia.PDC.Data.Model.ResourceRecord Resource
        {
            get { return _ResourceValue; }
            set { _ResourceValue = value; OnPropertyChanged("Resource"); }
        }

        private ObservableCollection<RscHistoryLineData> _ResourceHistoryListValue;

        public ObservableCollection<RscHistoryLineData> ResourceHistoryList
        {
            get { return _ResourceHistoryListValue; }
            set { _ResourceHistoryListValue = value; OnPropertyChanged("ResourceHistoryList"); }
        }

        private ObservableCollection<DocRepresentation> _SalesOrdersValue;

        public ObservableCollection<DocRepresentation> SalesOrders
        {
            get { return _SalesOrdersValue; }
            set { _SalesOrdersValue = value; OnPropertyChanged("SalesOrders"); }
        }

        private EmplInfo _SelectedEmployeeValue;

        public EmplInfo SelectedEmployee
        {
            get { return _SelectedEmployeeValue; }
            set { _SelectedEmployeeValue = value; OnPropertyChanged("SelectedEmployee"); }
        }

        private CylaLia.PDC.Data.Model.DocRepresentation _ManOrderDEValue;

        public CylaLia.PDC.Data.Model.DocRepresentation ManOrderDE
        {
            get { return _ManOrderDEValue; }
            set { _ManOrderDEValue = value; OnPropertyChanged("ManOrderDE"); OnmanDeChanged(); }
        }

        private int _SalesOrderDEValue;

        public int SalesOrderDE
        {
            get { return _SalesOrderDEValue; }
            set { _SalesOrderDEValue = value; OnPropertyChanged("SalesOrderDE"); OnSalesOrderChanged(); }
        }

        private ResourceRecord _SelectedResourceValue;

        public ResourceRecord SelectedResource
        {
            get { return _SelectedResourceValue; }
            set { _SelectedResourceValue = value; OnPropertyChanged("SelectedResource"); }
        }

        private int _SelectedIndexValue;

        public int SelectedIndex
        {
            get { return _SelectedIndexValue; }
            set { _SelectedIndexValue = value; OnPropertyChanged("SelectedIndex"); }
        }

        private DataTable _CustomDataTableValue;

        public DataTable CustomDataTable
        {
            get { return _CustomDataTableValue; }
            set { _CustomDataTableValue = value; OnPropertyChanged("CustomDataTable"); }
        }

        private ObservableCollection<DocRepresentation> _ManOrdersValue;

        public ObservableCollection<DocRepresentation> ManOrders
        {
            get { return _ManOrdersValue; }
            set { _ManOrdersValue = value; OnPropertyChanged("ManOrders"); }
        }

        private RscHistoryLineData _SelectedRowValue;

        public RscHistoryLineData SelectedRow
        {
            get { return _SelectedRowValue; }
            set { _SelectedRowValue = value; OnPropertyChanged("SelectedRow"); }
        }

        private OperationRecord _SelectedOperationValue;

        public OperationRecord SelectedOperation
        {
            get { return _SelectedOperationValue; }
            set { _SelectedOperationValue = value; OnPropertyChanged("SelectedOperation"); }
        }
    }
}
