/*
 * Builds an SAP Business One journal entry that posts profit-and-loss offsets for a goods receipt
 * or goods issue. CreateProfitAndLossJournalEntryFor queries the source lines for the document and
 * creates the oJournalEntries object only when rows come back. For each row it calls
 * AddProfitNadLossJournalEntryLines, which appends a balancing credit and debit pair. Header
 * fields are filled after the recordset is disposed. The entry is returned without being added to
 * the database.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Costing.Accounting;
using SAPbobsCOM;
using System;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Queries;
namespace CylaLia.ProcessForce.API.Tools
{
    public static class ProfitAndLossJournalTools
    {
        /// <summary>
        /// Returns null with isJournalLinesAdded false when the query yields no rows; otherwise it
        /// returns the filled but unsaved entry. The header Reference2 is set only when the first
        /// row has a positive U_MORDocNum and no later positive value differs. For example, values
        /// 12, 0, 12 give "12", while 12 and 15 leave it unset.
        /// </summary>
        public static JournalEntries CreateProfitAndLossJournalEntryFor(string Token, TransactionType transactionType, int docEntry, int JurnalEntrySeries,
            DateTime TaxDate, DateTime DocDate, string JurnalMemo, int U_BaseRef, out bool isJournalLinesAdded)
        {
            JournalEntries jEntries;

            jEntries = null;
            isJournalLinesAdded = false;
            // Any transaction type other than GoodsReceipt is queried and labelled as a goods
            // issue.
            string sqlTransType = (transactionType == TransactionType.GoodsReceipt) ? "59" : "60";
            CTRecordset rec = Queries.Query.SystemQueries.GetLinesForProfitAndLossJorunalEntry(Token, docEntry, sqlTransType);
            try
            {
                ICTFields rs = rec.Fields;

                if (rec.RecordCount > 0)
                {
                    jEntries = (JournalEntries)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);
                    int chlid = 0;
                    isJournalLinesAdded = true;
                    bool enableBranches = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);

                    // The header Reference and the starting MOR number are taken from the first
                    // row, so the cursor must be there before they are read.
                    rec.MoveFirst();
                    jEntries.Reference = rs.Item("Ref1").Value.ToString();
                    chlid = rs.Item("U_MORDocNum").Value;
                    JournalEntries_Lines jlines = jEntries.Lines;

                    while (!rec.EoF)
                    {
                        // The lines are added before the MOR comparison, and both read the same
                        // current row.
                        AddProfitNadLossJournalEntryLines(Token, transactionType, rec, jlines, enableBranches, DocDate);

                        if (chlid > 0)
                        {
                            int newChlid = rs.Item("U_MORDocNum").Value;
                            if (newChlid > 0 & newChlid != chlid)
                                chlid = 0;
                        }
                        rec.MoveNext();
                    }
                    if (chlid > 0)
                    {
                        jEntries.Reference2 = chlid.ToString();
                    }
                }
                else
                    return jEntries;
            }
            finally
            {
                // Runs on the early null return and also when a line helper throws, so the
                // recordset is always released.
                if (rec != null)
                    (rec as IDisposable).Dispose();
            }
            // The header fields are set here, after disposal; jEntries is non-null because the
            // empty case already returned.
            Fields fields = jEntries.UserFields.Fields;
            jEntries.Series = JurnalEntrySeries;
            jEntries.TaxDate = TaxDate;
            // The due date reuses the tax date, not the document date.
            jEntries.DueDate = TaxDate;
            jEntries.Memo = JurnalMemo;
            jEntries.VatDate = DocDate;
            jEntries.ReferenceDate = DocDate;
            fields.Item("U_BaseRef").Value = U_BaseRef;
            //Dodaję typ transakcji do dokumentu
            fields.Item("U_TransType").Value = transactionType == TransactionType.GoodsReceipt ? "P&L GR" : "P&L GI";

            return jEntries;
        }

        /// <summary>
        /// Writes two lines per row with the same amount, one as a credit and one as a debit, with
        /// the accounts swapped, so each row balances on its own. Missing accounts are resolved
        /// through AccountPickerAdvanced before anything is written.
        /// </summary>
        private static void AddProfitNadLossJournalEntryLines(string Token, TransactionType transactionType, CTRecordset rec, JournalEntries_Lines jlines, bool enableBranches, DateTime DocDate)
        {

            ICTFields rs = rec.Fields;
            string account = rs.Item("Account").Value;
            string contraAccount = rs.Item("ContraAct").Value;
            // With no account from the query, the inventory offset P&L account is looked up from
            // the component item and warehouse. On failure only the inner message is kept,
            // inserted into the translated text.
            if (String.IsNullOrEmpty(account))
            {
                string itemCode = rs.Item("Component").Value;
                string whs = rs.Item("ComponentWhs").Value;
                try
                {
                    account = CylaLia.ProcessForce.API.Costing.Accounting.AccountPickerAdvanced.GetAdvAccount(Token, itemCode, whs, DocDate, InventoryAccountTypeEnum.iatInventoryOffsetProfitAndLoss);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(Translation.GetTranslatedMessage("CT_PF_ProfitAndLossAccountWipArentDefinied"), ex.Message));
                }
            }
            // The contra account falls back the same way, using the WIP item and warehouse and the
            // WIP offset P&L account type.
            if (String.IsNullOrEmpty(contraAccount))
            {
                string itemCode = rs.Item("WipItem").Value;
                string whs = rs.Item("WipWhse").Value;
                try
                {
                    contraAccount = CylaLia.ProcessForce.API.Costing.Accounting.AccountPickerAdvanced.GetAdvAccount(Token, itemCode, whs, DocDate, InventoryAccountTypeEnum.iatWipOffsetProfitAndLoss);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(Translation.GetTranslatedMessage("CT_PF_ProfitAndLossAccountInvArentDefinied"), ex.Message));
                }
            }


            double debit = rs.Item("Debit").Value;
            double credit = rs.Item("Credit").Value;

            // The positive side wins. Debit 10 and Credit 3 give 10; Debit 0 and Credit 25.5 give
            // 25.5. If neither is positive, the credit value is used as it stands.
            double amount = debit > 0 ? debit : credit;

            int RefDocEntry = rs.Item("Ref1").Value;
            int RefLineId = rs.Item("Ref2").Value;

            string Project = rs.Item("Project").Value;
            string OcrCode = rs.Item("OcrCode").Value;
            string OcrCode2 = rs.Item("OcrCode2").Value;
            string OcrCode3 = rs.Item("OcrCode3").Value;
            string OcrCode4 = rs.Item("OcrCode4").Value;
            string OcrCode5 = rs.Item("OcrCode5").Value;
            int U_LineNumRef = rs.Item("U_LineNumRef").Value;
            int U_MOREntry = rs.Item("U_MOREntry").Value;
            int U_MORDocNum = rs.Item("U_MORDocNum").Value;

            // For a receipt, the credit line posts to the component account; for an issue, it
            // posts to the WIP-side account. The debit line below mirrors whichever choice is made
            // here.
            if (transactionType == TransactionType.GoodsReceipt)
            {
                jlines.AccountCode = account;
                jlines.ContraAccount = contraAccount;
            }
            else
            {
                jlines.AccountCode = contraAccount;
                jlines.ContraAccount = account;
            }
            jlines.Debit = 0;
            jlines.Credit = amount;

            // Empty dimension and project values are skipped, so those properties are not assigned
            // for this line.
            if (!string.IsNullOrEmpty(OcrCode))
                jlines.CostingCode = OcrCode;
            if (!string.IsNullOrEmpty(OcrCode2))
                jlines.CostingCode2 = OcrCode2;
            if (!string.IsNullOrEmpty(OcrCode3))
                jlines.CostingCode3 = OcrCode3;
            if (!string.IsNullOrEmpty(OcrCode4))
                jlines.CostingCode4 = OcrCode4;
            if (!string.IsNullOrEmpty(OcrCode5))
                jlines.CostingCode5 = OcrCode5;
            if (!string.IsNullOrEmpty(Project))
                jlines.ProjectCode = Project;

            Fields userFields = jlines.UserFields.Fields;
            jlines.Reference1 = RefDocEntry.ToString();
            jlines.Reference2 = RefLineId.ToString();

            userFields.Item("U_LineNumRef").Value = U_LineNumRef;
            userFields.Item("U_MOREntry").Value = U_MOREntry;
            userFields.Item("U_MORDocNum").Value = U_MORDocNum;
            // This overwrites the Reference2 set just above, so the line's Reference2 ends up
            // holding the MOR document number.
            jlines.Reference2 = U_MORDocNum.ToString();
            if (enableBranches)
                jlines.BPLID = ItemUtils.GetMorBranchCode(Token, U_MOREntry);
            jlines.VatDate = DocDate;
            // Add appends a new line and makes it current, so the settings that follow fill the
            // debit line.
            jlines.Add();

            if (transactionType == TransactionType.GoodsReceipt)
            {
                jlines.AccountCode = contraAccount;
                jlines.ContraAccount = account;
            }
            else
            {
                jlines.AccountCode = account;
                jlines.ContraAccount = contraAccount;
            }
            jlines.Debit = amount;
            jlines.Credit = 0;

            // The dimensions, references and user fields are set again because they now apply to
            // the new current line.
            if (!string.IsNullOrEmpty(OcrCode))
                jlines.CostingCode = OcrCode;
            if (!string.IsNullOrEmpty(OcrCode2))
                jlines.CostingCode2 = OcrCode2;
            if (!string.IsNullOrEmpty(OcrCode3))
                jlines.CostingCode3 = OcrCode3;
            if (!string.IsNullOrEmpty(OcrCode4))
                jlines.CostingCode4 = OcrCode4;
            if (!string.IsNullOrEmpty(OcrCode5))
                jlines.CostingCode5 = OcrCode5;
            if (!string.IsNullOrEmpty(Project))
                jlines.ProjectCode = Project;

            jlines.Reference1 = RefDocEntry.ToString();
            jlines.Reference2 = RefLineId.ToString();
            userFields.Item("U_LineNumRef").Value = U_LineNumRef;
            userFields.Item("U_MOREntry").Value = U_MOREntry;
            userFields.Item("U_MORDocNum").Value = U_MORDocNum;
            jlines.Reference2 = U_MORDocNum.ToString();

            if (enableBranches)
                jlines.BPLID = ItemUtils.GetMorBranchCode(Token, U_MOREntry);
            jlines.VatDate = DocDate;
            // This leaves a fresh current line, which the next row writes into.
            jlines.Add();
        }

    }
}
