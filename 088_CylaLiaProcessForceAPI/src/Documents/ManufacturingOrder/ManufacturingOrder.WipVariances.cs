/*
 * Posts the work-in-progress variances of a manufacturing order as one journal entry when the
 * order is closed, and checks that each item on the order may be held in its chosen warehouse.
 * CalculateWiPVariancesBefore reads variance rows from a stored query and sums them per account
 * combination. For each non-zero sum it writes a balanced debit and credit pair into the shared
 * oJournalEntry field and counts the pair in addedLines. It then sets CreateVariance and passes
 * the entry to CreateJournalEntry, which adds it to the company only when that flag and the
 * counter allow it, stores the new transaction number in U_JrnlTransId and resets all three
 * fields. ValidateItemWarehouses is separate and throws on the first header or line warehouse that
 * fails.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Costing.Accounting;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Exceptions;

using PostSharp.Patterns.Diagnostics;
using NLog;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        #region Calculate Wip Variance
        /// <summary>
        /// Header dates all take U_CloseDate, while every VAT date uses the company's current date.
        /// The entry is only added to the company in CreateJournalEntry at the very end, so an
        /// exception thrown before that call adds no journal entry.
        /// </summary>
        private bool CalculateWiPVariancesBefore()
        {
            var data = new List<WarianceAccountData>();
            bool retValue = false;
            // The branch code is looked up only when branches are enabled; the -1 default never
            // reaches a line because each BPLID assignment below is gated on the same flag.
            bool brancheEnabled = CylaLia.Core.DI.Tools.ItemUtils.BrancheEnabled(Token);
            int branchCode = -1;
            if (brancheEnabled)
            {
                branchCode = Tools.ItemUtils.GetMorBranchCode(Token, DocEntry);
            }

            // The memo is cut to its first 50 characters and reused for the header and every line
            // memo; a 62-character translated text, for example, keeps characters 0 to 49.
            string memo = CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MORVipVarianceLineMemo", DocNum).ToString();
            if (memo.Length > 50)
                memo = memo.Substring(0, 50);

            try
            {
                // Both company flags count as set only when equal to "Y", compared
                // case-insensitively, so "y" also counts and an empty value does not.
                bool mode = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "UseProdPL").Equals("Y", StringComparison.InvariantCultureIgnoreCase);
                bool closeWip = QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "CloseWipV").Equals("Y", StringComparison.InvariantCultureIgnoreCase);

                oJournalEntry = (JournalEntries)ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oJournalEntries);
                oJournalEntry.TaxDate = U_CloseDate;
                oJournalEntry.ReferenceDate = U_CloseDate;
                oJournalEntry.Memo = memo;
                oJournalEntry.VatDate = ConnectionHolder.GetCompanyDate(Token);

                oJournalEntry.UserFields.Fields.Item("U_TransType").Value = TransTypesEnum.ttClosingBalance.ToString();
                string VarianceAccount = "";
                // The variance account is resolved from the order's own item and warehouse for
                // both source and target. It is required even when offset accounts replace it as
                // the contra account on every row.
                VarianceAccount = AccountPickerAdvanced.GetVarianceAccount(Token, this.U_ItemCode, this.U_Warehouse, this.U_ItemCode, this.U_Warehouse, U_CloseDate);
                if (string.IsNullOrEmpty(VarianceAccount))
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MORVIPVarianceAccountMissing"), UdoTableName);
                oJournalEntry.DueDate = U_CloseDate;
                bool useOffsetAccounts = false;
                // Offset accounts are used only when UseProdPL is on and CloseWipV is off; in the
                // other three combinations every row's contra account is the single variance
                // account.
                if (mode && !closeWip)
                {
                    useOffsetAccounts = true;
                }
                // Each row holds one variance amount in column Roznica together with its account,
                // project, five distribution codes, type, and offset item or resource with its
                // warehouse. All rows are copied into data and their accounts resolved before any
                // journal line is written.
                using (CTRecordset resultRecordset = Queries.Query.TechnologyQueries.CallCT_PF_CalculateWiPVariancesOnMORClose(Token, DocEntry))
                {

                    if (resultRecordset.RecordCount > 0)
                    {

                        resultRecordset.MoveFirst();
                        while (!resultRecordset.EoF)
                        {
                            var wiat = new WarianceAccountData();
                            wiat.difference = resultRecordset.Fields.Item("Roznica").Value;
                            wiat.Project = resultRecordset.Fields.Item("Project").Value;
                            wiat.OcrCode = resultRecordset.Fields.Item("OcrCode").Value;
                            wiat.OcrCode2 = resultRecordset.Fields.Item("OcrCode2").Value;
                            wiat.OcrCode3 = resultRecordset.Fields.Item("OcrCode3").Value;
                            wiat.OcrCode4 = resultRecordset.Fields.Item("OcrCode4").Value;
                            wiat.OcrCode5 = resultRecordset.Fields.Item("OcrCode5").Value;
                            wiat.type = resultRecordset.Fields.Item("Type").Value;
                            wiat.rscOrItemCode = resultRecordset.Fields.Item("WipOffsetItem").Value;
                            wiat.whsCode = resultRecordset.Fields.Item("WipOffsetWhse").Value;
                            wiat.act = resultRecordset.Fields.Item("AcctCode").Value;
                            if (useOffsetAccounts)
                            {

                                // Rows of type "R" take the WIP offset account of the resource
                                // named in WipOffsetItem. Any other type takes the WIP P&L offset
                                // account derived from the order's item and warehouse together
                                // with the row's offset item and warehouse.
                                if (wiat.type.Equals("R") == true)
                                {
                                    wiat.FinalContrAccount = CylaLia.Core.DI.Tools.Accounting.AccountPicker.GetResourceOffsetAccounts(
                                                                                                                                    wiat.rscOrItemCode,
                                                                                                                                    DocEntry
                                                                                                                                    , U_CloseDate
                                                                                                                                    , Token).WIPOffsetAccount;
                                }
                                else
                                {
                                    wiat.FinalContrAccount = AccountPickerAdvanced.GetOffsetWIPPLAccount(
                                                                                                        U_ItemCode
                                                                                                        , U_Warehouse
                                                                                                        , wiat.rscOrItemCode
                                                                                                        , wiat.whsCode
                                                                                                        , U_CloseDate
                                                                                                        , Token);
                                }
                            }
                            else
                                wiat.FinalContrAccount = VarianceAccount;
                            // Both account types are stored per row so that the grouping loop can
                            // decide for each side separately whether distribution codes are
                            // copied.
                            wiat.AccountType = CylaLia.Core.DI.Tools.ItemUtils.GetAcctType(Token, wiat.act);
                            wiat.FinalAccountType = CylaLia.Core.DI.Tools.ItemUtils.GetAcctType(Token, wiat.FinalContrAccount);
                            data.Add(wiat);
                            resultRecordset.MoveNext();
                        }
                    }
                }

                // Rows are grouped by account, contra account, ConsiderOcr result, the five
                // distribution codes and project, and their amounts summed; groups that net to
                // zero are dropped. Example: rows of 30 and -10 with one key give a single group
                // of 20, while 15 and -15 give no group.
                foreach (var e in
                                 data.GroupBy(p => new { Account = p.act, ContrAccount = p.FinalContrAccount, ConsiderOcr = p.ConsiderOcr(), Occ = p.OcrCode, Occ2 = p.OcrCode2, Occ3 = p.OcrCode3, Occ4 = p.OcrCode4, Occ5 = p.OcrCode5, Project = p.Project }, (p, k) => new { Key = p, lst = k, Value = k.Sum(w => w.difference) }).Where(p => p.Value != 0))
                {
                    oJournalEntry.Lines.AccountCode = e.Key.Account;
                    // Taking the first row's account type is enough for the group, because that
                    // type is computed from act and act is part of the grouping key.
                    string accountType = e.lst.First().AccountType;
                    // The sign of the sum picks the side. A sum of 20 debits the account 20 and
                    // credits the contra account 20; a sum of -5 credits the account 5 and debits
                    // the contra account 5, so each pair balances.
                    if (e.Value > 0)
                    {
                        oJournalEntry.Lines.Debit = e.Value;
                        oJournalEntry.Lines.Credit = 0;
                    }
                    else
                    {
                        oJournalEntry.Lines.Debit = 0;
                        oJournalEntry.Lines.Credit = e.Value * -1;
                    }
                    oJournalEntry.Lines.LineMemo = memo;
                    oJournalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = DocEntry;
                    oJournalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = DocNum;
                    if (!string.IsNullOrEmpty(e.Key.Project))
                    {
                        oJournalEntry.Lines.ProjectCode = e.Key.Project;
                    }
                    // Distribution codes are copied only when the account type is not "N", and
                    // then only the non-empty ones.
                    if (accountType != "N")
                    {
                        if (!string.IsNullOrEmpty(e.Key.Occ))
                        {
                            oJournalEntry.Lines.CostingCode = e.Key.Occ;
                        }
                        if (!string.IsNullOrEmpty(e.Key.Occ2))
                        {
                            oJournalEntry.Lines.CostingCode2 = e.Key.Occ2;
                        }
                        if (!string.IsNullOrEmpty(e.Key.Occ3))
                        {
                            oJournalEntry.Lines.CostingCode3 = e.Key.Occ3;
                        }
                        if (!string.IsNullOrEmpty(e.Key.Occ4))
                        {
                            oJournalEntry.Lines.CostingCode4 = e.Key.Occ4;
                        }
                        if (!string.IsNullOrEmpty(e.Key.Occ5))
                        {
                            oJournalEntry.Lines.CostingCode5 = e.Key.Occ5;
                        }
                    }
                    if (brancheEnabled)
                    {
                        oJournalEntry.Lines.BPLID = branchCode;
                    }

                    oJournalEntry.Lines.VatDate = ConnectionHolder.GetCompanyDate(Token);
                    // Add appends the filled line and moves the cursor to a fresh one, so the
                    // contra line below is written as a separate line.
                    oJournalEntry.Lines.Add();

                    // The contra line mirrors the first with debit and credit swapped and carries
                    // the same memo, order reference, project and branch. Its distribution codes
                    // depend on the contra account's own type.
                    oJournalEntry.Lines.AccountCode = e.Key.ContrAccount;
                    string finalAccountType = e.lst.First().FinalAccountType;
                    if (e.Value > 0)
                    {
                        oJournalEntry.Lines.Debit = 0;
                        oJournalEntry.Lines.Credit = e.Value;
                    }
                    else
                    {
                        oJournalEntry.Lines.Debit = e.Value * -1;
                        oJournalEntry.Lines.Credit = 0;
                    }
                    oJournalEntry.Lines.LineMemo = memo;
                    oJournalEntry.Lines.UserFields.Fields.Item("U_MOREntry").Value = DocEntry;
                    oJournalEntry.Lines.UserFields.Fields.Item("U_MORDocNum").Value = DocNum;
                    if (!string.IsNullOrEmpty(e.Key.Project))
                    {
                        oJournalEntry.Lines.ProjectCode = e.Key.Project;
                    }
                    if (finalAccountType != "N")
                    {
                        if (!string.IsNullOrEmpty(e.Key.Occ))
                        {
                            oJournalEntry.Lines.CostingCode = e.Key.Occ;

                        }
                        if (!string.IsNullOrEmpty(e.Key.Occ2))
                        {
                            oJournalEntry.Lines.CostingCode2 = e.Key.Occ2;

                        }
                        if (!string.IsNullOrEmpty(e.Key.Occ3))
                        {
                            oJournalEntry.Lines.CostingCode3 = e.Key.Occ3;

                        }
                        if (!string.IsNullOrEmpty(e.Key.Occ4))
                        {
                            oJournalEntry.Lines.CostingCode4 = e.Key.Occ4;

                        }
                        if (!string.IsNullOrEmpty(e.Key.Occ5))
                        {
                            oJournalEntry.Lines.CostingCode5 = e.Key.Occ5;

                        }
                    }
                    if (brancheEnabled)
                    {
                        oJournalEntry.Lines.BPLID = branchCode;
                    }

                    oJournalEntry.Lines.VatDate = ConnectionHolder.GetCompanyDate(Token);
                    oJournalEntry.Lines.Add();

                    // addedLines counts pairs; when every group netted to zero it stays 0 and
                    // CreateJournalEntry adds nothing.
                    addedLines++;
                }
                // CreateVariance must be set right before the call, because CreateJournalEntry
                // requires it and clears it in its finally block.
                CreateVariance = true;
                this.CreateJournalEntry(ref oJournalEntry);

            }
            catch (System.Exception ex)
            {
                // The rethrown exception keeps the message and holds the original as its inner
                // exception, but callers see the base Exception type.
                throw new System.Exception(ex.Message, ex);
            }
            return retValue;
        }
        private void CalculateVipVarianceAfter() { }
        /// <summary>
        /// Adds the entry only when CreateVariance is set, the entry has lines and addedLines is
        /// positive; otherwise it returns false without adding. The caller passes the field of the
        /// same name by ref, so the null assigned in finally also clears that field.
        /// </summary>
        private bool CreateJournalEntry(ref JournalEntries oJournalEntry)
        {
            try
            {
                bool retValue = false;

                if (CreateVariance && oJournalEntry.Lines.Count > 0 && addedLines > 0)
                {
                    oJournalEntry.Reference2 = DocNum.ToString();
                    // U_JrnlTransId first takes the entry's Number. After a successful add it is
                    // replaced by the new object's key when the new object type is "30", the
                    // journal entry object type.
                    U_JrnlTransId = oJournalEntry.Number;
                    // A non-zero result from Add means failure; the company's last error code and
                    // text follow the translated message in the thrown exception.
                    if (oJournalEntry.Add() != 0)
                    {
                        int num;
                        string text;
                        ConnectionHolder.GetCompany(Token).GetLastError(out num, out text);
                        throw new Exception(string.Format("{0}: {1} - {2}", (object)Translation.GetTranslatedMessage("CT_PF_MORClosingJournalError"), (object)num, (object)text));
                    }
                    string empty;
                    // GetNewObjectCode returns the key of the object just added as a string, which
                    // is parsed to an int below.
                    ConnectionHolder.GetCompany(Token).GetNewObjectCode(out empty);
                    ConnectionHolder.GetCompany(Token).GetNewObjectKey();
                    if (ConnectionHolder.GetCompany(Token).GetNewObjectType() == "30")
                    {
                        U_JrnlTransId = int.Parse(empty);
                    }
                    retValue = true;
                }
                return retValue;

            }
            catch (System.Exception ex)
            {

                throw new System.Exception(ex.Message, ex);
            }
            finally
            {
                // These resets run whether the add succeeded, failed or was skipped, so a later
                // call starts with no leftover flag, line count or entry object.
                CreateVariance = false;
                addedLines = 0;
                oJournalEntry = null;
            }

        }

        #endregion

        /// <summary>
        /// Skipped entirely during InternalUpdate. Otherwise the header item and every non-empty
        /// item code in Items, Scraps and Coproducts must be valid in its own warehouse.
        /// </summary>
        private void ValidateItemWarehouses()
        {
            if (InternalUpdate) return;

            // Union and Distinct collect each item code once, without empty ones, so a single
            // locked lookup returns for each item its list of pairs of warehouse code and flag.
            var items = Items.Select(p => p.U_ItemCode).Union(
                                                                Coproducts.Select(p => p.U_ItemCode)).Union(
                                                                                                             Scraps.Select(p => p.U_ItemCode)).Union(
                                                                                                                                                      new string[] { U_ItemCode });
            items = items.Distinct().Where(p => !string.IsNullOrEmpty(p));

            var itemWarehouses = CylaLia.Core.DI.Tools.ItemUtils.GetItemWarehousesLocked(Token, items);

            // A warehouse passes when it appears in the item's list, compared case-insensitively,
            // and its second value is not true; a true value raises the drop-ship message instead.
            if (!itemWarehouses[U_ItemCode].Any(p => p.Item1.Equals(U_Warehouse, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemWarehouseHeader", U_Warehouse, U_ItemCode), UDOCode);
            }
            if (itemWarehouses[U_ItemCode].First(p => p.Item1.Equals(U_Warehouse, StringComparison.InvariantCultureIgnoreCase)).Item2 == true)
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DropShipWarehouseBlockMO", U_ItemCode, U_Warehouse), UDOCode);

            }

            // Items, then Scraps, then Coproducts are checked in turn, each with its own message
            // for a missing warehouse; the first failure throws and stops the remaining checks.
            foreach (var item in (from p in Items where !string.IsNullOrEmpty(p.U_ItemCode) select p))
            {
                if (!itemWarehouses[item.U_ItemCode].Any(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)))
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemWarehouseItems", item.U_WhsCode, item.U_ItemCode), UDOCode);
                }
                if (itemWarehouses[item.U_ItemCode].First(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)).Item2 == true)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DropShipWarehouseBlockMO", item.U_ItemCode, item.U_WhsCode), UDOCode);

                }

            }

            foreach (var item in (from p in Scraps where !string.IsNullOrEmpty(p.U_ItemCode) select p))
            {
                if (!itemWarehouses[item.U_ItemCode].Any(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)))
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemWarehouseScrap", item.U_WhsCode, item.U_ItemCode), UDOCode);
                }
                if (itemWarehouses[item.U_ItemCode].First(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)).Item2 == true)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DropShipWarehouseBlockMO", item.U_ItemCode, item.U_WhsCode), UDOCode);

                }
            }
            foreach (var item in (from p in Coproducts where !string.IsNullOrEmpty(p.U_ItemCode) select p))
            {
                if (!itemWarehouses[item.U_ItemCode].Any(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)))
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ItemWarehouseCoproduct", item.U_WhsCode, item.U_ItemCode), UDOCode);
                }
                if (itemWarehouses[item.U_ItemCode].First(p => p.Item1.Equals(item.U_WhsCode, StringComparison.InvariantCultureIgnoreCase)).Item2 == true)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DropShipWarehouseBlockMO", item.U_ItemCode, item.U_WhsCode), UDOCode);

                }
            }
        }
    }
}
