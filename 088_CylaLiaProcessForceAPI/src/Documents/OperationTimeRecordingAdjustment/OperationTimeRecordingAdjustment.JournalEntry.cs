/*
 * Posts a journal entry for an adjustment document and keeps it tied to the document.
 * CreateJournalEntry dates the entry from U_DocDate, references the document and its manufacturing
 * orders, adds it through the company connection for Token, and writes the new transaction key
 * into the header's U_TransId. CheckJournalEntryRemark later reads that key to copy U_JrnlRemark
 * onto the posted entry. GetAccountType and GetLineBranchCode look up values used when entry lines
 * are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI;
using CylaLia.Core.UI.Menu;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.API.Services;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    partial class OperationTimeRecordingAdjustment : API.Core.UDOBean, IOperationTimeRecordingAdjustment
    {
        #region JournalEntries
        private bool CreateJournalEntry(ref JournalEntries oJournalEntry, int addedLines, List<string> allMorsDocNums)
        {
            bool retVal = false;

            // Nothing is posted unless the entry has lines and the caller counted at least one
            // added line; otherwise the method returns false and writes nothing.
            if (oJournalEntry.Lines.Count > 0 && addedLines > 0)
            {
                oJournalEntry.DueDate = U_DocDate;
                oJournalEntry.ReferenceDate = U_DocDate;
                oJournalEntry.TaxDate = U_DocDate;
                oJournalEntry.VatDate = U_DocDate;
                oJournalEntry.Reference = this.DocNum.ToString();

                string reference2 = string.Empty;
                if (allMorsDocNums.Count() > 0)
                    reference2 = String.Join(", ", allMorsDocNums.ToArray());
                // Reference2 is cut to 50 characters: twelve five-digit numbers joined by ", "
                // give 82 characters, so only the first 50 are kept.
                oJournalEntry.Reference2 = reference2.Count() > 50 ? reference2.Substring(0, 50) : reference2;
                oJournalEntry.Memo = U_JrnlRemark;

                // A nonzero result from Add means failure; the error is read from the same company
                // connection so the message matches this call.
                if (oJournalEntry.Add() != 0)
                {
                    int lErrCode;
                    string errMsg;
                    ConnectionHolder.GetCompany(this.Token).GetLastError(out lErrCode, out errMsg);
                    throw new AtLeastOneRowMustBeFilledException(string.Format("{0}: {1} - {2}", Translation.GetTranslatedMessage("CT_PF_OperTimeRecAdjCantAddJournalEntry"), lErrCode.ToString(), errMsg));
                }

                // GetNewObjectKey is read right after Add, so it returns the key of the entry just
                // posted, which is then stored on the header row given by GetLastObjectCode.
                string transId = ConnectionHolder.GetCompany(this.Token).GetNewObjectKey();

                var query = new QueryManager();
                query.CommandText = string.Format("UPDATE \"@CT_PF_OATR\" SET \"U_TransId\" = {0} WHERE \"DocEntry\" = {1}", Convert.ToInt32(transId), GetLastObjectCode());
                // The recordset is opened only to run the update and is disposed at once.
                using (var oRecordSet = query.Execute(this.Token))
                { }
                retVal = true;
            }
            return retVal;
        }
        private string GetAccountType(string accountCode)
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OACT";
            qm.SetSimpleResultFields("ActType");
            qm.SetSimpleWhereFields("AcctCode");
            using (CTRecordset rs = qm.ExecuteSimpleParameters(this.Token, accountCode))
            {

                // An unknown account code yields an empty string, not an exception.
                if (rs.RecordCount == 0)
                    return "";
                return rs.Fields.Item("ActType").Value;
            }
        }
        #endregion

        #region OnDataEvent helpers
        private void CheckJournalEntryRemark()
        {
            int transId = this.U_TransId;
            dynamic journalEntryBusinessObject = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);
            // If no entry exists for the stored U_TransId, the method does nothing.
            bool JournalEntryExist = journalEntryBusinessObject.GetByKey(transId);
            if (JournalEntryExist)
            {
                string memo = this.U_JrnlRemark;
                if (journalEntryBusinessObject.Memo != memo)
                {
                    journalEntryBusinessObject.Memo = memo;
                    // Every line memo is set to the remark as well as the header memo; the result
                    // of Update is not checked.
                    int t = journalEntryBusinessObject.Lines.Count - 1;
                    for (int i = 0; i <= t; i++)
                    {
                        journalEntryBusinessObject.Lines.SetCurrentLine(i);
                        journalEntryBusinessObject.Lines.LineMemo = memo;
                    }
                    journalEntryBusinessObject.Update();
                }
            }
        }
        #endregion
        /// <summary>
        /// Branch code comes from the manufacturing order referenced by the line's U_MORDocEntry.
        /// </summary>
        private int GetLineBranchCode(IOperationTimeRecordingAdjustmentLines k) => ItemUtils.GetMorBranchCode(this.Token,  k.U_MORDocEntry);
    }
}
