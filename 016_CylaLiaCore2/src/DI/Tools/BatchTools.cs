/*
 * Reads the OBTN Status for one item code and distribution number and reports true whenever it
 * differs from "0".
 */
using CylaLia.Core2.DI.Database;

namespace CylaLia.Core2.DI.Tools
{
    public class BatchTools
    {
        public BatchTools()
        {
        }

        public static bool BatchIsLockedOrNotAccesible(string Token, string itemCode, string distNumber)
        {
            var resp = CylaLia.Core2.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token,"OBTN","Status" ,new string[2] { "ItemCode" ,"DistNumber" }, new object[2] { itemCode, distNumber });

            bool locked = false;
            // Any other result, null included, counts as locked.
            if (resp != "0")
                locked = true;    

            return locked;
        }
    }
}
