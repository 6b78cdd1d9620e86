/*
 * Saves the catch-weight boxes of a pick-and-pack document. Execute first reduces each catch-item
 * box row so its Quantity holds only the amount not yet picked. It then passes SaveNewBox to a
 * CatchWeightRecalculator as the callback that stores each box. SaveNewBox adds a box record
 * through the CT_CW_OBTN object, reads back its entry and writes one or two register log rows,
 * depending on whether the box is a rest box.
 */
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WMS.API.BusinessObjects.CatchWeight;
using System.Collections.Generic;

namespace CylaLia.Base.CatchWeight.Transaction
{
    public class CatchWeightPickAndPack : CatchWeightDocument
    {
        private List<SimpleBusinessItem> boxesToSkipInResult = new List<SimpleBusinessItem>();
        private List<SimpleBusinessItem> boxesToSkipInResultWhole = new List<SimpleBusinessItem>();

        public CatchWeightPickAndPack(WMSConnection conn, BusinessItem value, string baseDocType) :
            base(conn, value, baseDocType)
        {
        }

        public int SaveNewBox(WMSConnection conn, SimpleBusinessItem boxToSave, SubBusinessItemContainer line, bool restBox = false)
        {
            // A zero-quantity box creates no record and returns 0 as its entry.
            if (boxToSave.Header.GetValue<double>("Quantity") == 0)
                return 0;

            string itemCode = line["ItemCode"];
            string whsCode = line["WhsCode"];
            // Both pick references fall back to -1 when the line carries none.
            var pickAbsEntry = line.GetValue<int>("PickAbsEntry", -1);
            var pickLineNum = line.GetValue<int>("PickLineNum", -1);

            var documentTransaction = CoreManager.GetUDO(conn.Token, "CT_CW_OBTN") as IBatchCatchWeight;
            var qty = boxToSave.Header.GetValue<double>("Quantity");
            // A rest box below the item's rest margin is stored with quantity 0. For example, with
            // a margin of 0.5, a rest of 0.3 becomes 0, while a rest of 0.8 stays 0.8. Non-rest
            // boxes keep their quantity.
            qty = restBox && qty < CatchWeightManager.Manager.GetRestMarginForItem(conn, itemCode) ? 0 : boxToSave.Header.GetValue<double>("Quantity");

            documentTransaction.U_ItemCode = itemCode;
            documentTransaction.U_WhsCode = whsCode;
            documentTransaction.U_DistNumber = boxToSave.Header["DistNumber"];
            documentTransaction.U_Quantity = qty;

            // A rest box that still has quantity stays Open, and a rest box zeroed by the margin
            // is Closed. Every other box gets PickAndPack.
            documentTransaction.U_Status = restBox ? qty > 0 ? (int)CatchWeightBoxStatus.Open : (int)CatchWeightBoxStatus.Close : (int)CatchWeightBoxStatus.PickAndPack;
            documentTransaction.Add();
            // The entry is looked up by the new record's Code, so this has to come after Add.
            var documentEntry = CatchWeightManager.Manager.GetBoxDocEntry(conn, documentTransaction.Code);

            if (restBox)
            {
                if (qty > 0)
                {
                    CatchWeightRegisterLog.Execute(conn, documentEntry, pickAbsEntry, BaseDocType, pickLineNum, itemCode, whsCode, boxToSave.Header["DistNumber"],
                     qty, (int)documentTransaction.U_Status);
                }
                else
                {
                    // A rest box closed by the margin logs its real quantity as Open, then the
                    // same amount negated as Close, so the two rows cancel out.
                    CatchWeightRegisterLog.Execute(conn, documentEntry, pickAbsEntry, BaseDocType, pickLineNum, itemCode, whsCode, boxToSave.Header["DistNumber"],
                        boxToSave.Header.GetValue<double>("Quantity"), (int)CatchWeightBoxStatus.Open);

                    CatchWeightRegisterLog.Execute(conn, documentEntry, pickAbsEntry, BaseDocType, pickLineNum, itemCode, whsCode, boxToSave.Header["DistNumber"],
                        -boxToSave.Header.GetValue<double>("Quantity"), (int)CatchWeightBoxStatus.Close);
                }
            }
            else
            {
                CatchWeightRegisterLog.Execute(conn, documentEntry, pickAbsEntry, BaseDocType, pickLineNum, itemCode, whsCode, boxToSave.Header["DistNumber"],
                        qty, (int)documentTransaction.U_Status);
            }

            return documentEntry;
        }

        public override void Execute()
        {
            BeforeExecute();

            var recalculator = new CatchWeightRecalculator(this.TransactionWMS, _conn, BusinessItem);
            recalculator.Execute(SaveNewBox);
        }

        private void BeforeExecute()
        {
            foreach (var line in BusinessItem.Childs[0].Properties)
            {
                string itemCode = line["ItemCode"];
                double numPerMsr = line["NumPerMsr"];


                if (line.GetValue<bool>("IsCatchItem"))
                    foreach (var boxRow in line.SubLines)
                    {
                        // Empty rows, and rows whose quantity equals what is already picked, are
                        // zeroed so that no new box is saved for them.
                        if (boxRow["Quantity"] == 0 || (decimal)boxRow["Quantity"] == (decimal)boxRow.GetValue<double>("PickQtty", 0))
                        {
                            boxRow["Quantity"] = 0;
                            continue;
                        }
                        // Only the excess over the picked quantity remains: Quantity 10 with
                        // PickQtty 4 leaves 6. A quantity below PickQtty is left unchanged.
                        if ((decimal)boxRow["Quantity"] > (decimal)boxRow.GetValue<double>("PickQtty", 0))
                        {
                            boxRow["Quantity"] -= boxRow.GetValue<double>("PickQtty", 0);
                        }
                    }
            }
        }
    }
}
