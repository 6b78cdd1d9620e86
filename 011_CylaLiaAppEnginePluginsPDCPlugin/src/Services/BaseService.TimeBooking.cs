/*
 * Computes a progress ratio for one manufacturing order task and posts time bookings.
 * GetIssueProgressForTask reads the task's operation codes from @CT_PF_MOR16, optionally narrows
 * the items it counts to input-direction rows, and sums two things: a remaining output over the
 * matching rows, and issued plus picked quantities of those items. It returns the second sum
 * divided by the first. CreateTimeBooking opens a transaction and adds an operation time recording
 * and a temporary registration entry, each only when the model supplies it. It commits when both
 * succeed and rolls back on any exception.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
namespace CylaLia.AppEngine.Plugins.PDCPlugin.Services
{
    public partial class BaseService : IBaseService
    {
        /// <summary>
        /// Returns input divided by output, or 0 when output sums to 0. Example: kept rows with
        /// U_Result 10 and U_ActualQty 4, and U_Result 6 and U_ActualQty 2, give output 10. Q0 rows
        /// with U_Qty 3 and picked quantity 2 give input 5, so the result is 0.5.
        /// </summary>
        private double GetIssueProgressForTask(int morEntry, int morLineNum, IProcessForceCompany company)
        {
            #region
            // opr stays empty when no @CT_PF_MOR16 row matches, and the empty string is then
            // passed as the OprCode parameter further down.
            string opr = "";
            var qm = new CylaLia.Core.DI.Database.QueryManager();

            qm.CommandText = $@"select ""U_OprCode"" from ""@CT_PF_MOR16"" where ""DocEntry"" = {morEntry} AND ""U_LineNum"" = {morLineNum}";

            using (var rs = qm.Execute(company.Token))
            {
                if (rs.RecordCount > 0)
                {
                    opr = rs.Fields.Item("U_OprCode").Value;
                }
            }

            // A second lookup on the same DocEntry and U_LineNum keys, this time for U_RtgOprCode
            // through the simple-query helper.
            int rtgoprcode = QueryManager.ExecuteSimpleQuery<int>(company.Token, "@CT_PF_MOR16", "U_RtgOprCode", new string[] { "DocEntry", "U_LineNum" }, new object[] { morEntry, morLineNum });

           

            // Holds (item code, line number) pairs that pass the filter; each pair later drives
            // two quantity lookups.
            List<Tuple<string, int>> items = new List<Tuple<string, int>>();
            // Filled only when the config flag U_PDCIsFOE is "y" in any case; while it stays
            // empty, every row of the Q48MOR17Items query is counted.
            List<string> filter = new List<string>();
            double output = 0;
            double input = 0;
            if (QueryManager.ExecuteSimpleQuery<string>(company.Token, "@CT_PF_CONFIG", "U_PDCIsFOE").Equals("y", StringComparison.CurrentCultureIgnoreCase))
            {
                // The "{0}" placeholder in the query text is replaced by nothing before it runs,
                // and the HANA flag picks the dialect variant of the query.
                var query = QueryBase.GetQuery(Query.Q50MOR18Items, company.DbServerType == SAPbobsCOM.BoDataServerTypes.dst_HANADB).Replace("{0}", "");
                var qmfop18 = new CylaLia.Core.DI.Database.QueryManager() { CommandText = query };
                qmfop18.AddParameter("DocEntry", morEntry);
                qmfop18.AddParameter("LineNum", morLineNum);
                using (var rs = qmfop18.Execute(company.Token))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        string itemCode = rs.Fields.Item("U_ItemCode").Value;
                        // Only rows whose U_Direction is "I", compared without regard to case,
                        // enter the filter.
                        if (((string)rs.Fields.Item("U_Direction").Value).Equals("I", StringComparison.CurrentCultureIgnoreCase))
                        {
                            filter.Add(itemCode);
                        }
                        // MoveNext must run on every pass; the loop is bounded by RecordCount and
                        // not by an end-of-records check.
                        rs.MoveNext();
                    }

                }
            }

            qm = new CylaLia.Core.DI.Database.QueryManager();
            // This query is keyed by the two operation codes and the order entry, not by
            // morLineNum.
            qm.CommandText = QueryBase.GetQuery(Query.Q48MOR17Items, company.DbServerType == SAPbobsCOM.BoDataServerTypes.dst_HANADB);
            qm.AddParameter("OprCode", opr);
            qm.AddParameter("RtgOprCode", rtgoprcode);
            qm.AddParameter("DocEntry", morEntry);

            using (var rs = qm.Execute(company.Token))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {

                    string itemCode = rs.Fields.Item("U_ItemCode").Value;
                    int baseline = rs.Fields.Item("U_LineNum").Value;
                    // With a non-empty filter, a row is kept only when its item code appears in
                    // the filter list.
                    if (filter.Count() == 0 || (filter.Count() > 0 && filter.Any(p => p == itemCode)))
                    {
                        items.Add(new Tuple<string, int>(itemCode, baseline));
                        // Each kept row adds U_Result minus U_ActualQty to output, so output can
                        // be negative, and a negative output still divides below.
                        output += rs.Fields.Item("U_Result").Value - rs.Fields.Item("U_ActualQty").Value;
                    }
                    rs.MoveNext();
                }

            }

            // Each pair adds to input from two sources: Q0 rows keyed by item, order entry and
            // base line, and @CT_PF_POR1 picked quantities.
            foreach (var item in items)
            {
                qm = new CylaLia.Core.DI.Database.QueryManager();
                qm.CommandText = QueryBase.GetQuery(Query.Q0, company.DbServerType == SAPbobsCOM.BoDataServerTypes.dst_HANADB);
                qm.AddParameter("ItemCode", item.Item1);
                qm.AddParameter("MorEntry", morEntry);
                qm.AddParameter("BaseLineNum", item.Item2);

                using (var rs = qm.Execute(company.Token))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        input += rs.Fields.Item("U_Qty").Value;
                        rs.MoveNext();
                    }
                }

                qm = new CylaLia.Core.DI.Database.QueryManager();
                // The @CT_PF_POR1 lookup matches only U_ItemCode and U_BaseEntry, with values
                // passed positionally in that order. If an item code appears in two pairs, its
                // picked rows are added once for each pair.
                qm.SimpleTableName = "@CT_PF_POR1";
                qm.SetSimpleResultFields("U_PickedQty");
                qm.SetSimpleWhereFields("U_ItemCode", "U_BaseEntry");

                using (var rs = qm.ExecuteSimpleParameters(company.Token, item.Item1, morEntry))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        input += rs.Fields.Item("U_PickedQty").Value;
                        rs.MoveNext();
                    }
                }

            }

            // Guards the division, so an output sum of exactly 0 yields 0 instead of infinity or
            // NaN.
            if (output != 0)
            {
                return input / output;
            }
            else
            {
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// Either part of the model may be null, and that part is then skipped. Returns the same
        /// model instance, with CreatedTimeBookingDocEntry set only when a booking document was
        /// added.
        /// </summary>
        public TimeBookingModel CreateTimeBooking(TimeBookingModel timeBookingModel, IProcessForceCompany company)
        {
            try
            {
                // The transaction is started before either add, so the booking and the temporary
                // entry commit or roll back together.
                company.StartTransaction();
                OperationTimeRecording employeeTimeBooking = timeBookingModel.employeeTimeBooking;
                CylaLia.ProcessForce.API.Documents.OperationTimeRecording.IOperationTimeRecording employeeTimeBookingUDO = null;
                if (employeeTimeBooking != null)
                {
                    employeeTimeBookingUDO = company.CreatePFObject(ObjectTypes.OperationTimeRecording);
                    try
                    {
                        // GetProperty returns null when the interface lacks SyncChildLines, and
                        // the resulting exception is swallowed so the booking still proceeds.
                        typeof(CylaLia.ProcessForce.API.Documents.OperationTimeRecording.IOperationTimeRecording).GetProperty("SyncChildLines").SetValue(employeeTimeBookingUDO, timeBookingModel.SyncChildLines);
                    }
                    catch
                    {
                    }
                    // Both document dates come from the company's date and time, not from the
                    // model.
                    employeeTimeBookingUDO.U_DocDate = ConnectionHolder.GetCompanyDateTime(company.Token);
                    employeeTimeBookingUDO.U_PostingDate = ConnectionHolder.GetCompanyDateTime(company.Token);
                    employeeTimeBookingUDO.U_Remarks = employeeTimeBooking.U_Remarks;
                    employeeTimeBookingUDO.U_BaseCode = employeeTimeBooking.U_BaseCode;
                    employeeTimeBookingUDO.U_Ref2 = employeeTimeBooking.U_Ref2;

                    // Fields are set on the current line, then Lines.Add() closes it at the end of
                    // the pass. Child records are added before that call, so they read this line's
                    // U_LineNum.
                    foreach (var line in employeeTimeBooking.Lines)
                    {
                        // Fields read with .Value are required here; a null one throws
                        // InvalidOperationException, which the outer catch turns into a rollback.
                        employeeTimeBookingUDO.Lines.U_BaseEntry = line.U_BaseEntry.Value;
                        employeeTimeBookingUDO.Lines.U_BaseDocNum = line.U_BaseDocNum;
                        employeeTimeBookingUDO.Lines.U_BaseLineNum = line.U_BaseLineNum.Value;
                        employeeTimeBookingUDO.Lines.U_OprCode = line.U_OprCode;
                        employeeTimeBookingUDO.Lines.U_TimeType = (CylaLia.ProcessForce.API.Enumerators.RecordingTimeType)line.U_TimeType.Value;
                        employeeTimeBookingUDO.Lines.U_Remarks = line.U_Remarks;
                        employeeTimeBookingUDO.Lines.U_NrOfResources = line.U_NrOfResources.Value;
                        employeeTimeBookingUDO.Lines.U_StartDate = line.U_StartDate.Value;
                        employeeTimeBookingUDO.Lines.U_StartTime = line.U_StartTime.Value;
                        employeeTimeBookingUDO.Lines.U_EndDate = line.U_EndDate.Value;
                        employeeTimeBookingUDO.Lines.U_EndTime = line.U_EndTime.Value;
                        employeeTimeBookingUDO.Lines.U_WorkingHours = line.U_WorkingHours.Value;
                        // Optional quantities default to 0 when absent, and U_CloseTask defaults
                        // to No.
                        employeeTimeBookingUDO.Lines.U_ReceiptedQty = line.U_ReceiptedQty.HasValue ? (double)line.U_ReceiptedQty.Value : 0;
                        employeeTimeBookingUDO.Lines.U_ScrapQty = line.U_ScrapQty.HasValue ? (double)line.U_ScrapQty.Value : 0;
                        employeeTimeBookingUDO.Lines.U_ReworkQty = line.U_ReworkQty.HasValue ? (double)line.U_ReworkQty.Value : 0;
                        employeeTimeBookingUDO.Lines.U_CloseTask = line.U_CloseTask.HasValue ? (CylaLia.ProcessForce.API.Enumerators.YesNoType)line.U_CloseTask.Value : CylaLia.ProcessForce.API.Enumerators.YesNoType.No;
                        employeeTimeBookingUDO.Lines.U_RscCode = line.U_RscCode;

                        #region EmployeeTimeRecords

                        foreach (var employeeEntry in line.EmployeeTimeRecords)
                        {
                            // Links each employee record to the line being filled through its
                            // U_LineNum.
                            employeeTimeBookingUDO.EmployeeTimeRecords.U_BaseLine = employeeTimeBookingUDO.Lines.U_LineNum;
                            employeeTimeBookingUDO.EmployeeTimeRecords.U_DateFrom = employeeEntry.U_DateFrom.Value;
                            employeeTimeBookingUDO.EmployeeTimeRecords.U_TimeFrom = employeeEntry.U_TimeFrom.Value;
                            employeeTimeBookingUDO.EmployeeTimeRecords.U_DateTo =  employeeEntry.U_DateTo.Value;
                            employeeTimeBookingUDO.EmployeeTimeRecords.U_TimeTo = employeeEntry.U_TimeTo.Value;
                            employeeTimeBookingUDO.EmployeeTimeRecords.U_EmplID = employeeEntry.U_EmplID.Value;
                            employeeTimeBookingUDO.EmployeeTimeRecords.Add();
                        }

                        #endregion

                        #region Reasons

                        // Reasons may be null, in which case no reason rows are written for that
                        // line.
                        if (line.Reasons != null)
                        {
                            foreach (var reasonLine in line.Reasons)
                            {
                                employeeTimeBookingUDO.Reasons.U_Qty = (double)reasonLine.U_Qty.Value;
                                employeeTimeBookingUDO.Reasons.U_ReasonCode = reasonLine.U_ReasonCode;
                                employeeTimeBookingUDO.Reasons.U_Remarks = reasonLine.U_Remarks;
                                employeeTimeBookingUDO.Reasons.U_BaseLine = employeeTimeBookingUDO.Lines.U_LineNum;
                                employeeTimeBookingUDO.Reasons.U_ReasonType = reasonLine.U_ReasonType;
                                employeeTimeBookingUDO.Reasons.Add();
                            }
                        }
                        #endregion
                        employeeTimeBookingUDO.Lines.Add();
                    }

                    // One Add persists the header with every line, employee record and reason; its
                    // key is read after the commit.
                    employeeTimeBookingUDO.Add();
                }
                
                if(timeBookingModel.newEntry != null)
                {
                    // A U_RscLine of 0 means no resource line is set. The order is loaded by
                    // U_BaseEntry, and ChangeResourceOnMOR returns the line number that is stored
                    // back on the entry.
                    if (timeBookingModel.newEntry.U_RscLine == 0)
                    {
                        var baseDoc = UdoFactoryClass.CreateDocument(company.Token, ObjectTypes.ManufacturingOrder) as IManufacturingOrder;
                        baseDoc.GetByKey(timeBookingModel.newEntry.U_BaseEntry.ToString());
                        timeBookingModel.newEntry.U_RscLine = PDCTools.ChangeResourceOnMOR(baseDoc, timeBookingModel.ResourceLine, timeBookingModel.PassRscCode);
                    }

                    var timeTemporaryRegistrationEntry = (CylaLia.ProcessForce.API.Documents.TimeTempRegEntry.ITimeTempRegEntry)company.CreatePFObject(ObjectTypes.TimeTempRegEntry);

                    timeTemporaryRegistrationEntry.U_ParentCode = timeBookingModel.newEntry.U_ParentCode;
                    timeTemporaryRegistrationEntry.U_BaseEntry = timeBookingModel.newEntry.U_BaseEntry.Value;
                    timeTemporaryRegistrationEntry.U_BaseNum = timeBookingModel.newEntry.U_BaseNum.Value;
                    timeTemporaryRegistrationEntry.U_DocDate = ConnectionHolder.GetCompanyDateTime(company.Token);
                    timeTemporaryRegistrationEntry.U_EmplID = timeBookingModel.newEntry.U_EmplID.Value;
                    // New temporary entries are always created with status "O".
                    timeTemporaryRegistrationEntry.U_Status = "O";
                    timeTemporaryRegistrationEntry.U_OprCode = timeBookingModel.newEntry.U_OprCode;
                    timeTemporaryRegistrationEntry.U_OprName = timeBookingModel.newEntry.U_OprName;
                    timeTemporaryRegistrationEntry.U_OprSequence = timeBookingModel.newEntry.U_OprSequence.Value;
                    timeTemporaryRegistrationEntry.U_RscCode = timeBookingModel.newEntry.U_RscCode;
                    timeTemporaryRegistrationEntry.U_RscLine  = timeBookingModel.newEntry.U_RscLine.Value;
                    timeTemporaryRegistrationEntry.Add();
                }


                // Commits only while a transaction is still open.
                if (company.InTransaction)
                {
                    company.EndTransaction(StopTransactionType.Commit);
                }

                if (employeeTimeBookingUDO != null)
                {
                    // The new document's key is cast to int from GetLastObjectCode, after the
                    // commit.
                    timeBookingModel.CreatedTimeBookingDocEntry = (int)employeeTimeBookingUDO.GetLastObjectCode();
                }

                return timeBookingModel;
            }
            catch (Exception ex)
            {
                // Rolls back if still open, then rethrows with a prefixed message and the original
                // exception as the inner exception. A failure after the commit is rethrown without
                // a rollback.
                if (company.InTransaction)
                {
                    company.EndTransaction(StopTransactionType.Rollback);
                }
                throw new Exception("Post time booking error - " + ex.Message, ex);
            }
        }       
    }
}
