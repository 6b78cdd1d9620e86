/*
 * Records catch-weight boxes for a stock count. Execute walks the catch-weight lines of the
 * business item and calls AddNewBox for each of their sub-lines. AddNewBox saves a box record,
 * looks up the box's entry number from its code, and then writes a log entry linking the box to
 * the base document line.
 */
using CylaLia.Base.Exceptions;
using System.Linq;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.WMS.API.BusinessObjects.CatchWeight;
using CylaLia.Base.Extensions;

namespace CylaLia.Base.CatchWeight.Transaction
{
    public class CatchWeightStockCounting : CatchWeightDocument
    {
        public CatchWeightStockCounting(WMSConnection conn, BusinessItem value, string baseDocType) : base(conn, value, baseDocType)
        {
        }

        public override void Execute()
        {
            // Only lines flagged IsCatchItem in the first child collection are processed. A
            // missing DocEntry or LineNum is passed on as -1, and every box gets status 4.
            foreach (SubBusinessItemContainer line in BusinessItem.Childs[0].Properties.Where(k=>k.GetValue<bool>("IsCatchItem")))
                foreach (SubBusinessItemContainer subLine in line.SubLines)
                    AddNewBox(_conn, subLine, line["ItemCode"],line["WhsCode"], line.GetValue<int>("DocEntry",-1), line.GetValue<int>("LineNum", -1), 4);
        }
        
        private void AddNewBox(WMSConnection conn, SubBusinessItemContainer subLine, string itemCode, string whsCode, int baseDocEntry, int baseLineNum, int status)
        {
            // A sub-line with a zero or missing catch-weight quantity creates neither a box nor a
            // log entry.
            if (subLine.GetValue<double>("QuantityCatchWeight", 0) == 0)
                return;

            IBatchCatchWeight box = CoreManager.GetUDO(conn.Token, "CT_CW_OBTN") as IBatchCatchWeight;
            box.U_ItemCode = itemCode;
            box.U_WhsCode = whsCode;
            box.U_DistNumber = subLine["DistNumber"];
            box.U_Quantity = subLine["QuantityCatchWeight"];
            box.U_Status = status;
            box.Add();

            // The box's DocEntry is looked up by its Code after Add, so the log entry can point to
            // the saved record.
            int boxDocEntry = CatchWeightManager.Manager.GetBoxDocEntry(conn, box.Code);

            CatchWeightRegisterLog.Execute(conn, boxDocEntry, baseDocEntry, this.BaseDocType, baseLineNum, itemCode, whsCode, subLine["DistNumber"], subLine["QuantityCatchWeight"], status);
        }
    }
}
