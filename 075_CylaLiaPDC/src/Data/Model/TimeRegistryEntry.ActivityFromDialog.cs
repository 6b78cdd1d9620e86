/*
 * Builds an activity from an activity dialog result and submits it, first adding a time registry
 * entry to the database when code is empty. It reads the employee's user id, the activity settings
 * and the operation line number through queries. It fills an ActivityModel with those values and
 * this entry's order, operation and resource fields, then sends it through the engine client.
 * Errors are logged and their message is stored in LastDocumetnAddMessage. AddingDocument stays
 * true while the work runs and is cleared in the finally block.
 */
using System;
using System.Collections.Generic;
using CylaLia.Scanner;
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.LabelPrinting.WebApiData;
using CylaLia.LogEmitter;
using System.ComponentModel;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.SAP;
using System.Transactions;
using System.Windows.Threading;
using CylaLia.AppEngine.Base.Infrastructure;
using System.Windows;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using CylaLia.PDC.UI.Dialogs;
using System.Runtime.CompilerServices;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        private void CreateActivity(object data)
        {
            try
            {
                // A null argument skips all work; only the finally block runs, setting
                // AddingDocument to false.
                if (data != null)
                {
                    // Holding _lock serializes entry creation and activity submission with any
                    // other code that locks the same object.
                    lock (_lock)
                    {
                        // When code is empty, an entry is added with "O", empty line and material
                        // lists and true before the activity is built.
                        if (string.IsNullOrEmpty(code))
                        {
                            AddEntryToDatabase(MorDocEntry, MorDocNum, EmployeeID, "O", OperationCode, OperationName, OperationSequence, ResourceCode, ResourceLineNum, new List<TimeTempRegLines>(), new List<TimeTempMaterials>(), true, "", "");
                        }
                        LastDocumetnAddMessage = string.Empty;
                        AddingDocument = true;
                        // The as cast yields null for any other type, so item.Remarks then throws
                        // a NullReferenceException, which the general handler records.
                        var item = data as ActivityDialog.ActivityResult;
                        if (item.Remarks == null)
                        {
                            item.Remarks = "";
                        }
                        var activityModel = new ActivityModel();
                        string userId = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT ""userId"" FROM ""OHEM"" WHERE ""empID"" = {BaseModel.EmployeeID}").Result.First.userId.Value;
                        // An empty userId becomes 0; a non-numeric one makes int.Parse throw,
                        // which the general handler catches.
                        activityModel.userID = string.IsNullOrEmpty(userId) ? 0 : int.Parse(userId);
                        var config = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT ""U_PDCAct"", ""U_PDCActType"" FROM ""@CT_PF_CONFIG""").Result;
                        // Only the first config row is read, and empty settings become 0.
                        activityModel.act = string.IsNullOrEmpty(config.First.U_PDCAct.Value) ? 0 : int.Parse(config.First.U_PDCAct.Value);
                        activityModel.actType = string.IsNullOrEmpty(config.First.U_PDCActType.Value) ? 0 : int.Parse(config.First.U_PDCActType.Value);
                        activityModel.subject = item.Type;

                        // details keeps at most 100 characters, so a 130-character remark is cut
                        // to its first 100, while remarks keeps the full text.
                        activityModel.details = item.Remarks.Length > 100 ? item.Remarks.Substring(0, 100) : item.Remarks;
                        activityModel.remarks = item.Remarks;
                        activityModel.employeeID = BaseModel.EmployeeID;
                        activityModel.docEntry = this.ItemCode;
                        activityModel.morDocEntry = MorDocEntry;
                        activityModel.morDocNum = MorDocNum;
                        activityModel.operationCode = OperationCode;
                        activityModel.resourceCode = ResourceCode;
                        activityModel.resourceLineNum = ResourceLineNum;
                        activityModel.tileCode = code;
                        // Single quotes in OperationCode are doubled so the value stays one
                        // literal; the first matching row's U_LineNum must parse as an integer.
                        activityModel.operationLineNum = int.Parse(BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($@"SELECT ""U_LineNum"" FROM ""@CT_PF_MOR12"" WHERE ""DocEntry"" = {MorDocEntry} AND ""U_OprCode"" = '{OperationCode?.Replace("'", "''")}' AND ""U_OprSequence"" = {OperationSequence}").Result.First.U_LineNum.Value);
                        activityModel.startDate = item.start;
                        activityModel.endDate = item.end;
                        // Result blocks until the call completes, and a failure surfaces as the
                        // AggregateException handled below.
                        var activityHeaderItem = BaseModel.AppEngineClient.Commands.CreateActivity(activityModel).Result;
                    }
                }
            }
            catch (AggregateException ex)
            {
                // The inner exception's message is preferred because it carries the failure from
                // the blocked task rather than the wrapper's text.
                if (ex.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, (Exception)ex.InnerException);
                    LastDocumetnAddMessage = ex.InnerException.Message;
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, (Exception)ex);
                    LastDocumetnAddMessage = ex.Message;
                }
            }
            catch (Exception exc)
            {
                logger.Log(NLog.LogLevel.Error, exc.Message, exc);
                LastDocumetnAddMessage = exc.Message;
            }
            finally
            {
                // This runs after success, failure or null input alike.
                AddingDocument = false;
            }
        }
    }
}
