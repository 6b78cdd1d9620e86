/*
 * Builds a time registration entry from the user's selection. It first works out the manufacturing
 * order, operation, sequence, resource code and resource line from one of three sources: a custom
 * view row re-read through the routing query, the selected in-progress row, or the resource-list
 * selections. It then lets the user cancel if the resource is occupied. Finally it either adds a
 * new TimeRegistryEntry to Parent.TimeEntries for Parent.EmplID, or hands off to
 * CreateTempEntryWithUser for a chosen employee.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.ResourceManagment;
using CylaLia.PDC.UI.Forms;
using NLog;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using DataTable = System.Data.DataTable;
using CylaLia.PDC.UI.Resources.Translations;
using System.Net.Http;
using Newtonsoft.Json;
using System.Data.Common;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using System.Linq.Expressions;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The param argument steers the flow. An AddEntryWindow switches to the multi-task path.
        /// The strings "run" or "setup" start the new entry. Any other value creates the entry
        /// without starting it.
        /// </summary>
        public async void ExecOK(object param)
        {
            TimeRegistryEntry newEntry;
            // The add panel is hidden before any check, so every early return below leaves it
            // hidden.
            Parent.AddMorVisible = false;
            try
            {
                int MorEntry;
                int sequence;
                int rscbaseLine;
                string Item = "";
                string OperationName = "";
                string OperationCode = "";
                string RscCode;

                if (SelectedPanel == 0)
                {
                    #region In Progress list
                    if (param is CylaLia.PDC.UI.Forms.AddEntryWindow)
                    {
                        // With the window passed in, AddMultipleTasks takes over and none of the
                        // single-entry logic runs.
                        AddMultipleTasks(param as CylaLia.PDC.UI.Forms.AddEntryWindow);
                        return;
                    }

                    if (this.CustomMORView)
                    {
                        // SelectedIndex indexes BaseCustomDataTable rows directly. The casts need
                        // DocEntry and U_LineNum to hold boxed ints; otherwise the exception falls
                        // to the catch below and is only logged.
                        var row = this.BaseCustomDataTable.Rows[this.SelectedIndex];
                        int docEntry = (int)row["DocEntry"];
                        int lineNum = (int)row["U_LineNum"];
                        string error = CustomViewSelectionAndValidation((int)row["DocEntry"], (int)row["U_LineNum"]);
                        if (!string.IsNullOrEmpty(error))
                        {
                            await MainWindow.GlobalWindow.ShowMessageDialog(error);
                            return;
                        }
                        // The order entry and line number are put into the query text as plain
                        // numbers by string replacement.
                        var query = QueryBase.GetQuery(Query.PF_GET_MOR_ROUTING, BaseModel.Configuration.IsHana).Replace("@DocEntry", docEntry.ToString()).Replace("@LineNum", lineNum.ToString());

                        // The query is awaited synchronously with .Result, and only the first
                        // returned row is read below.
                        dynamic data = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
                        MorEntry = docEntry;

                        // DocNum is parsed and re-formatted, so a value such as "0042" becomes
                        // "42".
                        Item = Int32.Parse(data.First.DocNum.Value).ToString();
                        OperationCode = (string)data.First.U_OprCode.Value;

                        // Single quotes in the operation code are doubled before it is embedded in
                        // the SQL literal, and a null code becomes an empty literal.
                        OperationName = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_OprName\" FROM \"@CT_PF_OOPR\" WHERE \"U_OprCode\" = '{(OperationCode ?? "").Replace("'", "''")}'").Result.First.U_OprName.Value;
                        sequence = Int32.Parse(data.First.U_OprSequence.Value);
                        RscCode = (string)data.First.U_RscCode.Value;
                        rscbaseLine = (int)lineNum;
                    }
                    else
                    {
                        MorEntry = SelectedRow.DocEntry;
                        Item = SelectedRow.DocNum.ToString();
                        OperationCode = SelectedRow.OprCode;
                        rscbaseLine = SelectedRow.RscLine;
                        OperationName = SelectedRow.OprName;
                        // Unlike the custom view path, the sequence here is looked up from the
                        // order entry and the resource line.
                        sequence = GetSequence(MorEntry, rscbaseLine);
                        RscCode = SelectedResource.RscCode;
                    }
                    #endregion
                }
                else
                {
                    #region Resource list
                    MorEntry = ManOrderDE.DocEntry;
                    Item = ManOrderDE.DocNum.ToString();
                    OperationCode = this.OperationRecord.OprCode;
                    OperationName = this.OperationRecord.OprName;
                    sequence = this.OperationRecord.Sequence;
                    RscCode = Resource.RscCode;
                    rscbaseLine = Resource.LineNum;
                    #endregion
                }

                // The first occupying tuple supplies both values shown in the question, and the
                // entry is created only if the user answers yes.
                var resourceOcuppied = ChecResourceAvalibility(RscCode);

                if (resourceOcuppied.Count > 0)
                {
                    var caption = string.Format(Translations.ResourceOcuppied, RscCode);
                    var message = string.Format(Translations.ResourceOcuppiedQuestion1, resourceOcuppied.First().Item1, resourceOcuppied.First().Item2);
                    if (!await MainWindow.GlobalWindow.ShowMessageYesNoDialog(message, caption))
                        return;
                }

                if (SelectedEmployee == null)
                {
                    newEntry = new TimeRegistryEntry(MorEntry, rscbaseLine, Parent.EmplID, Parent);
                    // An entry counts as a duplicate when another entry has the same order
                    // DocEntry and resource line, whatever its operation.
                    if (Parent.TimeEntries.Any(p => p.MorDocEntry == newEntry.MorDocEntry && p.ResourceLineNum == newEntry.ResourceLineNum))
                    {
                        await MainWindow.GlobalWindow.ShowMessageDialog(Translations.ThisEntryExiststonList);
                        return;
                    }

                    newEntry.Parent = this.Parent;
                    if (param is string)
                    {
                        var whichButton = (param.ToString());

                        if (whichButton == "run")
                            newEntry.StartRun();
                        if (whichButton == "setup")
                            newEntry.StartSetup();
                    }
                    // A null in-progress value is replaced with an empty string before the entry
                    // is added.
                    if (newEntry.ActualInProgress == null)
                        newEntry.ActualInProgress = "";

                    // The add is sent to the main window's dispatcher at DataBind priority and
                    // awaited, so it runs on that window's thread.
                    await MainWindow.GlobalWindow.Dispatcher.BeginInvoke(new Action(delegate
                    {
                        Parent.TimeEntries.Add(newEntry);
                    }), DispatcherPriority.DataBind, null);
                }
                else
                {
                    // This is the only use of sequence; the resource-occupied prompt has already
                    // run on this path too.
                    CreateTempEntryWithUser(this.SelectedEmployee, rscbaseLine, sequence);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged at Fatal level and not shown to the user.
                logger.Log(LogLevel.Fatal, ex.Message, ex);
            }
        }
    }
}
