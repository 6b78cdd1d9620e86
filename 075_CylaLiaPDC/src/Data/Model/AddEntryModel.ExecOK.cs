/*
 * Confirms the add-entry dialog by working out the order entry, resource line, operation code,
 * resource code and sequence from one of three sources: a custom-view table row, the selected grid
 * row, or the second panel's order, operation and resource records. It then asks the user to
 * confirm if the resource is occupied. Finally it either adds a time entry for the parent's
 * employee or creates a temporary entry for the selected employee.
 */
using System.Linq;
using CylaLia.PDC.UI.Resources.Translations;
using System;
using CylaLia.PDC.UI.Forms;
using System.Windows.Threading;
using System.Data;
using System.Windows;

using CylaLia.AppEngine.Base.Infrastructure;

namespace CylaLia.PDC.Data.Model
{
    using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
    using NLog;
    using System.ComponentModel;

    public partial class AddEntryModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Being async void, callers cannot await completion, so exceptions inside the try are
        /// handled by the catch at its end.
        /// </summary>
        public async void ExecOK(object param)
        {
            // Set before the try, so the flag is cleared even on early returns and failures.
            Parent.AddMorVisible = false;
            try
            {
                int MorEntry;
                int sequence;
                int rscbaseLine;
                string OprCode;
                string RscCode;

                if (SelectedPanel == 0)
                {
                    if (param is AddEntryWindow)
                    {
                        // When the window itself is passed on the first panel, multi-task addition
                        // takes over and nothing below runs.
                        AddMultipleTasks(param as AddEntryWindow, false);
                        return;
                    }

                    if (CustomMORView)
                    {
                        // SelectedIndex indexes the table rows directly; an out-of-range index
                        // throws and ends in the logging catch.
                        DataRow row = BaseCustomDataTable.Rows[SelectedIndex];
                        MorEntry = (int)row["DocEntry"];
                        rscbaseLine = (int)row["U_LineNum"];
                        // A non-empty message means the selection failed validation and the method
                        // stops after showing it.
                        var resourceErrorMessage = CustomViewSelectionAndValidation((int)row["DocEntry"], (int)row["U_LineNum"]);
                        if (!string.IsNullOrEmpty(resourceErrorMessage))
                        {
                            await MainWindow.GlobalWindow.ShowMessageDialog(string.Empty, resourceErrorMessage);
                            return;
                        }
                        var oprQuery = QueryBase.GetQuery(Query.ManufacturingOrderOperation, BaseModel.Configuration.IsHana);
                        // Placeholders are replaced textually with the integer values.
                        oprQuery = oprQuery.Replace("@DocEntry", MorEntry.ToString()).Replace("@LineNum", rscbaseLine.ToString());
                        // Result blocks until the query task completes; only the first returned
                        // row is read below.
                        var oprData = (BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(oprQuery)).Result;

                        int docNum = int.Parse(oprData.First.DocNum.Value);
                        OprCode = (string)oprData.First.U_OprCode.Value;
                        // Quotes are doubled so the code fits a SQL literal, e.g. A'B becomes
                        // 'A''B'; a null code becomes an empty literal.
                        var scalarQuery = "SELECT \"U_OprName\" FROM \"@CT_PF_OOPR\" WHERE \"U_OprCode\" = '" + (OprCode ?? "").Replace("'", "''") + "'";
                        var oprName = (string)BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(scalarQuery).Result.First.U_OprName.Value;

                        RscCode = (string)oprData.First.U_RscCode.Value;
                        sequence = int.Parse(oprData.First.U_OprSequence.Value);
                    }
                    else
                    {
                        MorEntry = SelectedRow.DocEntry;
                        OprCode = SelectedRow.OprCode;
                        rscbaseLine = SelectedRow.RscLine;
                        // The sequence is looked up from the order entry and resource line rather
                        // than read from the row.
                        sequence = GetSequence(MorEntry, rscbaseLine);
                        RscCode = SelectedResource.RscCode;
                    }
                }
                else
                {
                    MorEntry = ManOrderDE.DocEntry;
                    OprCode = OperationRecord.OprCode;
                    sequence = OperationRecord.Sequence;
                    RscCode = Resource.RscCode;
                    rscbaseLine = Resource.LineNum;
                }

                // Any returned item means the resource is in use; the first item's two values fill
                // the question, and answering no aborts.
                var currentResource = ChecResourceAvalibility(RscCode);
                if (currentResource.Count > 0)
                {
                    string wndtitle = string.Format(Translations.ResourceOcuppied, RscCode);
                    string Question = string.Format(Translations.ResourceOcuppiedQuestion1, currentResource.First().Item1, currentResource.First().Item2);
                    if (!await MainWindow.GlobalWindow.ShowMessageYesNoDialog(Question, wndtitle))
                        return;

                }
                if (SelectedEmployee == null)
                {
                    var newEntry = new TimeRegistryEntry(MorEntry, rscbaseLine,  Parent.EmplID, Parent);
                    

                    // An entry with the same order entry and resource line already in the list is
                    // rejected.
                    if (Parent.TimeEntries.Any(p => p.MorDocEntry == newEntry.MorDocEntry && p.ResourceLineNum == newEntry.ResourceLineNum))
                    {
                        await MainWindow.GlobalWindow.ShowMessageDialog(string.Empty, Translations.ThisEntryExiststonList);
                        return;
                    }
                    newEntry.Parent = Parent;

                    if (param is string)
                    {
                        // "run" or "setup" starts timing immediately; any other value adds the
                        // entry without starting it.
                        switch (param.ToString())
                        {
                            case "run":
                                newEntry.StartRun();
                                break;
                            case "setup":
                                newEntry.StartSetup();
                                break;

                        }
                    }
                    if (newEntry.ActualInProgress == null)
                    {
                        newEntry.ActualInProgress = "";
                    }
                    // Added through the dispatcher at DataBind priority so the collection changes
                    // on the UI thread.
                    await MainWindow.GlobalWindow.Dispatcher.BeginInvoke(new Action(() => Parent.TimeEntries.Add(newEntry)), DispatcherPriority.DataBind, null);
                    return;

                }

                // The occupancy check above still applies before this path.
                CreateTempEntryWithUser(SelectedEmployee, rscbaseLine, sequence);
            }
            catch (Exception e)
            {
                // Every failure is logged at Fatal level with no dialog shown to the user.
                logger.Log(LogLevel.Fatal, e.Message, e);
            }
        }
    }
}
