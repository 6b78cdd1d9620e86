/*
 * Writes one catch-weight transaction record that links a box to the base document line it came
 * from, copying each argument into a new object before adding it.
 */
using CylaLia.Connection;
using CylaLia.Core2;
using CylaLia.WMS.API;

namespace CylaLia.Base.CatchWeight
{
    using CylaLia.WMS.API.BusinessObjects.CatchWeight;
    using Extensions;

    public class CatchWeightRegisterLog
    {
        public void Execute(WMSConnection conn, int boxDocEntry, int baseDocEntry, string baseDocType, int baseLineNum, string itemCode, string whsCode, string distNumber, double qty, int status)
        {
            IBatchCatchWeightTransaction transaction = CoreManager.GetUDO(conn.Token, "CT_CW_OBTR") as IBatchCatchWeightTransaction;
            transaction.U_BoxDocEntry = boxDocEntry;
            transaction.U_BaseDocEntry = baseDocEntry;
            transaction.U_BaseDocType = baseDocType;
            transaction.U_BaseLineNum = baseLineNum;
            transaction.U_ItemCode = itemCode;
            transaction.U_WhsCode = whsCode;
            transaction.U_DistNumber = distNumber;
            transaction.U_Quantity = qty;
            // The status is stored as given; the receipt path passes 1, the same status it sets on
            // the new box.
            transaction.U_Status = status;
            transaction.Add();
        }
    }
}
