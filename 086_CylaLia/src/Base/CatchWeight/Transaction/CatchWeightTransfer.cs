/*
 * Handles catch-weight boxes for a transfer document. Execute builds a CatchWeightRecalculator
 * over the transaction, connection and business item and passes SaveNewBox to it as a delegate.
 * SaveNewBox creates a CT_CW_OBTN box in transfer status for one item line. It then records the
 * box's quantity movements through CatchWeightRegisterLog and returns the new box's DocEntry.
 */
using CylaLia.Base.Extensions;
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.Base.CatchWeight.Transaction
{
    public class CatchWeightTransfer : CatchWeightDocument
    {
        private System.Collections.Generic.List<SimpleBusinessItem> boxesToSkipInResult = new System.Collections.Generic.List<SimpleBusinessItem>();
        private System.Collections.Generic.List<SimpleBusinessItem> boxesToSkipInResultWhole = new System.Collections.Generic.List<SimpleBusinessItem>();

        public CatchWeightTransfer(WMSConnection conn, BusinessItem value, string baseDocType)
            : base(conn, value, baseDocType)
        {
        }

        /// <summary>
        /// Returns 0 and creates nothing when the box quantity is 0; otherwise it returns the
        /// DocEntry looked up by the added box's Code.
        /// </summary>
        public int SaveNewBox(WMSConnection conn, SimpleBusinessItem boxToSave, SubBusinessItemContainer line, bool restBox = false)
        {
            if (boxToSave.Header.GetValue<double>("Quantity") == 0)
                return 0;
            var box = CylaLia.Core2.CoreManager.GetUDO(conn.Token, "CT_CW_OBTN") as WMS.API.BusinessObjects.CatchWeight.IBatchCatchWeight;
            double quantity = boxToSave.Header.GetValue<double>("Quantity");
            var itemCode = (string)line["ItemCode"];
            // A rest box stays in the source warehouse (WhsCode); a transferred box goes to the
            // target warehouse (ToWhsCode).
            var whsCode = (restBox ? (string)line["WhsCode"] : (string)line["ToWhsCode"]);
            var baseDocEntry = line.GetValue<int>("BaseDocEntry");
            var baseDocLine = line.GetValue<int>("BaseDocLineNum");

            box.U_ItemCode = itemCode;
            box.U_WhsCode = whsCode;
            box.U_DistNumber = boxToSave.Header["DistNumber"];
            box.U_Quantity = quantity;
            box.U_Status = (int)CatchWeightBoxStatus.Transfer;
            box.Add();

            int boxDocEntry = CatchWeightManager.Manager.GetBoxDocEntry(conn, box.Code);
            // A rest box gets one log entry of plus its quantity in the source warehouse.
            if (restBox)
                CatchWeightRegisterLog.Execute(conn, boxDocEntry, baseDocEntry, BaseDocType, baseDocLine, itemCode, line["WhsCode"], boxToSave.Header["DistNumber"], boxToSave.Header["Quantity"], box.U_Status);
            else
            {
                // A moved box gets three entries: plus and then minus its quantity in the source
                // warehouse, then plus in the target warehouse. For a quantity of 12.5 the source
                // nets to 0 and the target gains 12.5.
                CatchWeightRegisterLog.Execute(conn, boxDocEntry, baseDocEntry, BaseDocType, baseDocLine, itemCode, line["WhsCode"], boxToSave.Header["DistNumber"], boxToSave.Header["Quantity"], box.U_Status);
                CatchWeightRegisterLog.Execute(conn, boxDocEntry, baseDocEntry, BaseDocType, baseDocLine, itemCode, line["WhsCode"], boxToSave.Header["DistNumber"], -boxToSave.Header["Quantity"], box.U_Status);
                CatchWeightRegisterLog.Execute(conn, boxDocEntry, baseDocEntry, BaseDocType, baseDocLine, itemCode, line["ToWhsCode"], boxToSave.Header["DistNumber"], boxToSave.Header["Quantity"], box.U_Status);
            }
            return boxDocEntry;
        }

        public override void Execute()
        {
            CatchWeightRecalculator catchWeightCalc = new CatchWeightRecalculator(TransactionWMS, this._conn, this.BusinessItem);
            // SaveNewBox is passed as a method group, so the recalculator decides when and for
            // which lines boxes are saved.
            catchWeightCalc.Execute(SaveNewBox);
        }
    }
}
