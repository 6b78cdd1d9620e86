/*
 * Keeps an operation time-recording line's dependent fields in step when one field is edited.
 * InitChild maps display field names to stored columns and subscribes the change handlers. Setting
 * the base entry or base line number looks up the resource, operation, WIP account, distribution
 * rules and yield from the order tables, then recalculates costs. Start and end edits set working
 * hours, which set effort per resource and can trigger costing. Net and receipted quantities are
 * converted through yield with events suppressed, and changing the time type or base line deletes
 * the parent's reasons tied to this line.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Costing.Accounting;
using CylaLia.ProcessForce.API.Enumerators;
using static CylaLia.ProcessForce.API.Queries.Query;
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.UI.Tools;

    using CylaLia.ProcessForce.API.Tools;
    using PostSharp.Patterns.Diagnostics;
    using System.Collections.Generic;

    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        public override void InitChild()
        {
            base.InitChild();
            // Each key is a dynamic field name and each value is the stored column it reads from.
            List_DynamicFields = new Dictionary<string, string>();
            List_DynamicFields.Add("OperationStatus", "OprStatus");
            List_DynamicFields.Add("DsRowNum", "RowNum");
            List_DynamicFields.Add("ResourceName", "RscName");
            List_DynamicFields.Add("OperationName", "OprName");
            List_DynamicFields.Add("OperationSequence", "OprSeqce");
            List_DynamicFields.Add("EditDuration", "Duration");
            List_DynamicFields.Add("EditEffort", "Effort");
            List_DynamicFields.Add("AcctName", "AccNameDs");
            List_DynamicFields.Add("AccCodeDS", "AccCodeDS");
            List_DynamicFields.Add("OcrCodes", "OcrCodeIDS");
            List_DynamicFields.Add("Branch", "branch");

            OperationStatusChanged += OperationTimeRecordingLines_OperationStatusChanged;

            U_BaseEntryChanged += OperationTimeRecordingLines_U_BaseEntryChanged;
            U_BaseLineNumChanged += OperationTimeRecordingLines_U_BaseLineNumChanged;

            U_RelatedTypeChanged += OperationTimeRecordingAdjustmentLines_U_RelatedTypeChanged;
            U_RelatedEntryChanged += OperationTimeRecordingAdjustmentLines_U_RelatedEntryChanged;
            U_RelatedLineChanged += OperationTimeRecordingAdjustmentLines_U_RelatedLineChanged;

            U_RscCodeChanged += OperationTimeRecordingLines_U_RscCodeChanged;
            U_EndDateChanged += OperationTimeRecordingLines_U_EndDateChanged;
            // End time shares the end-date handler, so editing either one recomputes working hours
            // from the full start and end timestamps.
            U_EndTimeChanged += OperationTimeRecordingLines_U_EndDateChanged;
            U_TimeTypeChanged += OperationTimeRecordingLines_U_TimeTypeChanged;
            U_WorkingHoursChanged += OperationTimeRecordingLines_U_WorkingHoursChanged;
            U_NrOfResourcesChanged += OperationTimeRecordingLines_U_NrOfResourcesChanged;
            U_ReceiptedQtyChanged += OperationTimeRecordingLines_U_ReceiptedQtyChanged;
            U_NetQtyChanged += OperationTimeRecordingLines_U_NetQtyChanged;
            U_CloseTaskChanged += OperationTimeRecordingLines_U_CloseTaskChanged;
        }

        private void OperationTimeRecordingLines_U_EndDateChanged(object sender, EventArgs e)
        {
            // Both date and time parts are combined before subtracting. For example, start 08:00
            // and end 10:30 on the same day give 2:30.
            System.TimeSpan duration = DateAndTimeConversionsToolClass.MakeDateTime(U_EndDate, U_EndTime) - DateAndTimeConversionsToolClass.MakeDateTime(U_StartDate, U_StartTime);
            // An end at or before the start leaves the current working hours as they are instead
            // of writing a zero or negative span.
            if (duration > TimeSpan.Zero)
            {
                U_WorkingHours = duration;
            }
        }

        private void OperationTimeRecordingLines_U_RscCodeChanged(object sender, EventArgs e)
        {
            // The fallback account lookup uses U_RscCode, so a new resource can give a different
            // WIP account.
            U_AcctCode = GetWiPAccount();
        }

        private void OperationTimeRecordingLines_U_CloseTaskChanged(object sender, EventArgs e)
        {
            CheckClosed();
        }

        private void OperationTimeRecordingLines_U_NetQtyChanged(object sender, EventArgs e)
        {
            // Events are off while U_ReceiptedQty is set, so its handler does not fire and write
            // back to U_NetQty. The finally block turns them back on even if the assignment
            // throws.
            RaiseEvents = false;
            try
            {
                // Receipted quantity is net quantity divided by yield percent, with a yield of
                // zero treated as 100. For example, net 90 at yield 90 gives 100.
                U_ReceiptedQty = U_NetQty * 100.0 / (U_Yield == 0.0 ? 100 : U_Yield);
            }
            finally
            {
                RaiseEvents = true;
            }
        }

        private void OperationTimeRecordingLines_U_ReceiptedQtyChanged(object sender, EventArgs e)
        {
            RaiseEvents = false;
            try
            {
                // This is the inverse of the net-quantity handler. For example, receipted 100 at
                // yield 90 gives net 90, and a yield of zero leaves the value unchanged.
                U_NetQty = U_ReceiptedQty * (U_Yield == 0.0 ? 100 : U_Yield) / 100;
            }
            finally
            {
                RaiseEvents = true;
            }
        }

        private void OperationTimeRecordingLines_U_NrOfResourcesChanged(object sender, EventArgs e)
        {
            // Effort is working hours divided by the number of resources. For example, 4 hours
            // with 2 resources gives 2 hours each.
            U_Effort = TimeSpan.FromSeconds(U_WorkingHours.TotalSeconds / U_NrOfResources);

            // Unlike the working-hours handler, this one also needs non-zero working hours before
            // costing.
            if (U_BaseEntry != 0 & U_BaseLineNum != 0 & U_WorkingHours.TotalSeconds != 0)
            {
                CalculateCosts();
            }
        }

        private void OperationTimeRecordingLines_U_WorkingHoursChanged(object sender, EventArgs e)
        {
            U_Effort = TimeSpan.FromSeconds(U_WorkingHours.TotalSeconds / U_NrOfResources);

            if (U_BaseEntry != 0 & U_BaseLineNum != 0)
            {
                CalculateCosts();
            }
        }

        private void OperationTimeRecordingLines_U_TimeTypeChanged(object sender, EventArgs e)
        {
            // Costs are recalculated only once both parts of the base reference are set.
            if (U_BaseEntry != 0 & U_BaseLineNum != 0)
            {
                CalculateCosts();
            }

            // Reasons on the parent whose U_BaseLine equals this line's U_LineNum are deleted
            // after every time-type change.
            RemoveRelatedReasons();
        }

        private void RemoveRelatedReasons()
        {
            var otr = (BaseUdo as OperationTimeRecording);
            List<int> toRemove = new List<int>();

            for (int i = 0; i < otr.Reasons.Count; i++)
            {
                // Moving the cursor is what makes U_BaseLine read row i.
                otr.Reasons.SetCurrentLine(i);
                if (otr.Reasons.U_BaseLine == U_LineNum)
                {
                    toRemove.Add(i);
                }
            }
            // Deleting from the highest position down keeps the lower collected positions valid.
            // For example, rows 1 and 3 are removed as 3 then 1.
            toRemove.Reverse();
            foreach (var line in toRemove)
            {
                otr.Reasons.DelRowAtPos(line);
            }
        }

        private void OperationTimeRecordingLines_U_BaseLineNumChanged(object sender, EventArgs e)
        {
            if (U_BaseEntry != 0 & U_BaseLineNum != 0)
            {
                try
                {
                    // The resource code comes from the order's line table, keyed by DocEntry and
                    // U_LineNum. An empty result throws, but the empty catch swallows it. A
                    // missing reference therefore leaves the resource, operation and account
                    // unchanged, and processing goes on to costing.
                    var rscCode = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_MOR16", "U_RscCode", new[] { "DocEntry", "U_LineNum" }, new object[] { U_BaseEntry, U_BaseLineNum });
                    if (string.IsNullOrEmpty(rscCode))
                    {
                        throw new UDOException($"Base Reference not found DE:{U_BaseEntry} LN:{U_BaseLineNum}", Object);
                    }
                    U_RscCode = rscCode;
                    U_OprCode = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_MOR16", "U_OprCode", new[] { "DocEntry", "U_LineNum" }, new object[] { U_BaseEntry, U_BaseLineNum });

                    // Setting U_RscCode above can already reset the account through its own
                    // handler, and this sets it again after U_OprCode is filled.
                    U_AcctCode = GetWiPAccount();
                }
                catch { }

                // Costs are calculated only when working hours are non-zero, and this runs even if
                // the lookup above failed.
                if (U_BaseEntry != 0 & U_BaseLineNum != 0 & U_WorkingHours.TotalSeconds != 0)
                {
                    CalculateCosts();
                }
            }

            if (U_BaseEntry != 0 && U_BaseLineNum != 0)
            {
                // This also refreshes U_Yield, which the quantity conversions depend on.
                SetDistributionRuleValues();
            }

            RemoveRelatedReasons();
        }

        internal void CheckClosed()
        {
            //Takes into account U_TimeType and U_CloseTask
            if (U_TimeType == RecordingTimeType.RunTime)
            {
                // Only RunTime lines change status: FI when the task is closed and ST otherwise.
                // Other time types keep their current status.
                if (U_CloseTask == YesNoType.Yes)
                    OperationStatus = "FI";
                else
                    OperationStatus = "ST";
            }
        }

        private void OperationTimeRecordingLines_U_BaseEntryChanged(object sender, EventArgs e)
        {
            if (U_BaseEntry != 0)
            {
                // The order header's document number is read by DocEntry and stored as text.
                U_BaseDocNum = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OMOR",
                    "DocNum", "DocEntry",
                    U_BaseEntry).ToString();
            }

            if (U_BaseEntry != 0 && U_BaseLineNum != 0)
            {
                U_AcctCode = GetWiPAccount();
            }

            if (U_BaseEntry != 0 & U_BaseLineNum != 0)
            {
                // Here costing does not wait for working hours, unlike the base-line handler.
                CalculateCosts();
            }

            if (U_BaseEntry != 0 && U_BaseLineNum != 0)
            {
                SetDistributionRuleValues();
            }
        }

        private void OperationTimeRecordingAdjustmentLines_U_RelatedTypeChanged(object sender, EventArgs e)
        {
        }

        private void OperationTimeRecordingAdjustmentLines_U_RelatedEntryChanged(object sender, EventArgs e)
        {
        }

        private void OperationTimeRecordingAdjustmentLines_U_RelatedLineChanged(object sender, EventArgs e)
        {
        }

        private void SetDistributionRuleValues()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_MOR16";
            qm.SetSimpleResultFields(new[] { "U_Project", "U_OcrCode", "U_OcrCode2", "U_OcrCode3", "U_OcrCode4", "U_OcrCode5" });
            qm.SetSimpleWhereFields(new[] { "DocEntry", "U_LineNum" });

            // The project and all five distribution codes come from one order-line row.
            using (CTRecordset Rs = qm.ExecuteSimpleParameters(Token, U_BaseEntry, U_BaseLineNum))
            {
                // With no matching row the method returns before the yield lookup, so U_Yield
                // keeps its previous value.
                if (Rs.RecordCount == 0)
                    return;

                U_Project = Rs.Fields.Item("U_Project").Value;
                U_OcrCode = Rs.Fields.Item("U_OcrCode").Value;
                U_OcrCode2 = Rs.Fields.Item("U_OcrCode2").Value;
                U_OcrCode3 = Rs.Fields.Item("U_OcrCode3").Value;
                U_OcrCode4 = Rs.Fields.Item("U_OcrCode4").Value;
                U_OcrCode5 = Rs.Fields.Item("U_OcrCode5").Value;
            }

            U_Yield = SystemQueries.GetYieldForResource(Token, U_BaseEntry, U_BaseLineNum);
        }

        private string GetWiPAccount()
        {
            string AcctCode = string.Empty;
            // An empty string is returned when the base reference is incomplete or the resource
            // query finds no row.
            if (U_BaseEntry != 0 && U_BaseLineNum != 0)
            {
                // With advanced account determination and WIP by master item, the account is the receipt
                // account for the order's item and warehouse on the posting date. Otherwise it is
                // the resource WIP account of the base line.
                if (CylaLia.Core.DI.Tools.Accounting.AccountPicker.IsAdvancedAccountDeterminationEnabled(Token) && CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetproductionTransactionType(Token) == CylaLia.Core.DI.Tools.Accounting.AccountPicker.ProductionWipType.MasterItem)
                {
                    var qm = new QueryManager();
                    qm.SimpleTableName = "@CT_PF_OMOR";
                    qm.SetSimpleResultFields(new[] { "U_ItemCode", "U_Warehouse" });
                    qm.SetSimpleWhereFields(new[] { "DocEntry" });

                    var ItemCode = string.Empty;
                    var WhsCode = string.Empty;

                    using (var rs = qm.ExecuteSimpleParameters(Token, U_BaseEntry))
                    {
                        // Fields are read by position, 0 for item code and 1 for warehouse,
                        // matching the order given to SetSimpleResultFields.
                        ItemCode = rs.Fields.Item(0).Value;
                        WhsCode = rs.Fields.Item(1).Value;
                    }

                    // The posting date comes from the parent document, not from this line.
                    return AccountPickerAdvanced.GetReceiptAccount(ItemCode, WhsCode, (BaseUdo as OperationTimeRecording).U_PostingDate, Token, null);
                }
                else
                {
                    using (CTRecordset wipAcctRs = SystemQueries.GetResourceWIPAcct(Token, U_BaseEntry, U_BaseLineNum, U_RscCode))
                    {
                        if (wipAcctRs.RecordCount > 0)
                            AcctCode = wipAcctRs.Fields.Item("WipAcct").Value;
                    }
                }
            }

            return AcctCode;
        }

        private void CalculateCosts()
        {
            if (U_BaseEntry != 0 && U_BaseLineNum != 0)
            {
                // With Costing receipt evaluation, cost comes from the order. Otherwise it comes
                // from the resource.
                if (ItemUtils.GetReceiptReevaluationType(Token) == ReceiptEvaluationType.Costing)
                {
                    SetCostFromMOR();
                }
                else
                {
                    SetCostFromResource(true);
                }
            }
        }
    }
}
