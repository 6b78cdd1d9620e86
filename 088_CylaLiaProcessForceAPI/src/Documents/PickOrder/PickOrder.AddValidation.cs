/*
 * Sets up a pick order document bean and checks it before it is saved. The constructor maps child
 * tables to matrix ids and child beans, lists dynamic fields, and hooks a row-delete handler. That
 * handler refuses to remove issued lines and deletes the rows that depend on a removed line.
 * BeforeAdd runs its checks in a fixed order, then may turn on auto-issue, and ends by calling the
 * base BeforeAdd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Queries;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Actions;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.PickOrder
{
    internal partial class PickOrder : UDOBean, IPickOrder
    {
        internal string UpdateSource = string.Empty;
        internal bool OriginalEvent = true;
        /// <summary>
        /// Per-instance cache of warehouse code to bin-management flag; IsWhsManageByBins fills it,
        /// so each warehouse is looked up at most once per bean.
        /// </summary>
        internal Dictionary<string, bool> WarhouseBinAnableCache = new Dictionary<string, bool>();

        public PickOrder() : base()
        {
            DocumentType = UDOTypes.Document;
            NewMechanism = true;
            // Keys are child table names and values are matrix ids; each value must match a key in
            // Childs below so table rows reach the right child bean.
            ChildDictionary = new Dictionary<string, string>
            {
                {"CT_PF_POR1", "porRqIMtx"},
                {"CT_PF_POR2", "porPcIMtx"},
                {"CT_PF_POR3", "porRelMtx"},
                {"CT_PF_POR5", "porBinMtx"},
            };
            UDOCode = "CT_PF_PickOrder";
            TableName = "CT_PF_OPOR";
            Childs = new Dictionary<string, ChildBeans>()
            {
                {"porRqIMtx", new PickOrderRequiredItems(true, this)},
                {"porPcIMtx", new PickOrderPickedItems(true, this)},
                {"porRelMtx", new PickOrderRelations(true, this)},
                {"porBinMtx", new PickOrderBinAllocations(true, this)},
            };
            List_DynamicFields = new Dictionary<string, string>
            {
                {"DS_SeriesName", "SrsNameDs"},
                {"DS_UserCode", "UsrCodeDs"},
                {"DS_UserName", "UsrNameDs"},
            };
            this.BeforeDeleteRow += PickOrder_BeforeDeleteRow;
            // Only the required items matrix is listed under the UDO code here.
            MatrixInformation = new Dictionary<string, List<string>>
            {
                {
                    UDOCode, new List<string>()
                    {
                        "porRqIMtx",
                    }
                }
            };
        }



        public override void AfterLoadToFormAltefDataLoad(Form frm)
        {
            // The form mode is changed only when the read-only permission check returns false;
            // otherwise the form stays in the mode it was loaded in.
            if (!Query.Queries.HasReadOnlyPerrmissionForForm(Token, ConnectionHolder.Company.UserSignature, "CT_PF_OPOR"))
            {
                if (U_Status == Enumerators.PickStatus.Closed)
                {
                    // A closed order is shown in view mode, but items "1" and "porStCb" are
                    // enabled again after the mode change.
                    frm.Mode = BoFormMode.fm_VIEW_MODE;
                    frm.Items.Item("1").Enabled = true;
                    frm.Items.Item("porStCb").Enabled = true;
                }
                else
                {
                    frm.Mode = BoFormMode.fm_OK_MODE;
                }
            }
        }

        private void PickOrder_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            // The out flag is always left false, so a delete is blocked only by throwing a
            // UDOException.
            canel = false;
            switch (e.ObjectName)
            {
                case "porRqIMtx":
                {
                    // Moves the required items bean to the row being deleted, so U_LineNum below
                    // reads that row.
                    RequiredItems.SetCurrentLine(e.RowNumber);
                    // Picked lines whose U_ReqItmLn points at the deleted required line; this is a
                    // deferred query, run again on every Contains call.
                    var linenums = PickedItems.Where(p => p.U_ReqItmLn == RequiredItems.U_LineNum).Select(p => p.U_LineNum);
                    // A linked picked line marked issued, as "Y" or "y", stops the whole delete
                    // before anything is removed.
                    if (PickedItems.Where(p => linenums.Contains(p.U_LineNum) && (p.U_Issued == "Y" || p.U_Issued == "y")).Count() > 0)
                    {
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrder_Cannt_remove_Item_It_is_already_Issued"), UDOCode);
                    }

                    List<int> rowNums = new List<int>();
                    for (var i = 0; i < PickedItems.Count; i++)
                    {
                        PickedItems.SetCurrentLine(i);
                        if (linenums.Contains(PickedItems.U_LineNum))
                        {
                            rowNums.Add(i);
                        }
                    }
                    // Deletes from the highest index down so earlier indexes stay valid; for rows
                    // 1 and 3, row 3 goes first, then row 1.
                    rowNums.Reverse();
                    foreach (var indx in rowNums)
                    {
                        PickedItems.DelRowAtPos(indx);
                    }

                    break;
                }
                case "porPcIMtx":
                {
                    // Only an uppercase "Y" counts as issued for a picked line.
                    PickedItems.SetCurrentLine(e.RowNumber);
                    if (PickedItems.U_Issued == "Y")
                    {
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrder_Cannt_remove_Item_It_is_already_Issued"), UDOCode);
                    }
                    // Bin allocations tied to the picked line through U_SnAndBnLine; ToList fixes
                    // the set before any rows are deleted.
                    List<int> linenums = BinAllocations.Where(bn => bn.U_SnAndBnLine == PickedItems.U_LineNum).Select(b => b.U_LineNum).ToList();
                    // Walks backwards for the same reason as above, so deleting a row doesn't
                    // shift rows not yet visited.
                    for (var i = BinAllocations.Count - 1; i >= 0; i--)
                    {
                        BinAllocations.SetCurrentLine(i);
                        if (linenums.Contains(BinAllocations.U_LineNum))
                        {
                            BinAllocations.DelRowAtPos(i);
                        }
                    }


                    break;
                }
            }

            return;
        }

        #region AdditionalMethods

        /// <summary>
        /// On a cache miss, asks ItemUtils and stores the answer; later calls with the same code
        /// return the stored value.
        /// </summary>
        internal bool IsWhsManageByBins(string WhsCode)
        {
            if (!WarhouseBinAnableCache.TryGetValue(WhsCode, out var result))
            {
                result = ItemUtils.CkeckBinEbabledWarehouse(Token, WhsCode);
                WarhouseBinAnableCache.Add(WhsCode, result);
            }

            return result;
        }

        #endregion

        protected override bool BeforeAdd()
        {
            // Starts with a fresh reference list on each add.
            actionReferences = new List<DocRef>();

            // DateTime.MinValue and MaxValue are both treated as an unset date.
            if (U_Date == DateTime.MinValue || U_Date == DateTime.MaxValue)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_EmptyDateValue"), "PickOrder");
            // A series of zero or below means none was chosen, so the default series is fetched.
            if (Series <= 0)
            {
                try
                {
                    Series = GetDefaultSeries();
                    if (Series <= 0)
                    {
                        throw new UDOException("Invalid Series value for Pick Order document.", "PickOrder");
                    }
                }
                catch (SeriesNullException ex)
                {
                    // A SeriesNullException is rethrown as a new one with the same message,
                    // wrapping the original.
                    throw new SeriesNullException(ex.Message, ex);
                }
                catch (Exception ex)
                {
                    // Any other exception becomes the translated no-default-series message,
                    // including the invalid-series UDOException thrown above unless its type
                    // derives from SeriesNullException.
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_NoDefaultSeriesForPickOrder"), ex);
                }
            }

            // The first check that fails throws and stops the add, so the status change, employee
            // and auto-issue steps run only after all checks pass.
            ValidateNegativeQty();

            ValidateAssignmentsRequiredItems();
            CopyRelationsBetweenRelationTableAndColumnInPickedTableBothWays();
            ValidatePickedItemsQuantityZero();
            ValidatePickedItemsQuantity();
            ValidateBranches();
            ChangeStatusToStarted();
            SetEmployee();
            AutoIssueBefore();
            return base.BeforeAdd();
        }

        private void SetEmployee()
        {
            // Zero means no employee; the employee linked to the current user in OHEM is used, and
            // if none is found it stays zero.
            if (U_Employee == 0)
            {
                int UserId = ConnectionHolder.GetCompany(Token).UserSignature;
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OHEM";
                qm.SetSimpleResultFields(new string[] { "empID", "userId" });
                qm.SetSimpleWhereFields(new string[] { "userId" });
                using (var rs = qm.ExecuteSimpleParameters(Token, UserId))
                {
                    if (rs.RecordCount > 0)
                    {
                        U_Employee = rs.Fields.Item("empID").Value;
                    }
                }
            }
        }

        private void ValidateAssignmentsRequiredItems()
        {
            // Only filled rows are checked, so blank trailing matrix rows don't fail the revision
            // or base-line rules.
            var requiredItems = RequiredItems.Where(p => p.IsRowFilled()).ToList();

            foreach (var item in requiredItems)
            {
                if (string.IsNullOrEmpty(item.U_Revision))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrder_RevisionIsRequired", item.U_LineNum, item.U_ItemCode), "PickOrder");
                }

                if (item.U_BaseLineNo <= 0)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_PickOrder_BaseLineNumIsRequired", item.U_LineNum, item.U_ItemCode), "PickOrder");
                }
            }

            // Lines are split by base type, and each group is checked against its own source line
            // table.
            ValidateSourceDocumentLines(
                requiredItems.Where(p => p.U_BaseType == "999000001").ToList(),
                "@CT_PF_MOR3",
                "CT_PF_PickOrder_MORLineNotFound");

            ValidateSourceDocumentLines(
                requiredItems.Where(p => p.U_BaseType == "999000004").ToList(),
                "@CT_PF_MTR3",
                "CT_PF_PickOrder_MTRLineNotFound");
        }

        private void ValidateSourceDocumentLines(List<IPickOrderRequiredItems> items, string tableName, string messageKey)
        {
            // An empty group returns early, which also avoids building a query with an empty IN
            // list.
            if (!items.Any())
            {
                return;
            }

            // Distinct entries make one query per table; for entries 5, 5 and 7 the filter is IN
            // (5,7).
            var docEntries = string.Join(",", items.Select(p => p.U_BaseEntry).Distinct());
            var qm = new QueryManager();
            qm.CommandText = $"SELECT \"DocEntry\", \"U_LineNum\" FROM \"{tableName}\" WHERE \"DocEntry\" IN ({docEntries})";

            // Each (DocEntry, U_LineNum) pair from the source table; a line passes only when its
            // U_BaseEntry and U_BaseLineNo match one pair exactly.
            var availableLines = new HashSet<(int DocEntry, int LineNum)>();
            using (var rs = qm.Execute(Token))
            {
                while (!rs.EoF)
                {
                    availableLines.Add(((int)rs.Fields.Item("DocEntry").Value, (int)rs.Fields.Item("U_LineNum").Value));
                    rs.MoveNext();
                }
            }

            foreach (var item in items)
            {
                if (!availableLines.Contains((item.U_BaseEntry, item.U_BaseLineNo)))
                {
                    throw new UDOException(Translation.GetTranslatedMessage(messageKey, item.U_LineNum, item.U_ItemCode), "PickOrder");
                }
            }
        }

        private void ValidateNegativeQty()
        {
            // Checks every picked row, filled or not; any quantity below zero fails the add.
            if (PickedItems.Any(p => p.U_Quantity < 0))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_NegativeQtyIssue"), "PickOrder");
            }
        }

        private bool IssueMaterials()
        {
            // True when at least one filled required row has a picked quantity above zero.
            return RequiredItems.Any(p => (p as ChildBeans).IsRowFilled() && p.U_PickedQty > 0);
        }

        private void AutoIssueBefore()
        {
            // Auto-issue needs both the configuration flag set to "Y", compared without regard to
            // case, and something picked.
            if (QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_AutoIssue").Equals("Y", StringComparison.CurrentCultureIgnoreCase)
                && IssueMaterials())
            {
                _AutoIssue = true;
                // When a transaction is already open, it only records that and returns without
                // starting a new one.
                if (ConnectionHolder.InTransaction(Token))
                {
                    _wasInTransaction = true;
                    return;
                }

                // Only a save through the database (add or update) starts its own transaction;
                // otherwise the operation is cancelled.
                if (SupportedMethod == SupporteMethod.Add || SupportedMethod == SupporteMethod.Update)
                {
                    ConnectionHolder.StartTransaction(Token);
                }
                else
                {
                    this.Cancel = true;
                }
            }
        }
    }
}
