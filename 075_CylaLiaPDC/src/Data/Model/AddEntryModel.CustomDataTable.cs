/*
 * Builds the add-entry screen's custom grid from a configurable query and loads the selected
 * resource's history lines. LoadCustomDataTable fills the query's placeholders and fetches column
 * types and rows through the app-engine client. It keeps a full base table and puts a column
 * descriptor list in the shared column manager. RefreshCustomDataTableView builds the displayed
 * CustomDataTable from that base table whenever a descriptor raises PropertyChanged.
 * LoadResourceHistoryList rebuilds the history collection and logs failures instead of throwing
 * them.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Model.ColumnManager;
using CylaLia.PDC.Data.Model.ResourceManagment;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using BO = CylaLia.AppEngine.Plugins.PDCPlugin.Models.BusinessObjects;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using QueryManager = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using System.Collections.ObjectModel;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        private void LoadCustomDataTable(string Query)
        {
            if (SelectedResource == null || string.IsNullOrEmpty(SelectedResource.RscCode)) return;
            // Single quotes are doubled so the code stays inside one N'...' literal; for example,
            // AB'C becomes N'AB''C'.
            Query = Query.Replace("@RscCode", "N'" + SelectedResource.RscCode.Replace("'", "''") + "'");
            Query = Query.Replace("@EmpID", BaseModel.EmployeeID.ToString());
            
            // .Result blocks until each remote call finishes, and the column types are fetched
            // first so both tables are typed before any rows arrive.
            var columns = BaseModel.AppEngineClient.Commands.GetColumnsType(new QueryModel() { Query = Query }).Result;
            var queryResults = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(Query).Result;
            DataTable DT = new DataTable();
            BaseCustomDataTable = new DataTable();
            var tmpCManagerList = new List<ColumnDescriptor>();
            for (int j = 0; j < columns.Count; j++)
            {
                ColumnInformation column = columns[j];
                DT.Columns.Add(column.Name, column.Type);
                BaseCustomDataTable.Columns.Add(column.Name, column.Type);
                tmpCManagerList.Add(new ColumnDescriptor(column.Name, column.Type, column.Name, j + 1));
            }
            foreach (var item in queryResults)
            {
                object[] values = new object[columns.Count];

                int i = 0;

                // Values are matched to columns by position, so each row's members must come in
                // the same order and count as the columns.
                foreach (var item2 in item)
                {
                    // Date columns arrive as yyyyMMdd text. An empty value leaves the slot null,
                    // and text in any other format makes ParseExact throw.
                    if (columns[i].Type == typeof(DateTime))
                    {
                        if (!String.IsNullOrEmpty(item2.Value.ToString()))
                        {
                            values[i] = DateTime.ParseExact(item2.Value.ToString(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        values[i] = item2.Value;
                    }
                    ++i;
                }
                DT.Rows.Add(values);
                // The base table keeps every column, so a hidden column can be shown again without
                // rerunning the query.
                BaseCustomDataTable.Rows.Add(values);
            }

            CustomDataTable = DT;
            // The column list is replaced only when its count or names differ from the query's, so saved
            // visibility and order survive a reload with the same columns.
            if (BaseModel.CManager.AddEntryModelResourceList.Count != tmpCManagerList.Count
                || tmpCManagerList.Any(d => !BaseModel.CManager.AddEntryModelResourceList.Any(o => o.HeaderText == d.HeaderText)))
            {
                BaseModel.CManager.AddEntryModelResourceList = tmpCManagerList;
                foreach (var item in BaseModel.CManager.AddEntryModelResourceList)
                {
                    item.PropertyChanged += ItemDescription_PropertyChanged;
                }
            }
            // This replaces the unfiltered DT just assigned with the filtered, reordered view.
            RefreshCustomDataTableView();

        }
        /// <summary>
        /// Hooks descriptors already in the column manager, which LoadCustomDataTable leaves in
        /// place when the query's columns match them.
        /// </summary>
        private void InitializeHandlers()
        {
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

        /// <summary>
        /// The view is always rebuilt from the base table, so removals and reorders never pile up.
        /// For example, base columns A, B, C with C hidden and visible order B, A go from A, B, C
        /// to A, B after removal, then to B, A.
        /// </summary>
        private void RefreshCustomDataTableView()
        {
            if (BaseCustomDataTable != null)
            {
                CustomDataTable = BaseCustomDataTable.Copy(); ;
                List<DataColumn> removedColumns = new List<DataColumn>();
                foreach (var item in BaseModel.CManager.AddEntryModelResourceList.Where(p => p.Visibility == false).ToList())
                {
                    if (BaseCustomDataTable.Columns.Contains(item.HeaderText))
                    {
                        removedColumns.Add(BaseCustomDataTable.Columns[item.HeaderText]);
                    }
                }
                foreach (var item in removedColumns)
                {
                    CustomDataTable.Columns.Remove(item.ColumnName);
                    CustomDataTable.AcceptChanges();
                }
                // Hidden columns are removed first, so each ordinal i set below stays within the
                // remaining column count.
                var visibleColumns = BaseModel.CManager.AddEntryModelResourceList.Where(p => p.Visibility == true).ToList();

                for (int i = 0; i < visibleColumns.Count; i++)
                {
                    CustomDataTable.Columns[visibleColumns[i].HeaderText].SetOrdinal(i);
                }
                // The extra copy assigns a new table instance rather than the one just edited.
                CustomDataTable = CustomDataTable.Copy();
            }
        }

        public void LoadResourceHistoryList()
        {
            try
            {
                // Clearing comes before the resource check, so a missing resource leaves the list
                // empty instead of showing the previous history.
                if (ResourceHistoryList == null) ResourceHistoryList = new ObservableCollection<RscHistoryLineData>();
                ResourceHistoryList.Clear();
                if (SelectedResource == null || string.IsNullOrEmpty(SelectedResource.RscCode)) return;
                // The query text depends on IsHana, and the resource code is quoted without the N
                // prefix used for the custom table.
                string query = QueryBase.GetQuery(QueryManager.Query.ResourceHistory, BaseModel.Configuration.IsHana).Replace("@RscCode", string.Format("'{0}'", SelectedResource.RscCode.Replace("'", "''")));
                var dt = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
                foreach (var item in dt)
                {
                    ResourceHistoryList.Add(new RscHistoryLineData(LineType: HistoryLineType.Current, _parameter: item));
                }
            }
            catch (AggregateException ex)
            {
                // .Result wraps failures in AggregateException, so the inner exception is logged
                // when there is one; otherwise the aggregate is logged.
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                    return;
                }
                logger.LogException(LogLevel.Error, ex.Message, ex);
            }
            catch (Exception ex)
            {
                // Other failures are logged, not rethrown, and the list keeps the rows added so
                // far.
                logger.LogException(LogLevel.Error, "Problem with initialize tasks", ex);
            }
        }


    }
}
