/*
 * Loads the lines of one storage unit by joining the header table to its line table on Code, then
 * maps each row into a StorageUnitLineModel, ordered by LineId.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.WMS.API.Model.StoregeUnit;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Queries.SUAction
{
    public class SUActionQueries
    {
        public List<StorageUnitLineModel> GetCurrentSULinesFromDB(string token, string suCode)
        {
            List<StorageUnitLineModel> stockUnitLines = new List<StorageUnitLineModel>();
            // The code goes straight into the SQL text with each single quote doubled, so A'1
            // becomes the literal 'A''1'; a null code leaves an empty literal.
            QueryManager queryManager = new QueryManager() { CommandText = @"select T1.""Code"", T1.""LineId"", T1.""U_ItemCode"", T1.""U_Quantity"", T1.""U_ManageType"", T1.""U_SnOrBtnAbs"", T1.""U_Remarks"", T1.""U_ItemType"", T1.""U_DistNumber"", T1.""U_LineNum"" 
from ""@CT_WMS_OSTU"" T0  
JOIN  ""@CT_WMS_STU1"" T1 ON T1.""Code"" = T0.""Code""
 WHERE T0.""U_Code"" = '" + suCode?.Replace("'", "''") + @"' ORDER BY T1.""LineId""" };
            queryManager.AddParameter("SUCode", suCode);

            using (CTRecordset cTRecordset = queryManager.Execute(token))
            {
                var count = cTRecordset.RecordCount;

                // RecordCount is read once before the loop, and MoveNext after each row keeps the
                // cursor in step with the counter.
                for (var i = 0; i < count; i++)
                {
                    // Quantity is cast to double explicitly, while the other columns are assigned
                    // straight from the field value.
                    var line = new StorageUnitLineModel
                    {
                        Code = cTRecordset.Fields.Item("Code").Value,
                        LineId = cTRecordset.Fields.Item("LineId").Value,
                        ItemCode = cTRecordset.Fields.Item("U_ItemCode").Value,
                        Quantity = (double)cTRecordset.Fields.Item("U_Quantity").Value,
                        ManageType = cTRecordset.Fields.Item("U_ManageType").Value,
                        SnOrBtnAbs = cTRecordset.Fields.Item("U_SnOrBtnAbs").Value,
                        Remarks = cTRecordset.Fields.Item("U_Remarks").Value,
                        ItemType = cTRecordset.Fields.Item("U_ItemType").Value,
                        DistNumber = cTRecordset.Fields.Item("U_DistNumber").Value,
                        LineNum = cTRecordset.Fields.Item("U_LineNum").Value,
                    };

                    stockUnitLines.Add(line);
                    cTRecordset.MoveNext();
                }
            }
            return stockUnitLines;
        }
    }
}
