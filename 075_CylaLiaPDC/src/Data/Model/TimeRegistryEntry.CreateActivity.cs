/*
 * Records a production activity from a dialog result for this entry's order operation. If the
 * entry has no code yet, a time entry is first added to the database. An activity model is then
 * filled from the dialog, the employee's user ID, the configured activity and activity type, and
 * the operation's line number, and sent through the AppEngine client. Every step runs under the
 * instance lock. Errors are written to LastDocumetnAddMessage, and AddingDocument is set only
 * while the work runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.SAP;
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.UI;
using CylaLia.PDC.UI.Dialogs;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using TimeTempRegEntry = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        private void CreateActivity(object data)
        {
            try
            {
                if (data != null)
                {
                    lock (_lock)
                    {
                        // With no code, an entry is first added with the "O" type and empty line
                        // and material lists. This happens before the activity fields below are
                        // read.
                        if (string.IsNullOrEmpty(code))
                            AddEntryToDatabase(MorDocEntry, MorDocNum, EmployeeID, "O", OperationCode, OperationName,
                                OperationSequence, ResourceCode, ResourceLineNum, new List<TimeTempRegEntry.TimeTempRegLines>(),
                                new List<TimeTempRegEntry.TimeTempMaterials>(), true, string.Empty, string.Empty);

                        // The message is cleared before each attempt, so a message left after the
                        // call came from this attempt.
                        LastDocumetnAddMessage = String.Empty;
                        AddingDocument = true;

                        var newData = data as ActivityDialog.ActivityResult;
                        if (newData.Remarks == null)
                        {
                            // A null remark becomes empty so the Length and Substring calls below
                            // cannot fail.
                            newData.Remarks = "";
                        }
                        ActivityModel activityModel = new ActivityModel();
                        string userId = BaseModel.AppEngineClient.Commands
                            .GetQueryResult<dynamic>($"SELECT \"userId\" FROM \"OHEM\" WHERE \"empID\" = {BaseModel.EmployeeID}")
                            .Result.First.userId.Value;
                        // An empty user ID maps to 0. A non-numeric one throws a FormatException,
                        // which the general catch handles.
                        activityModel.userID = String.IsNullOrEmpty(userId) ? 0 : int.Parse(userId);

                        dynamic config = BaseModel.AppEngineClient.Commands
                            .GetQueryResult<dynamic>($"SELECT \"U_PDCAct\", \"U_PDCActType\" FROM \"@CT_PF_CONFIG\"")
                            .Result;
                        // Empty configuration values default to 0, as the user ID does.
                        activityModel.act = String.IsNullOrEmpty(config.First.U_PDCAct.Value) ? 0 : int.Parse(config.First.U_PDCAct.Value);
                        activityModel.actType = String.IsNullOrEmpty(config.First.U_PDCActType.Value) ? 0 : int.Parse(config.First.U_PDCActType.Value);

                        activityModel.subject = newData.Type;
                        // Details keep only the first 100 characters, while remarks keep the whole
                        // text. For example, a 150-character remark gives 100 characters in
                        // details and all 150 in remarks.
                        activityModel.details = newData.Remarks.Length > 100 ? newData.Remarks.Substring(0, 100) : newData.Remarks;
                        activityModel.remarks = newData.Remarks;
                        activityModel.employeeID = BaseModel.EmployeeID;
                        activityModel.docEntry = ItemCode;
                        activityModel.morDocEntry = MorDocEntry;
                        activityModel.morDocNum = MorDocNum;
                        activityModel.operationCode = OperationCode;
                        activityModel.resourceCode = ResourceCode;
                        activityModel.resourceLineNum = ResourceLineNum;
                        activityModel.startDate = newData.start;
                        activityModel.endDate = newData.end;
                        activityModel.tileCode = code;
                        // Single quotes in the operation code are doubled to fit the SQL literal,
                        // so O'X becomes O''X.
                        activityModel.operationLineNum = int.Parse(BaseModel.AppEngineClient.Commands
                            .GetQueryResult<dynamic>($"SELECT \"U_LineNum\" FROM \"@CT_PF_MOR12\" WHERE \"DocEntry\" = {MorDocEntry} AND \"U_OprCode\" = '{OperationCode?.Replace("'", "''")}' AND \"U_OprSequence\" = {OperationSequence}")
                            .Result.First.U_LineNum.Value);
                        // Reading Result blocks until the call finishes and wraps any failure in
                        // an AggregateException.
                        config = BaseModel.AppEngineClient.Commands.CreateActivity(activityModel).Result;
                    }
                }
            }
            catch (AggregateException e)
            {
                // The inner exception is preferred because it holds the actual cause, not the task
                // wrapper.
                if (e.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, e.InnerException.Message, e.InnerException);
                    LastDocumetnAddMessage = e.InnerException.Message;
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, e.Message, e);
                    LastDocumetnAddMessage = e.Message;
                }
            }
            catch (Exception e)
            {
                // This catch handles other failures, such as parse errors.
                logger.Log(NLog.LogLevel.Error, e.Message, e);
                LastDocumetnAddMessage = e.Message;
            }
            finally
            {
                // The flag is cleared on every path, including failures.
                AddingDocument = false;
            }
        }
    }
}
