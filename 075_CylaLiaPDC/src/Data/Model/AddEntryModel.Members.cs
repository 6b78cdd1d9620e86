using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.Core.DI;
using CylaLia.LogEmitter;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.ColumnManager;
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.PDC.Data.Model.ResourceManagment;
using CylaLia.PDC.UI.Controls.SerchBox;
using CylaLia.PDC.UI.Forms;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using MahApps.Metro.Controls;
using NLog;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using System.Windows;
using System;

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
