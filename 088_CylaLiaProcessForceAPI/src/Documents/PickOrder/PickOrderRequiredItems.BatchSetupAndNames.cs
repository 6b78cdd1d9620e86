/*
 * Allocates picked quantity for this required item across batch rows of a recordset, writing
 * picked-item lines and, for the by-bin variant, bin-allocation lines on the pick order; it also
 * looks up a business partner name and a warehouse on-hand quantity. Both batch methods read the
 * same configuration option, walk the recordset forward, skip rows flagged "NoAutoAllc" = "Y", and
 * give each batch the smaller of what is still needed and what it has free. Each returns the
 * alreadyAssigned value it was given plus everything it placed.
 */
using Microsoft.CSharp.RuntimeBinder;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Assigners;
using CylaLia.ProcessForce.API.Core;
using Convert = System.Convert;

namespace CylaLia.ProcessForce.API.Documents.PickOrder {
    internal partial class PickOrderRequiredItems : ChildBeans, IPickOrderRequiredItems {
        /// <summary>
        /// Rows may repeat a batch in different bins. The first occurrence creates a picked line,
        /// and later ones add to that line's quantity. Every occurrence gets its own bin allocation
        /// row pointing at the batch's picked line.
        /// </summary>
        private decimal SetUpBathesForByBin(PickOrder por, decimal alreadyAssigned, decimal PickedQty,
            CTRecordset rs) {

            // Keyed by batch number. Item1 is the picked line's U_LineNum, copied into
            // U_SnAndBnLine. Item2 is its CurrentPos, used to return to that line for a repeat
            // batch.
            var BtByBinLine = new Dictionary<string, Tuple<int, int>>();

            var BatchOption = QueryManager.ExecuteSimpleQuery<string>(por.Token, "@CT_PF_CONFIG", "U_AABPOMth");
            for (int i = 0; i < rs.RecordCount; i++) {

                if (rs.Fields.Item("NoAutoAllc").Value != "Y") {
                    var beach = rs.Fields.Item("Batch").Value;
                    decimal beachQty = (decimal) rs.Fields.Item("BatchQty").Value;

                    // With option "O" or "B", quantity already on pick orders ("OnPor") is not
                    // available. For example, BatchQty 8 and OnPor 3 leave 5.
                    if ((BatchOption == "O") || (BatchOption == "B")) {
                        beachQty -= (decimal) rs.Fields.Item("OnPor").Value;
                    }

                    if (beachQty < 0) beachQty = 0;

                    // MoveNext is needed before continue, because the for loop only advances i,
                    // not the recordset cursor.
                    if (beachQty == 0) {
                        rs.MoveNext();
                        continue;
                    }

                    int possBinAbsEntry = (int) rs.Fields.Item("BinAbs").Value;
                    // A repeat batch adds to the existing picked line's quantity instead of
                    // opening a second line.
                    if (BtByBinLine.ContainsKey(beach)) {
                        Tuple<int, int> tupple = BtByBinLine[beach];
                        por.PickedItems.SetCurrentLine(tupple.Item2);

                        decimal assignedQty;
                        // The smaller of the remaining need and the batch quantity is taken. For
                        // example, PickedQty 10, alreadyAssigned 4 and beachQty 8 give a remaining
                        // need of 6, which is at most 8, so 6 is assigned and the total reaches
                        // 10.
                        if ((PickedQty - alreadyAssigned) <= beachQty) {
                            assignedQty = PickedQty - alreadyAssigned;
                            por.PickedItems.U_Quantity += Convert.ToDouble(assignedQty);
                            alreadyAssigned += assignedQty;
                        } else {
                            assignedQty = beachQty;
                            por.PickedItems.U_Quantity += Convert.ToDouble(beachQty);
                            alreadyAssigned += beachQty;
                        }

                        // The last bin allocation row is reused if it is empty; a new one is added
                        // only when it is already filled.
                        por.BinAllocations.SetCurrentLine(por.BinAllocations.Count - 1);
                        if (((ChildBeans) por.BinAllocations).IsRowFilled()) {
                            por.BinAllocations.Add();
                        }

                        por.BinAllocations.U_SnAndBnLine = tupple.Item1;
                        por.BinAllocations.U_Quantity = Convert.ToDouble(assignedQty);
                        por.BinAllocations.U_BinAbsEntry = possBinAbsEntry;

                        por.BinAllocations.Add();
                    } else {
                        // As with bin allocations, an empty current picked line is filled rather
                        // than left behind a new one.
                        if (((ChildBeans) por.PickedItems).IsRowFilled()) {
                            por.PickedItems.Add();
                        }

                        por.PickedItems.U_ItemCode = U_ItemCode;
                        por.PickedItems.U_BnDistNumber = beach;
                        por.PickedItems.U_Issued = "N";

                        decimal assignedQty;
                        if ((PickedQty - alreadyAssigned) <= beachQty) {
                            assignedQty = PickedQty - alreadyAssigned;
                            por.PickedItems.U_Quantity = Convert.ToDouble(assignedQty);
                            alreadyAssigned += assignedQty;
                        } else {
                            assignedQty = beachQty;
                            por.PickedItems.U_Quantity = Convert.ToDouble(beachQty);
                            alreadyAssigned += beachQty;
                        }

                        por.BinAllocations.SetCurrentLine(por.BinAllocations.Count - 1);
                        if (((ChildBeans) por.BinAllocations).IsRowFilled()) {
                            por.BinAllocations.Add();
                        }

                        por.BinAllocations.U_SnAndBnLine = por.PickedItems.U_LineNum;
                        por.BinAllocations.U_Quantity = Convert.ToDouble(assignedQty);
                        por.BinAllocations.U_BinAbsEntry = possBinAbsEntry;

                        por.BinAllocations.Add();

                        // This is recorded before the closing Add, so the stored line number and
                        // position belong to the line just filled.
                        BtByBinLine.Add(beach, new Tuple<int, int>(por.PickedItems.U_LineNum, ((ChildBeans) por.PickedItems).CurrentPos));
                        por.PickedItems.U_ReqItmLn = U_LineNum;
                        por.PickedItems.Add();
                    }

                    // Breaks once the need is met, so the remaining rows, including a later bin of
                    // the same batch, are not visited.
                    if (alreadyAssigned >= PickedQty) break;
                }

                rs.MoveNext();
            }

            return alreadyAssigned;
        }

        /// <summary>
        /// As SetUpBathesForByBin, for batches issued without bin allocations (batch-first issue or a
        /// warehouse without bins): one picked line per batch. Returns alreadyAssigned plus what was
        /// placed.
        /// </summary>
        private decimal SetUpBathesForByBatch(PickOrder por, decimal alreadyAssigned, decimal PickedQty,
            CTRecordset rs) {

            var BatchOption = QueryManager.ExecuteSimpleQuery<string>(por.Token, "@CT_PF_CONFIG", "U_AABPOMth");
            // The loop condition stops as soon as PickedQty is reached, playing the role of the
            // break in the by-bin variant.
            for (int i = 0; i < rs.RecordCount && alreadyAssigned < PickedQty; i++) {

                if (rs.Fields.Item("NoAutoAllc").Value != "Y") {
                    var beach = rs.Fields.Item("Batch").Value;
                    decimal beachQty = (decimal) rs.Fields.Item("BatchQty").Value;
                    if ((BatchOption == "O") || (BatchOption == "B")) {
                        beachQty -= (decimal) rs.Fields.Item("OnPor").Value;
                    }

                    // Unlike the by-bin variant, a negative result is not clamped. It is simply
                    // skipped like zero.
                    if (beachQty > 0) {
                        decimal assignedQty = Math.Min(PickedQty - alreadyAssigned, beachQty);
                        if (((ChildBeans) por.PickedItems).IsRowFilled()) {
                            por.PickedItems.Add();
                        }

                        por.PickedItems.U_ItemCode = U_ItemCode;
                        por.PickedItems.U_BnDistNumber = beach;
                        por.PickedItems.U_Issued = "N";
                        por.PickedItems.U_Quantity = Convert.ToDouble(assignedQty);
                        alreadyAssigned += assignedQty;
                        por.PickedItems.U_ReqItmLn = U_LineNum;
                        por.PickedItems.Add();
                    }
                }

                rs.MoveNext();
            }

            return alreadyAssigned;
        }

        /// <summary>
        /// An empty partner code yields an empty name without querying.
        /// </summary>
        public void SetBPName() {
            if (String.IsNullOrEmpty(U_BPCode))
                BPName = String.Empty;
            else
                BPName = QueryManager.ExecuteSimpleQuery<String>(
                    Token, "OCRD", "CardName",
                    "CardCode", U_BPCode);
        }

        /// <summary>
        /// Gives zero when either the source warehouse or the item code is missing; otherwise it
        /// queries on-hand quantity for that item in that warehouse.
        /// </summary>
        public void SetWhsQty() {
            if (String.IsNullOrEmpty(U_SrcWhsCode) || String.IsNullOrEmpty(U_ItemCode))
                WhsQty = 0;
            else
                WhsQty = QueryManager.ExecuteSimpleQuery<double>(
                    Token, "OITW",
                    "OnHand",
                    new String[] {"ItemCode", "WhsCode"},
                    U_ItemCode, U_SrcWhsCode
                );
        }

        /// <summary>
        /// Sets the name only through GetOcrCodes.
        /// </summary>
        public void SetOCCName() {
            GetOcrCodes();
        }
    }
}
