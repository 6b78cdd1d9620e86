/*
 * Validates and prepares an operation time recording before it is added, and posts quantity
 * registrations that follow from it. BeforeAdd runs the checks in a fixed order: it fills in a
 * default series, runs row, branch, status, time and resource checks, opens a transaction if none
 * is open yet, runs the resource task and order status steps, and optionally posts time bookings.
 * GetCloseList works out which task codes should be closed, either from the open child tasks of
 * U_BaseCode or from the tasks behind lines marked U_CloseTask. PostQuantityEntires reuses one
 * registration document and fills and adds it again for each line or reason row that carries a
 * quantity.
 */
using System;
using CylaLia.BaseLayer;
using System.Linq;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.Production_Planing.Manufacturing_Order.TimeQuantityRegistration;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.DI.Tools;
using ItemUtils = CylaLia.Core.DI.Tools.ItemUtils;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        /// <summary>
        /// Returns the task codes to close. Two sources are possible: all open child tasks of
        /// U_BaseCode, when no filled line asks to close its task and line synchronisation is on;
        /// otherwise the tasks of each base entry and base line marked for closing, when the
        /// U_PDCClChi setting is on. In every other case the list is empty.
        /// </summary>
        List<String> GetCloseList()
        {
            List<string> result = new List<string>();

            // Only filled rows count, so blank trailing rows never add a base entry or base line
            // pair.
            var baselinesList =
                Lines.Where(p => (p as ChildBeans).IsRowFilled() && p.U_CloseTask == YesNoType.Yes).
                Select(p => new { BaseEntry = p.U_BaseEntry, baseLineNUm = p.U_BaseLineNum }).ToArray();

            // The setting is trimmed and compared to "y" in any case, so "Y" and " y " both switch
            // synchronisation on. SyncChildLines switches it on even when the setting is off.
            String Synch = QueryManager.ExecuteSimpleQuery<String>(Token, "@CT_PF_CONFIG",
                                                                     "U_PDCSynchLines").Trim();
            // This branch is taken only when no line is marked for closing. For example, with no
            // marked lines, the setting at "y" and U_BaseCode set, every open child task of that
            // base code is returned.
            if (!baselinesList.Any() && ((Synch.Equals("y", StringComparison.InvariantCultureIgnoreCase)) || SyncChildLines) && !String.IsNullOrEmpty(U_BaseCode))
            {
                QueryManager RT = new QueryManager();
                RT.SimpleTableName = "@CT_PF_OTRT";
                RT.SetSimpleResultFields("Code");
                // The where fields take their values in order: U_ParentCode gets U_BaseCode and
                // U_Status gets "O", so only open child tasks are read.
                RT.SetSimpleWhereFields("U_ParentCode", "U_Status");

                using (CTRecordset RTRecordset = RT.ExecuteSimpleParameters(Token, U_BaseCode, "O"))
                {
                    // RecordCount bounds the loop, and MoveNext advances the cursor so that each
                    // row is read once. Codes are added as read, without a duplicate check.
                    for (int i = 0; i < RTRecordset.RecordCount; i++)
                    {
                        result.Add(RTRecordset.Fields.Item("Code").Value);
                        RTRecordset.MoveNext();
                    }
                }
                return result;
            }

            if (!baselinesList.Any())
                return result;

            // Closing the tasks behind marked lines only happens when this separate setting is
            // "y". Otherwise the marked lines have no effect here.
            string Setting = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG",
                                                                        "U_PDCClChi").Trim();
            if (!((Setting.Equals("y", StringComparison.InvariantCultureIgnoreCase))))
            {
                return result;
            }

            // Several lines can point to the same task, so a code is added only when it is not
            // already in the list. The result keeps first-seen order.
            foreach (var baseline in baselinesList)
            {
                using (CTRecordset ctRecordset = SchedulingQueries.GetPDCTasksToClose(Token, baseline.BaseEntry, baseline.baseLineNUm))
                    for (int i = 0; i < ctRecordset.RecordCount; i++)
                    {
                        var parentCode = ctRecordset.Fields.Item("Code").Value;
                        if (!result.Contains(parentCode))
                        {
                            result.Add(parentCode);
                        }
                        ctRecordset.MoveNext();
                    }
            }
            return result;
        }

        /// <summary>
        /// Picks the default series for this document type. When branches are enabled, the branch
        /// comes from the order of the first filled line. DocNum is reset to 0 so that numbering
        /// follows the chosen series.
        /// </summary>
        private void SetDefaultSeries()
        {
            int branchMorCode = 0;
            int defaultSerie = 0;
            if (ItemUtils.BrancheEnabled(Token))
            {
                IOperationTimeRecordingLines line = Lines.FirstOrDefault(p => (p as ChildBeans).IsRowFilled());
                // With no filled line, branchMorCode stays 0 and the series is looked up without a
                // branch.
                if (line != null)
                {
                    branchMorCode = CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, line.U_BaseEntry);
                }
            }
            Series = DocumentsHelper.GetDefaultSeriesForDocument(Token, UDOCode, branchMorCode, out defaultSerie);
            DocNum = 0;
        }
        protected override bool BeforeAdd()
        {
            // A fresh dictionary is created on each add, so orders collected by an earlier attempt
            // are not carried over.
            documentsToUpdate = new Dictionary<IManufacturingOrder, bool>();
            if (Series == 0)
            {
                SetDefaultSeries();
            }
            // The checks up to CheckNrOfResourcesValue run before any transaction is opened. A
            // rejection there throws without having changed anything.
            AtLeastOneRowMustBeField();
            if (ItemUtils.BrancheEnabled(Token))
            {
                // Every filled line is mapped to the branch of its order. More than one distinct
                // branch means the lines span branches, which is rejected.
                var mors = Lines
                    .Where(p => (p as OperationTimeRecordingLines).IsRowFilled())
                    .Select(k => CylaLia.ProcessForce.API.Tools.ItemUtils.GetMorBranchCode(Token, k.U_BaseEntry))
                    .Distinct();
                if (mors.Count() > 1)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TimeRecordingBranchUnique"), UDOCode);
                }
            }
            CheckPFStatuses();
            RequiredDate();
            EachRowMustBeUnique();
            this.ValidatePositiveTime();
            ValidateCloseTaskField();
            this.ValidatePossibilityRecordOnOperations();
            CheckNrOfResourcesValue();
            // WasTransaction records whether the caller already held a transaction, so that only a
            // transaction started here is opened by this method.
            WasTransaction = ConnectionHolder.InTransaction(Token);
            if (!WasTransaction)
            {
                ConnectionHolder.StartTransaction(Token);
            }
            // Resource task closing and order status changes run only for recordings that are not
            // backflushed.
            if (U_Backflushed == YesNoType.No)
            {
                CloseChildTasksForResource();
                CheckOpenCloseResourceTask();
                ChangeStatusInMorAndcheckLabourResources();
            }
            try
            {
                // Time bookings are posted only when the PostResourcesConfirmation configuration
                // is on. A failure rolls back the open transaction and is rethrown with the same
                // message and the original as the inner exception.
                if (Configuration.ConfigurationHolder.Configuration[Token].PostResourcesConfirmation)
                {
                    TimeBookingsPosting();
                }
            }
            catch (Exception e)
            {
                if (ConnectionHolder.InTransaction(Token))
                {
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw new Exception(e.Message, e);

            }
            // The journal remark is cut to at most 50 characters. A 60-character remark keeps its
            // first 50, and a 50-character one is kept as it is.
            U_JrnlRemark = U_JrnlRemark.Length > 50 ? U_JrnlRemark.Substring(0, 50) : U_JrnlRemark;
            ValidateIfThereIsActiveResourcesOnlyAtMor16();

            return base.BeforeAdd();
        }
        /// <summary>
        /// Rejects the document if any filled line has a resource count of zero or less. A count of
        /// 1 passes and 0 fails.
        /// </summary>
        private void CheckNrOfResourcesValue()
        {
            if (Lines.Count(p => (p as ChildBeans).IsRowFilled() && p.U_NrOfResources <= 0)>0)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TimeRecordingNrOfRscMustBePositive"),UdoName);
            }
        }
        /// <summary>
        /// Rejects the document if any filled line has a negative effort or negative working hours.
        /// Zero durations are accepted.
        /// </summary>
        private void ValidatePositiveTime()
        {
            if (Lines.Count(p => (p as ChildBeans).IsRowFilled() && (p.U_Effort < TimeSpan.Zero || p.U_WorkingHours < TimeSpan.Zero)) > 0)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TImeBoookingLineMustbePositive"), UDOCode);
            }
            
        }
        /// <summary>
        /// Adds a time quantity registration for each quantity on run or setup time lines, and for
        /// each reason row with a quantity. A second registration goes to the machine line whenever
        /// one is set. A single registration object is filled and added again for each entry, so
        /// every field needed is set before each Add.
        /// </summary>
        private void PostQuantityEntires()
        {
            // Every registration gets this value as its source entry, which ties it back to this
            // recording.
            dynamic lastObjectCode = this.GetLastObjectCode();
            ITimeQuantityRegistration timeQuantityRegistration = UdoFactoryClass.CreateDocument(Token, ObjectTypes.TimeQuantityRegistration) as ITimeQuantityRegistration;
            for (int i = 0; i < this.Lines.Count; i++)
            {
                // Lines works as a cursor: the this.Lines properties read the row selected here.
                this.Lines.SetCurrentLine(i);
                // The employee is taken from the first employee time record linked to this line.
                // Without one, U_EmpID becomes 0.
                IOperationTimeRecordingEmployeeTimeRecords EmployeeTimeRecordLine = this.EmployeeTimeRecords.Where(p => p.U_BaseLine == this.Lines.U_LineNum).FirstOrDefault();
                // Rows with neither a receipted quantity nor a temporary one above zero are
                // skipped.
                if ((this.Lines.U_ReceiptedQty <= 0) && (((OperationTimeRecordingLines)this.Lines).TempReceiptedQty <= 0)) continue;
                if (this.Lines.U_TimeType == RecordingTimeType.RunTime || this.Lines.U_TimeType == RecordingTimeType.SetupTime)
                {
                    timeQuantityRegistration.U_BaseEntry = this.Lines.U_BaseEntry;
                    // Temporary values take precedence. With TempReceiptedQty 5, the registration
                    // uses TempBaseLineNum and quantity 5, whatever U_ReceiptedQty holds.
                    if (((OperationTimeRecordingLines)this.Lines).TempReceiptedQty > 0)
                    {
                        timeQuantityRegistration.U_BaseLine = ((OperationTimeRecordingLines)this.Lines).TempBaseLineNum;
                        timeQuantityRegistration.U_Quantity = ((OperationTimeRecordingLines)this.Lines).TempReceiptedQty;
                    }
                    else
                    {
                        timeQuantityRegistration.U_BaseLine = this.Lines.U_BaseLineNum;
                        timeQuantityRegistration.U_Quantity = this.Lines.U_ReceiptedQty;
                    }

                    timeQuantityRegistration.U_Type = TimeBookingTools.GetCharTimeType(this.Lines.U_TimeType).ToString();
                    timeQuantityRegistration.U_Remarks = this.Lines.U_Remarks;
                    timeQuantityRegistration.U_SourceEntry = lastObjectCode;
                    timeQuantityRegistration.U_SourceLine = this.Lines.U_LineNum;
                    timeQuantityRegistration.U_SourceType = "CT_PF_OperTimeRec";
                    timeQuantityRegistration.U_TileCode = this.U_BaseCode;
                    timeQuantityRegistration.U_EmpID = EmployeeTimeRecordLine != null ? EmployeeTimeRecordLine.U_EmplID : 0;
                    timeQuantityRegistration.Add();

                    //resource
                    if (((OperationTimeRecordingLines)this.Lines).BaseMachineLineNum > 0 || ((OperationTimeRecordingLines)this.Lines).TempBaseMachineLineNum > 0)
                    {
                        timeQuantityRegistration.U_BaseEntry = this.Lines.U_BaseEntry;
                        if (((OperationTimeRecordingLines)this.Lines).TempBaseMachineLineNum > 0)
                        {
                            timeQuantityRegistration.U_BaseLine = ((OperationTimeRecordingLines)this.Lines).TempBaseMachineLineNum;
                            timeQuantityRegistration.U_Quantity = ((OperationTimeRecordingLines)this.Lines).TempReceiptedQty;
                        }
                        else
                        {
                            timeQuantityRegistration.U_BaseLine = ((OperationTimeRecordingLines)this.Lines).BaseMachineLineNum;
                            timeQuantityRegistration.U_Quantity = this.Lines.U_ReceiptedQty;
                        }

                        timeQuantityRegistration.U_Type = TimeBookingTools.GetCharTimeType(this.Lines.U_TimeType).ToString();
                        timeQuantityRegistration.U_Remarks = this.Lines.U_Remarks;
                        timeQuantityRegistration.U_SourceEntry = lastObjectCode;
                        timeQuantityRegistration.U_SourceLine = this.Lines.U_LineNum;
                        timeQuantityRegistration.U_SourceType = "CT_PF_OperTimeRec";
                        timeQuantityRegistration.U_TileCode = this.U_BaseCode;
                        timeQuantityRegistration.U_EmpID = EmployeeTimeRecordLine != null ? EmployeeTimeRecordLine.U_EmplID : 0;
                        timeQuantityRegistration.Add();

                    }
                }
                
                
            }

            // Reason rows are matched to their line through U_BaseLine and U_LineNum. Unlike the
            // line loop above, there is no filter on time type here.
            for (int i = 0; i < this.Reasons.Count; i++)
            {
                this.Reasons.SetCurrentLine(i);
                if ((Reasons as ChildBeans).IsRowFilled() == false) continue;

                IOperationTimeRecordingLines line = this.Lines.Where(f => f.U_LineNum == this.Reasons.U_BaseLine).FirstOrDefault();
                // A reason whose line cannot be found, or whose quantities are both zero or less,
                // is skipped without a registration.
                if (line == null) continue;
                IOperationTimeRecordingEmployeeTimeRecords EmployeeTimeRecordLine = this.EmployeeTimeRecords.Where(p => p.U_BaseLine == line.U_LineNum).FirstOrDefault();
                if ((this.Reasons.U_Qty <=0) && (((OperationTimeRecordingReasons)this.Reasons).TempQty <= 0)) continue;

                timeQuantityRegistration.U_BaseEntry = line.U_BaseEntry;
                // When TempQty is above zero, it and the line's temporary base line are used.
                // Otherwise U_Qty and U_BaseLineNum are used.
                if (((OperationTimeRecordingReasons)this.Reasons).TempQty > 0)
                {
                    timeQuantityRegistration.U_BaseLine = ((OperationTimeRecordingLines)line).TempBaseLineNum;
                    timeQuantityRegistration.U_Quantity = ((OperationTimeRecordingReasons)this.Reasons).TempQty;
                }
                else
                {
                    timeQuantityRegistration.U_BaseLine = line.U_BaseLineNum;
                    timeQuantityRegistration.U_Quantity = this.Reasons.U_Qty;
                }

                timeQuantityRegistration.U_Type = TimeBookingTools.GetCharTimeType(line.U_TimeType).ToString();
                timeQuantityRegistration.U_Remarks = line.U_Remarks;
                timeQuantityRegistration.U_SourceEntry = lastObjectCode;
                timeQuantityRegistration.U_SourceLine = line.U_LineNum;
                timeQuantityRegistration.U_SourceType = "CT_PF_OperTimeRec";
                // These registrations also carry the reason code and reason type of the row.
                timeQuantityRegistration.U_ReasonCode = this.Reasons.U_ReasonCode;
                timeQuantityRegistration.U_ReasonType = this.Reasons.U_ReasonType;
                timeQuantityRegistration.U_TileCode = this.U_BaseCode;
                timeQuantityRegistration.U_EmpID = EmployeeTimeRecordLine != null ? EmployeeTimeRecordLine.U_EmplID : 0;
                timeQuantityRegistration.Add();

                //resource
                if (((OperationTimeRecordingLines)line).BaseMachineLineNum > 0 || ((OperationTimeRecordingLines)line).TempBaseMachineLineNum > 0)
                {
                    timeQuantityRegistration.U_BaseEntry = line.U_BaseEntry;
                    if (((OperationTimeRecordingReasons)this.Reasons).TempQty > 0)
                    {
                        timeQuantityRegistration.U_BaseLine = ((OperationTimeRecordingLines)line).TempBaseMachineLineNum;
                        timeQuantityRegistration.U_Quantity = ((OperationTimeRecordingReasons)this.Reasons).TempQty;
                    }
                    else
                    {
                        timeQuantityRegistration.U_BaseLine = ((OperationTimeRecordingLines)line).BaseMachineLineNum;
                        timeQuantityRegistration.U_Quantity = this.Reasons.U_Qty;
                    }

                    timeQuantityRegistration.U_Type = TimeBookingTools.GetCharTimeType(line.U_TimeType).ToString();
                    timeQuantityRegistration.U_Remarks = line.U_Remarks;
                    timeQuantityRegistration.U_SourceEntry = lastObjectCode;
                    timeQuantityRegistration.U_SourceLine = line.U_LineNum;
                    timeQuantityRegistration.U_SourceType = "CT_PF_OperTimeRec";
                    timeQuantityRegistration.U_ReasonCode = this.Reasons.U_ReasonCode;
                    timeQuantityRegistration.U_ReasonType = this.Reasons.U_ReasonType;
                    timeQuantityRegistration.U_TileCode = this.U_BaseCode;
                    timeQuantityRegistration.U_EmpID = EmployeeTimeRecordLine != null ? EmployeeTimeRecordLine.U_EmplID : 0;
                    timeQuantityRegistration.Add();
                }

            }
        }
    }

}
