/*
 * Reads the OBTN Status for an item code and batch number and reports true when it is not "0".
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.DI.Tools
{
    public class BatchTools
    {
        [Log]
        public static bool BatchIsLockedOrNotAccesible(string Token, string itemCode, string distNumber)
        {
            var status = Database.QueryManager.ExecuteSimpleQuery<string>(Token, "OBTN", "Status", new string[] { "ItemCode","DistNumber"},new object[] {itemCode,distNumber} );

            Boolean retvalue = false;
            // A null query result also differs from "0", so it reads as locked.
            if (status != "0")
                retvalue = true;

          

            return retvalue;
        }
    }
}
