/*
 * Turns each catch-weight sub-line in a receipt's first child collection into a new batch box
 * record, and logs a matching transaction for it. Execute picks the flagged lines and passes each
 * sub-line to AddNewBox, together with its line's item, warehouse and base reference. AddNewBox
 * creates the box, looks up its DocEntry and hands everything to the register log.
 */
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.WebAPI.Model.BusinessItem;
using System.Linq;

namespace CylaLia.Base.CatchWeight
{
    using CylaLia.WMS.API.BusinessObjects.CatchWeight;
    using Extensions;

    public class CatchWeightReceipt : CatchWeightDocument
    {
        public CatchWeightReceipt(WMSConnection conn,BusinessItem value, string baseDocType) : base(conn, value, baseDocType)
        {
        }

        public override void Execute()
        {
            // Only lines whose IsCatchItem flag is true are handled, and all other lines are
            // skipped.
            foreach (SubBusinessItemContainer line in BusinessItem.Childs[0].Properties.Where(k => k.GetValue<bool>("IsCatchItem")))
            {
                foreach (SubBusinessItemContainer subLine in line.SubLines)
                {
                    // If BaseDocEntry or BaseDocLineNum is missing, it falls back to -1 and
                    // reaches the log unchanged.
                    AddNewBox(_conn, subLine, line["ItemCode"], line["WhsCode"], line.GetValue<int>("BaseDocEntry", -1), line.GetValue<int>("BaseDocLineNum", -1));
                }
            }
        }

        private void AddNewBox(WMSConnection conn, SubBusinessItemContainer subLine, string itemCode, string whsCode, int baseDocEntry, int baseLineNum)
        {
            // A sub-line with a missing or zero catch-weight quantity gets neither a box nor a log
            // entry.
            if(subLine.GetValue<double>("QuantityCatchWeight", 0) == 0)
            {
                return;
            }

            IBatchCatchWeight newBox = CoreManager.GetUDO(conn.Token, "CT_CW_OBTN") as IBatchCatchWeight;

            newBox.U_ItemCode = itemCode;
            newBox.U_WhsCode = whsCode;
            newBox.U_DistNumber = subLine["DistNumber"];
            newBox.U_Quantity = subLine["QuantityCatchWeight"];
            newBox.U_Status = 1;

            newBox.Add();

            // The box's DocEntry is looked up by its Code, so Add must run first.
            int boxDocEntry=CatchWeightManager.Manager.GetBoxDocEntry(conn,newBox.Code);

            CatchWeightRegisterLog.Execute(conn, boxDocEntry, baseDocEntry, BaseDocType, baseLineNum, itemCode, whsCode, subLine["DistNumber"], subLine["QuantityCatchWeight"],1);              

        }
    }
}
