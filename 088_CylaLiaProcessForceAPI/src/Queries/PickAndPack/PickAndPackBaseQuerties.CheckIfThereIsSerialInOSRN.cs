/*
 * Looks up an item in a warehouse against the mnfSerials, intSerials and batchIds lists using a
 * query text fetched from the pick-and-pack resources, and reports whether any row matched. Each
 * list becomes an IN-list parameter via QueryManager, and only the first returned row fills the
 * quantity and the four identifiers.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.PickAndPack;

namespace CylaLia.ProcessForce.API.Queries.PickAndPack
{
    public partial class PickAndPackBaseQuerties
    {
        public bool CheckIfThereIsSerialInOSRN(string token, string itemCode, string whsCode, List<string> mnfSerials, List<string> intSerials, List<string> batchIds, out int quantity, out Tuple<string, string, string, string> firstValues)
        {
            // An empty list gets one placeholder entry so each IN parameter has a value; the entry
            // is added to the caller's own list, so the caller sees it afterwards.
            if (mnfSerials.Count == 0)
            {
                mnfSerials.Add("0123456789012345678901234567890123456789");
            }
            if (intSerials.Count == 0)
            {
                intSerials.Add("0123456789012345678901234567890123456789");
            }
            if (batchIds.Count == 0)
            {
                batchIds.Add("0123456789012345678901234567890123456789");
            }
            var qm = new QueryManager();
            var cmd = PickAndPackResourceManager.GetResurce("CheckIfThereIsSerialInOSRN");
            qm.CommandText = cmd;
            qm.AddParameter("itemCode", itemCode);
            qm.AddParameter("whsCode", whsCode);
            qm.AddParameter("mnfNumbers", QueryManager.GenerateSqlInStatment(mnfSerials));
            qm.AddParameter("distNumbers", QueryManager.GenerateSqlInStatment(intSerials));
            qm.AddParameter("lotNumbers", QueryManager.GenerateSqlInStatment(batchIds));
      
            using (var recordSet = qm.Execute(token))
            {

                if (recordSet.RecordCount > 0)
                {
                    recordSet.MoveFirst();
                    // If the Quantity text does not parse as an int, TryParse sets quantity to 0,
                    // yet the method still returns true.
                    int.TryParse((recordSet.Fields.Item("Quantity").Value).ToString(), out quantity);
                    firstValues = new Tuple<string, string, string, string>(recordSet.Fields.Item("DistNumber").Value.ToString(),
                        recordSet.Fields.Item("MnfSerial").Value.ToString(), recordSet.Fields.Item("LotNumber").Value.ToString(), recordSet.Fields.Item("AbsEntry").Value.ToString());
                    return true;
                }
                else
                {
                    firstValues = new Tuple<string, string, string, string>("","","","");
                    quantity = 0;
                    return false;
                }
            }
        }
    }
}
