using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    // The add-entry wizard's lists (resource groups and resources, orders, operations and their
    // resources) and the checks ExecOK runs. Each list
    // is read through the PDC plug-in's query that bears its name.
    public partial class AddEntryModel
    {
        private List<Tuple<string, string>> _ResourceGroupsValue;

        /// <summary>
        /// (group code, group name) of each resource group; the blank first entry stands for all groups.
        /// </summary>
        public List<Tuple<string, string>> ResourceGroups
        {
            get { return _ResourceGroupsValue; }
            set { _ResourceGroupsValue = value; OnPropertyChanged("ResourceGroups"); }
        }

        private Tuple<string, string> _SectedRscGrpValue;

        /// <summary>
        /// The chosen resource group; choosing one filters FilteredResources again.
        /// </summary>
        public Tuple<string, string> SectedRscGrp
        {
            get { return _SectedRscGrpValue; }
            set
            {
                _SectedRscGrpValue = value;
                OnPropertyChanged("SectedRscGrp");
                FilteredResources?.Refresh();
            }
        }

        private ICollectionView _FilteredResourcesValue;

        /// <summary>
        /// The view of AllResources that FilterResourcePred filters by SectedRscGrp.
        /// </summary>
        public ICollectionView FilteredResources
        {
            get { return _FilteredResourcesValue; }
            set { _FilteredResourcesValue = value; OnPropertyChanged("FilteredResources"); }
        }

        private int _SelectedPanelValue;

        /// <summary>
        /// 0: the resource's task list (SelectedRow or the custom MOR view's row); 1: the order,
        /// operation and resource chosen one by one (ManOrderDE, OperationRecord, Resource).
        /// </summary>
        public int SelectedPanel
        {
            get { return _SelectedPanelValue; }
            set { _SelectedPanelValue = value; OnPropertyChanged("SelectedPanel"); }
        }

        private OperationRecord _OperationRecordValue;

        /// <summary>
        /// The chosen operation of ManOrderDE; choosing one loads its resources.
        /// </summary>
        public OperationRecord OperationRecord
        {
            get { return _OperationRecordValue; }
            set
            {
                _OperationRecordValue = value;
                OnPropertyChanged("OperationRecord");
                OnmanOperationChanged();
            }
        }

        private string _SelectedSingleResourceValue;

        /// <summary>
        /// In resource mode, the code of the one resource the terminal works for.
        /// </summary>
        public string SelectedSingleResource
        {
            get { return _SelectedSingleResourceValue; }
            set { _SelectedSingleResourceValue = value; OnPropertyChanged("SelectedSingleResource"); }
        }

        /// <summary>
        /// True once a custom query's table (LoadCustomDataTable) is shown in place of the
        /// resource's task list; ExecOK then reads the chosen row of that table.
        /// </summary>
        public bool CustomMORView
        {
            get { return BaseCustomDataTable != null; }
        }

        /// <summary>
        /// All released or started manufacturing orders (in resource mode those of
        /// SelectedSingleResource), each with its item and quantity, as GetMorBySalesOrder lists them.
        /// </summary>
        private void GetAllMors()
        {
            if (ManOrders == null)
                ManOrders = new ObservableCollection<DocRepresentation>();
            ManOrders.Clear();
            string query = IsResourceMode
                ? QueryBase.GetQuery(Query.GetMORsByResource, BaseModel.Configuration.IsHana).Replace("@RscCode", "'" + (SelectedSingleResource ?? "").Replace("'", "''") + "'")
                : QueryBase.GetQuery(Query.GetAllMors, BaseModel.Configuration.IsHana);
            var results = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
            foreach (var item in results)
                ManOrders.Add(new DocRepresentation { DocEntry = int.Parse(item.DocEntry.Value), DocNum = int.Parse(item.DocNum.Value), ItemCode = item.U_ItemCode.Value, ItemName = item.U_Description.Value, Quantity = BaseModel.GetDouble(item.U_Quantity.Value, 0d) });
        }

        /// <summary>
        /// The operations of ManOrderDE (routing operation, code, sequence, name and remarks).
        /// </summary>
        private void GetOperations()
        {
            var query = QueryBase.GetQuery(Query.GetOperations, BaseModel.Configuration.IsHana).Replace("@DocEntry", ManOrderDE.DocEntry.ToString());
            var results = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
            var operations = new ObservableCollection<OperationRecord>();
            foreach (var item in results)
                operations.Add(new OperationRecord(item));
            Operations = operations;
        }

        /// <summary>
        /// The resource lines of ManOrderDE under the chosen operation (code, name, line number,
        /// remarks and downtime status).
        /// </summary>
        private void GetResources()
        {
            var query = QueryBase.GetQuery(Query.GetResources, BaseModel.Configuration.IsHana)
                .Replace("@DocEntry", ManOrderDE.DocEntry.ToString())
                .Replace("@RtgOprCode", OperationRecord.RtgOprCode.ToString());
            var results = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
            var resources = new ObservableCollection<ResourceRecord>();
            foreach (var item in results)
                resources.Add(new ResourceRecord(item));
            Resources = resources;
            OnPropertyChanged("Resources");
        }

        /// <summary>
        /// The operation sequence of the order's resource line.
        /// </summary>
        private int GetSequence(int morEntry, int rscLineNum)
        {
            var query = QueryBase.GetQuery(Query.GetSequence, BaseModel.Configuration.IsHana)
                .Replace("@DocEntry", morEntry.ToString())
                .Replace("@LineNum", rscLineNum.ToString());
            dynamic result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
            return int.Parse(result.First.U_OprSequence.Value.ToString());
        }

        /// <summary>
        /// The open tasks on the resource, one (employee, order) pair each; an empty list means the
        /// resource is free.
        /// </summary>
        private List<Tuple<string, string>> ChecResourceAvalibility(string rscCode)
        {
            var list = new List<Tuple<string, string>>();
            if (string.IsNullOrEmpty(rscCode))
                return list;
            var query = QueryBase.GetQuery(Query.ResourceAvalibility, BaseModel.Configuration.IsHana)
                .Replace("@RscCode", "'" + rscCode.Replace("'", "''") + "'");
            var results = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
            foreach (var item in results)
                list.Add(new Tuple<string, string>(item.EmployeeName.Value?.ToString(), item.DocNum.Value?.ToString()));
            return list;
        }
    }
}
