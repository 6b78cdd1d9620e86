/*
 * Posts the SAP Business One journal entry for an operation time recording and provides the
 * lookups it needs. CreateJournalEntry calls UpdateJournalReferences first, then fills the dates,
 * reference and memo on the caller's JournalEntries object. It adds the entry and stores the new
 * transaction key in U_TransId. Other helpers compute the next DocNum or DocEntry from the table
 * maximum, translate time types, build translated memos, read account types from OACT, follow
 * adjustment chains and resolve branch codes.
 */
using System;
using System.Linq;
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools;
using NLog;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Attributes;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        /// <returns>The next document DocNum.</returns>
        private int GetNextDocumentDocNum()
        {
            int result = 0;
            QueryManager qm = new QueryManager();

            qm.CommandText = @"SELECT MAX(""DocNum"") FROM ""@CT_PF_OOTR""";

            qm.Execute(this.Token);

            // When a row comes back, the result is the current maximum plus one, so a highest
            // DocNum of 41 gives 42. Otherwise the result stays 0.
            if (qm.RecordSet.RecordCount > 0)
                result = qm.RecordSet.Fields.Item(0).Value + 1;

            return result;
        }

        /// <returns>The next document DocEntry.</returns>
        private int GetNextDocumentDocEntry()
        {
            int result = 0;
            QueryManager qm = new QueryManager();

            qm.CommandText = @"SELECT MAX(""DocEntry"") FROM ""@CT_PF_OOTR""";

            qm.Execute(this.Token);

            // Same max-plus-one rule as for DocNum, applied to DocEntry.
            if (qm.RecordSet.RecordCount > 0)
                result = qm.RecordSet.Fields.Item(0).Value + 1;

            return result;
        }

        private string GetTimeTypeTrans(RecordingTimeType u_TimeType)
        {
            // Only the four known time types get a translated name. Any other value gives an empty
            // string.
            if (u_TimeType == RecordingTimeType.QueueTime)
                return Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_QueueTimeName");
            else if (u_TimeType == RecordingTimeType.RunTime)
                return Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_RunTimeName");
            else if (u_TimeType == RecordingTimeType.SetupTime)
                return Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_SetupTimeName");
            else if (u_TimeType == RecordingTimeType.StockTime)
                return Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_StockTimeName");
            return "";
        }

        private string PrepareMemo(string type, params object[] tab)
        {
            System.Text.StringBuilder stringBuilderMemo = new System.Text.StringBuilder();
            foreach (var value in tab)
            {
                // Each value is followed by a comma. Values 5 and "RunTime" build "5,RunTime,".
                stringBuilderMemo.Append($@"{value},");
            }

            // Drops the trailing comma, so "5,RunTime," becomes "5,RunTime". With no values the
            // memo is empty, and the joined text is passed as the argument of the translated
            // message named by type.
            string memo = string.IsNullOrEmpty(stringBuilderMemo.ToString()) ? "" : stringBuilderMemo.ToString().Substring(0, stringBuilderMemo.Length - 1);

            return Translation.GetTranslatedMessage(type, memo);
        }

        private bool CreateJournalEntry(ref JournalEntries oJournalEntry, int addedLines)
        {
            bool result = false;
            // Runs before the check below, so it happens even when nothing is posted.
            UpdateJournalReferences();
            // With no lines, or when addedLines is zero or negative, nothing is added and the
            // method returns false without raising an error.
            if (oJournalEntry.Lines.Count > 0 && addedLines > 0)
            {
                oJournalEntry.DueDate = U_PostingDate;
                oJournalEntry.ReferenceDate = U_PostingDate;
                oJournalEntry.TaxDate = U_DocDate;
                oJournalEntry.VatDate = U_DocDate;
                // The reference is the next DocNum, computed from the table at the moment of
                // posting.
                oJournalEntry.Reference = GetNextDocumentDocNum().ToString();
                // A remark longer than 50 characters is cut to its first 49 characters. Shorter
                // remarks are kept whole.
                oJournalEntry.Memo = U_JrnlRemark.Length > 50 ? U_JrnlRemark.Substring(0, 49) : U_JrnlRemark;
                oJournalEntry.UserFields.Fields.Item("U_TransType").Value = "Time";

                // Add returns a nonzero code on failure. The company's last error code and message
                // are then appended to the translated text of the thrown exception.
                if (oJournalEntry.Add() != 0)
                {
                    ConnectionHolder.GetCompany(this.Token).GetLastError(out int oECode, out string oEMsg);
                    throw new AtLeastOneRowMustBeFilledException($@"{Translation.GetTranslatedMessage("CT_PF_OperTimeRecCantAddJournalEntry")}: {oECode} - {oEMsg}");

                }
                else
                {
                    // After a successful Add, the new object key is the added entry's key, stored
                    // as an integer in U_TransId.
                    string newObjKey = ConnectionHolder.GetCompany(this.Token).GetNewObjectKey();
                    U_TransId = Convert.ToInt32(newObjKey);
                    result = true;
                }
            }
            return result;
        }

        private string GetAccountType(string accountCode)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OACT";
            qm.SetSimpleResultFields("ActType");
            qm.SetSimpleWhereFields("AcctCode");

            using (CTRecordset rs = qm.ExecuteSimpleParameters(this.Token, accountCode))
            {
                // An unknown account code yields an empty string instead of an account type.
                if (rs.RecordCount == 0)
                {
                    return "";
                }

                return rs.Fields.Item("ActType").Value;
            }
        }

        [Log(AttributeExclude = false, ProfileName = "extreeme")]
        public int GetLastCorrectedDocEntry(int docentry, string Type)
        {
            int result = 0;
            // A recording with no adjustment pointing at it returns 0. If it has one, the chain is
            // followed through adjustment documents. Example: recording 10 is adjusted by 20, and
            // 20 is adjusted by 35. The calls go 10, then 20, then 35, and the result is 35.
            if (Type == "CT_PF_OperTimeRec")
            {
                int adjustmentEntry = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OATR", "DocEntry", new string[] { "U_BaseEntry", "U_BaseType" }, docentry, Type);
                if (adjustmentEntry != 0)
                {
                    result = GetLastCorrectedDocEntry(adjustmentEntry, "CT_PF_OperTRecAdj");
                }
                else
                {
                    result = 0;
                }
            }
            else
            {
                int nextAdjustmentEntry = QueryManager.ExecuteSimpleQuery<int>(Token, "@CT_PF_OATR", "DocEntry", new string[] { "U_BaseEntry", "U_BaseType" }, docentry, Type);
                // For an adjustment that nothing else references, the result is that adjustment's
                // own DocEntry. A query result of 0 is treated as no further adjustment.
                if (nextAdjustmentEntry == 0)
                {
                    result = docentry;
                }
                else
                {
                    result = GetLastCorrectedDocEntry(nextAdjustmentEntry, "CT_PF_OperTRecAdj");
                }
            }
            return result;
        }

        private int GetBranchCode(IOperationTimeRecordingLines k)
        {
            // The branch is resolved from the line's U_BaseEntry through
            // ItemUtils.GetMorBranchCode.
            return ItemUtils.GetMorBranchCode(this.Token, k.U_BaseEntry);
        }
    }
}
