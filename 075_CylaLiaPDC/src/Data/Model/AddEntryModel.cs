/*
 * Loads the selected resource's custom query and history lines for the add-entry screen through
 * the app engine client, blocking on each call's result. LoadCustomDataTable fills
 * BaseCustomDataTable as an unchanged master and builds a matching list of column descriptors kept
 * in BaseModel.CManager. RefreshCustomDataTableView then derives CustomDataTable from that master
 * by hiding and reordering columns. Descriptor PropertyChanged events, wired by InitializeHandlers
 * or when the list is replaced, rerun that refresh, so a column setting change rebuilds the view
 * without querying again.
 */
using NLog;
using CylaLia.PDC.Data.Model.ColumnManager;
using CylaLia.PDC.Data.Model.ResourceManagment;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        private void LoadCustomDataTable(string Query)
        {
            if (SelectedResource == null || string.IsNullOrEmpty(SelectedResource.RscCode))
                return;
            // Parameters are substituted as text: single quotes in the resource code are doubled
            // and the code is wrapped as a Unicode literal, so A'B becomes N'A''B'.
            var query = Query.Replace("@RscCode", "N'" + SelectedResource.RscCode.Replace("'", "''") + "'").Replace("@EmpID", BaseModel.EmployeeID.ToString());

            // Column names and types come from a separate metadata call on the same query text,
            // and their order fixes both tables' columns and each descriptor's one-based position.
            var metadata = BaseModel.AppEngineClient.Commands.GetColumnsType(new CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.QueryModel() { Query = query }).Result;
            var data = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;

            DataTable table = new DataTable();
            BaseCustomDataTable = new DataTable();
            var l = new System.Collections.Generic.List<ColumnDescriptor>();
            for (int i = 0; i < metadata.Count; i++)
            {
                var cl = metadata[i];
                table.Columns.Add(cl.Name, cl.Type);
                BaseCustomDataTable.Columns.Add(cl.Name, cl.Type);
                l.Add(new ColumnDescriptor(cl.Name, cl.Type, cl.Name, i + 1));
            }
            foreach (dynamic item in data)
            {
                object[] values = new object[metadata.Count];
                int j = 0;
                // Values are matched to columns by position, so the j-th member of a row fills
                // metadata column j.
                foreach (dynamic value in item)
                {
                    // Date columns arrive as yyyyMMdd text parsed with the invariant culture, and
                    // a null or empty value stays null in the row.
                    if (metadata[j].Type == typeof(System.DateTime))
                    {
                        if (value.Value != null)
                        {
                            if (!string.IsNullOrEmpty(value.Value.ToString()))
                            {
                                values[j] = System.DateTime.ParseExact(value.Value.ToString(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    else
                    {
                        values[j] = value.Value;
                    }
                    j++;
                }
                table.Rows.Add(values);
                // The same values feed both tables; this second one is the master that
                // RefreshCustomDataTableView copies from.
                BaseCustomDataTable.Rows.Add(values);
            }
            CustomDataTable = table;
            // The descriptors are replaced only when the column count or names change. This keeps the
            // user's visibility and order across resources whose queries return the same columns.
            if (BaseModel.CManager.AddEntryModelResourceList.Count != l.Count
                || l.Any(d => !BaseModel.CManager.AddEntryModelResourceList.Any(o => o.HeaderText == d.HeaderText)))
            {
                BaseModel.CManager.AddEntryModelResourceList = l;
                foreach (var item in BaseModel.CManager.AddEntryModelResourceList)
                {
                    item.PropertyChanged += ItemDescription_PropertyChanged;
                }
            }
            // Replaces the unfiltered table assigned above with the filtered and ordered view.
            RefreshCustomDataTableView();
        }

        private void InitializeHandlers()
        {
            // Guards against a manager or descriptor list that has not been created yet.
            if (BaseModel.CManager != null && BaseModel.CManager.AddEntryModelResourceList != null)
            {
                foreach (var item in BaseModel.CManager.AddEntryModelResourceList)
                {
                    item.PropertyChanged += ItemDescription_PropertyChanged;
                }
            }
        }

        private void ItemDescription_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshCustomDataTableView();
        }

        private void RefreshCustomDataTableView()
        {
            // Without a loaded master there is nothing to filter, and CustomDataTable is left
            // unchanged.
            if (BaseCustomDataTable != null)
            {
                CustomDataTable = BaseCustomDataTable.Copy();
                var columnsToRemove = new System.Collections.Generic.List<DataColumn>();
                // Only hidden descriptors whose header names a master column are collected, and
                // other names are skipped.
                foreach (var item in BaseModel.CManager.AddEntryModelResourceList.Where(p => p.Visibility == false).ToList())
                {
                    if (BaseCustomDataTable.Columns.Contains(item.HeaderText))
                        columnsToRemove.Add(BaseCustomDataTable.Columns[item.HeaderText]);
                }
                foreach (var item in columnsToRemove)
                {
                    CustomDataTable.Columns.Remove(item.ColumnName);
                    CustomDataTable.AcceptChanges();
                }
                var visibilityList = BaseModel.CManager.AddEntryModelResourceList.Where(p => p.Visibility == true).ToList();
                // Visible columns take the descriptor list's order: with A visible, B hidden and C
                // visible, A gets ordinal 0 and C ordinal 1.
                for (int i = 0; i < visibilityList.Count; i++)
                {
                    CustomDataTable.Columns[visibilityList[i].HeaderText].SetOrdinal(i);
                }
                // Ends on another copy, so CustomDataTable holds a new instance rather than the
                // one edited in place.
                CustomDataTable = CustomDataTable.Copy();
            }
        }

        public void LoadResourceHistoryList()
        {
            try
            {
                if (ResourceHistoryList == null)
                {
                    ResourceHistoryList = new ObservableCollection<RscHistoryLineData>();
                }

                // Clearing before the resource check means the list ends empty when no resource is
                // selected.
                ResourceHistoryList.Clear();

                if (SelectedResource == null || string.IsNullOrEmpty(SelectedResource.RscCode)) return;

                // The query text depends on whether the configuration targets HANA, and the code
                // is quoted without the N prefix used in LoadCustomDataTable.
                string resourceHistoryListQuery = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query.ResourceHistoryLine, BaseModel.Configuration.IsHana)
                    .Replace("@RscCode", string.Format("'{0}'", SelectedResource.RscCode.Replace("'", "''")));

                dynamic queryResult = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(resourceHistoryListQuery).Result;
                foreach (dynamic r in queryResult)
                {
                    // Every returned row is wrapped as a line of type Current.
                    this.ResourceHistoryList.Add(new RscHistoryLineData(typeof(RscHistoryLineData), HistoryLineType.Current, r));
                }
            }
            catch (System.AggregateException ex)
            {
                // Result wraps task failures in AggregateException, so the inner error is logged
                // when present. Failures are logged rather than rethrown, and rows added before
                // the failure stay in the list.
                if (ex.InnerException != null)
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(LogLevel.Error, ex.Message, ex);
            }
            catch (System.Exception ex)
            {
                logger.LogException(LogLevel.Error, "Problem with initialize tasks", ex);
            }
        }
    }
}
