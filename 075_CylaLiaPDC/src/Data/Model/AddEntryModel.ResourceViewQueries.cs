/*
 * Loads resource groups and resources for the add-entry form and filters the resource list by the
 * chosen group. It also backs the commands that start a run or a setup on a resource history line,
 * and saves the grid's column order. LoadResourceInformations fills ResourceGroups and
 * AllResources from queries and attaches FilterResourcePred to the list's default view, so the
 * filter reads SectedRscGrp each time the view is evaluated. CanStartInMode enables or disables
 * the start command. ExecStartRun and ExecStartSetup set SelectedRow before passing a mode string
 * to ExecOK.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Model.ColumnManager;
using CylaLia.PDC.UI.Forms;
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro.Controls.Dialogs;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        private void LoadResourceInformations()
        {
            dynamic ResourceGroupResult = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_RscGrpCode\", \"U_RscGrpName\" FROM \"@CT_PF_ORGR\"").Result;
            List<Tuple<string, string>> _ResourceGroups = new List<Tuple<string, string>>();
            // A blank first entry lets the user pick no group; its empty code makes
            // FilterResourcePred accept every resource, and it becomes the initial selection.
            _ResourceGroups.Add(new Tuple<string, string>("", ""));
            foreach (var row in ResourceGroupResult)
            {
                _ResourceGroups.Add(new Tuple<string, string>(row.U_RscGrpCode.Value, row.U_RscGrpName.Value));
            }
            ResourceGroups = _ResourceGroups;
            SectedRscGrp = ResourceGroups.First();

            dynamic AllResourcesResult;
            // When the user settings name a multiple-resources view, only that view's resources
            // are loaded. Single quotes in the view code are doubled before it is spliced into the
            // SQL as a string literal.
            if (EmployeePanel.Models.EmployeePanelModel._UserSettings != null && !string.IsNullOrEmpty(EmployeePanel.Models.EmployeePanelModel._UserSettings.U_MultipleResourcesView))
            {
                AllResourcesResult = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.RscWhenMultipleRscViewSelected, BaseModel.Configuration.IsHana)
                    .Replace("@RscViewCode", "'" + EmployeePanel.Models.EmployeePanelModel._UserSettings.U_MultipleResourcesView.Replace("'", "''") + "'")
                    + @" order by t0.""U_RscCode""")
                    .Result;
            }
            else
            {
                AllResourcesResult = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.RscWhenNoViewSelected, BaseModel.Configuration.IsHana) + " order by t0.\"U_RscCode\"").Result;
            }
            List<Data.Model.ResourceRecord> _AllResources = new List<ResourceRecord>();
            // A blank placeholder resource comes first, so the initial SelectedResource has no
            // code and ExecStartRun skips its downtime check.
            _AllResources.Add(new ResourceRecord { RscCode = "", ResourceName = "", RscGrp = "" });
            foreach (var row in AllResourcesResult)
            {
                _AllResources.Add(new ResourceRecord() { RscCode = row.U_RscCode.Value, ResourceName = row.U_RscName.Value, RscGrp = row.U_RscGrpCode.Value });
            }
            AllResources = _AllResources;

            SelectedResource = AllResources.First();

            // The filter is set on the default view of AllResources, so other bindings to that
            // list see the same filtering. The predicate runs again only when the view is
            // refreshed, for example after SectedRscGrp changes.
            FilteredResources = CollectionViewSource.GetDefaultView(AllResources);
            FilteredResources.Filter = FilterResourcePred;
        }

        private bool FilterResourcePred(object obj)
        {
            ResourceRecord r = (ResourceRecord)obj;
            var grp = this.SectedRscGrp.Item1;
            // Example: with group code "" every record passes; with group "G1" only records whose
            // RscGrp equals "G1" exactly pass.
            if (string.IsNullOrEmpty(grp))
                return true;

            return (grp == r.RscGrp);
        }

        private void OnSalesOrderChanged()
        {
            // A nonzero sales order entry narrows the MOR list to that order; zero loads all MORs.
            if (SalesOrderDE != 0)
                GetMorBySalesOrder();
            else
                GetAllMors();
        }

        private bool CanStartInMode(object param)
        {
            // The command parameter is expected to be an object array with the history line at
            // index 0 and the AddEntryWindow at index 1.
            if (param is object[])
            {

                try
                {
                    object[] params_ = param as object[];
                    var line = params_[0] as Data.Model.ResourceManagment.RscHistoryLineData;
                    var window = params_[1] as AddEntryWindow;
                    // If the task list has a selection, the command is enabled only when exactly
                    // one item is selected and it is this same line object.
                    if (window != null && window.TaskListView != null && window.TaskListView.SelectedItems != null && window.TaskListView.SelectedItems.Count > 0)
                    {
                        if (window.TaskListView.SelectedItems.Count == 1)
                        {
                            if (line != (window.TaskListView.SelectedItems[0] as Data.Model.ResourceManagment.RscHistoryLineData))
                                return false;
                        }
                        else
                            return false;
                    }
                    
                    
                    if (line == null)
                        return false;

                    // A line is blocked if the parent already has a time entry with the same
                    // document entry and resource line number.
                    if (Parent.TimeEntries.Any(p => (p.MorDocEntry == line.DocEntry) && (p.ResourceLineNum == line.RscLine)))
                        return false;
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception, such as a parameter array shorter than two items, is logged
                    // and disables the command.
                    logger.LogException(LogLevel.Error, "CanStartInMode error", ex);
                    return false;
                }
            }
            return false;
        }

        private void ExecStartRun(object param)
        {
            if (param is object[])
            {
                Data.Model.ResourceManagment.RscHistoryLineData line = (param as object[])[0] as Data.Model.ResourceManagment.RscHistoryLineData;

                SelectedRow = line;

                if (SelectedResource != null && !string.IsNullOrEmpty(SelectedResource.RscCode))
                {
                    // Starting a run is refused while the selected resource has a downtime record
                    // whose status is not 'F'.
                    dynamic rd = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"select \"U_RscCode\" from \"@CT_PF_ODTM\" where \"U_Status\" <> 'F' AND \"U_RscCode\" = '{SelectedResource.RscCode.Replace("'", "''")}'")
                    .Result;

                    if (rd.Count > 0)
                    {
                        MainWindow.GlobalWindow.ShowMessageDialog("", CylaLia.PDC.UI.Resources.Translations.Translations.RscInDowntime);
                        return;
                    }
                }
                ExecOK("run");
            }
        }

        private void ExecStartSetup(object param)
        {
            // Unlike ExecStartRun, setup receives the history line directly rather than inside an
            // array.
            Data.Model.ResourceManagment.RscHistoryLineData line = param as Data.Model.ResourceManagment.RscHistoryLineData;

            SelectedRow = line;

            ExecOK("setup");
        }

        private void ExecChangePositions(object param)
        {
            System.Windows.Controls.DataGrid d = param as System.Windows.Controls.DataGrid;
            if (d != null)
            {
                // Headers are read in on-screen DisplayIndex order, and non-string headers are
                // dropped by OfType.
                IEnumerable<string> stringSortedColumnList = d.Columns.OrderBy(p => p.DisplayIndex).Select(t => t.Header).ToList().OfType<string>();

                List<ColumnDescriptor> AllNewPositions = new List<ColumnDescriptor>();
                foreach (var item in stringSortedColumnList)
                {
                    // First throws if a grid header has no matching descriptor in the column
                    // manager.
                    AllNewPositions.Add(BaseModel.CManager.AddEntryModelResourceList.Where(p => p.HeaderText == item).First());
                }

                // Descriptors whose headers are not in the grid keep their relative order and are
                // appended after the visible columns.
                List<ColumnDescriptor> notPositionedColumns = BaseModel.CManager.AddEntryModelResourceList.Where(p => !stringSortedColumnList.Contains(p.HeaderText)).ToList();

                AllNewPositions = AllNewPositions.Concat(notPositionedColumns).ToList();

                BaseModel.CManager.AddEntryModelResourceList = AllNewPositions;
            }
        }
    }
}
