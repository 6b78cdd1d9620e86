/*
 * Loads resource groups and resources for the add-entry screen, filters the resources by the
 * chosen group, and handles the start commands for a task line. LoadResourceInformations fills
 * ResourceGroups and AllResources, each led by a blank entry, and attaches FilterResourcePred to
 * the default view of AllResources. CanStartInMode gates starting a line against the window's grid
 * selection and the existing time entries. ExecStartRun and ExecStartSetup set SelectedRow before
 * calling ExecOK with a mode string. ExecChangePositions saves the grid's column order to the
 * column manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CylaLia.PDC.Data.Model.ResourceManagment;
using NLog;
using Newtonsoft.Json;
using System.Windows;
using System.Data;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using System.Windows.Data;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using System.Windows.Controls;
using CylaLia.PDC.Data.Model.ColumnManager;
using CylaLia.PDC.UI.Resources.Translations;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        private void LoadResourceInformations()
        {
            var queryResult = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"U_RscGrpCode\", \"U_RscGrpName\" FROM \"@CT_PF_ORGR\"");
            var result = queryResult.Result;
            var resourceTempGrplist = new List<Tuple<string, string>>();
            // The blank group comes first, so SectedRscGrp starts on it, and choosing it means no
            // group filter because FilterResourcePred accepts everything for an empty code.
            resourceTempGrplist.Add(new Tuple<string, string>("", ""));
            foreach (var res in result)
            {
                resourceTempGrplist.Add(new Tuple<string, string>(res.U_RscGrpCode.Value, res.U_RscGrpName.Value));
            }

            ResourceGroups = resourceTempGrplist;
            SectedRscGrp = ResourceGroups.First();

            if (EmployeePanelModel._UserSettings != null && !string.IsNullOrEmpty(EmployeePanelModel._UserSettings.U_MultipleResourcesView))
            {
                // Single quotes in the view code are doubled before it goes into the SQL literal,
                // so O'Neil becomes 'O''Neil'.
                result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetResourceListView, BaseModel.Configuration.IsHana).Replace("@RscViewCode", "'" + EmployeePanelModel._UserSettings.U_MultipleResourcesView.Replace("'", "''") + "'") + " order by t0.\"U_RscCode\"").Result;
            }
            else
            {
                result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetResourceList, BaseModel.Configuration.IsHana) + " order by t0.\"U_RscCode\"").Result;
            }

            var resourceTempList = new List<ResourceRecord>();
            // The blank resource makes SelectedResource start empty, and ExecStartRun skips the
            // downtime query while RscCode is empty.
            resourceTempList.Add(new ResourceRecord() { RscCode = "", ResourceName = "", RscGrp = "" });
            foreach (var res in result)
            {
                resourceTempList.Add(new ResourceRecord() { RscCode = res.U_RscCode.Value, ResourceName = res.U_RscName.Value, RscGrp = res.U_RscGrpCode.Value });
            }

            AllResources = resourceTempList;
            SelectedResource = AllResources.First();
            FilteredResources = CollectionViewSource.GetDefaultView(AllResources);

            // The predicate reads SectedRscGrp each time the view evaluates it, so the group is
            // not fixed at load time.
            FilteredResources.Filter = new Predicate<object>(FilterResourcePred);
        }

        private bool FilterResourcePred(object obj)
        {
            var rsc = (ResourceRecord)obj;
            var selectedRscGrp = SectedRscGrp.Item1;
            if (string.IsNullOrEmpty(selectedRscGrp)) return true;
            // With group G1 chosen, only records whose RscGrp is G1 stay; the blank placeholder
            // has an empty RscGrp, so it is hidden whenever a group is chosen.
            return selectedRscGrp == rsc.RscGrp;
        }

        private void OnSalesOrderChanged()
        {
            // A nonzero document entry loads only that sales order's MORs, and zero loads all of
            // them.
            if (SalesOrderDE != 0)
            {
                GetMorBySalesOrder();
            }
            else
            {
                GetAllMors();
            }
        }

        private bool CanStartInMode(object param)
        {
            // The command parameter is expected as an array holding the line at index 0 and the
            // window at index 1; any other shape disables the command.
            if (param is object[])
            {
                try
                {
                    var paramData = param as object[];
                    var line = paramData[0] as RscHistoryLineData;
                    var win = paramData[1] as UI.Forms.AddEntryWindow;
                    // When the task grid has a selection, the start is allowed only if exactly one
                    // item is selected and it is this same line; with no selection, this check is
                    // skipped.
                    if (win != null && win.TaskListView != null && win.TaskListView.SelectedItems != null && win.TaskListView.SelectedItems.Count > 0)
                    {
                        if (win.TaskListView.SelectedItems.Count == 1)
                        {
                            if (line != (win.TaskListView.SelectedItems[0] as RscHistoryLineData)) return false;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (line == null)
                    {
                        return false;
                    }

                    // A line that already has a time entry with the same document entry and
                    // resource line cannot be started again.
                    if (Parent.TimeEntries.Any(p => p.MorDocEntry == line.DocEntry && p.ResourceLineNum == line.RscLine))
                    {
                        return false;
                    }

                    return true;
                }
                catch (Exception e)
                {
                    logger.LogException(LogLevel.Error, "CanStartInMode error", e);
                    return false;
                }
            }
            return false;
        }

        private void ExecStartRun(object param)
        {
            if (param is object[])
            {
                var line = (param as object[])[0] as RscHistoryLineData;
                SelectedRow = line;

                if (SelectedResource != null && !string.IsNullOrEmpty(SelectedResource.RscCode))
                {
                    // Any row with a status other than F for this resource counts as open
                    // downtime, which shows a message and stops the start.
                    var queryResult = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("select \"U_RscCode\" from \"@CT_PF_ODTM\" where \"U_Status\" <> 'F' AND \"U_RscCode\" = '" + SelectedResource.RscCode.Replace("'", "''") + "'");
                    var result = queryResult.Result;
                    if (result.Count > 0)
                    {
                        MainWindow.GlobalWindow.ShowMessageDialog(string.Empty, Translations.RscInDowntime);
                        return;
                    }
                }
                ExecOK("run");
            }
        }

        private void ExecStartSetup(object param)
        {
            // Unlike ExecStartRun, the parameter here is the line itself rather than an array, and
            // no downtime check is made.
            var line = param as RscHistoryLineData;
            SelectedRow = line;
            ExecOK("setup");

        }

        private void ExecChangePositions(object param)
        {
            var dataGrid = param as DataGrid;
            if (dataGrid != null)
            {
                // Headers are read in on-screen DisplayIndex order, and OfType drops any header
                // that is not a string.
                List<object> columns = dataGrid.Columns.OrderBy(p => p.DisplayIndex).Select(t => t.Header).ToList();
                IEnumerable<string> stringSortedColumnList = columns.OfType<string>();

                List<ColumnDescriptor> sortedColumnDescriptors = new List<ColumnDescriptor>();
                foreach (var item in stringSortedColumnList)
                {
                    // First takes the earliest descriptor with a matching header and throws if
                    // none matches.
                    sortedColumnDescriptors.Add(BaseModel.CManager.AddEntryModelResourceList.Where(p => p.HeaderText == item).First());
                }
                // Descriptors whose header was not among the string headers are appended after the
                // ordered ones in their previous order, so none are lost from the list.
                var otherColumsDescriptors = BaseModel.CManager.AddEntryModelResourceList.Where(p => !stringSortedColumnList.Contains(p.HeaderText)).ToList();

                sortedColumnDescriptors = sortedColumnDescriptors.Concat(otherColumsDescriptors).ToList();

                BaseModel.CManager.AddEntryModelResourceList = sortedColumnDescriptors;
            }
        }

    }
}
