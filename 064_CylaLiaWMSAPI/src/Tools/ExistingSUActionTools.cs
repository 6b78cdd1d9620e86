/*
 * Walks a license plate tree and writes a new parent onto the first child's properties, recursing
 * into nested plates picked by their end-of-transaction action.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using System;

namespace CylaLia.WMS.API.Tools
{
    public class ExistingSUActionTools
    {
        public static LicensePlate SetNewParentSU(string parent, LicensePlate lp, string action)
        {
            // Only the first child is stamped, so lp.Childs must not be empty or the indexing
            // throws.
            foreach (var s in lp.Childs[0].Properties)
            {
                s["NewSUParent"] = parent;
            }

            foreach (var plate in lp.LicensePlates)
            {
                if (action.Equals("AddOnlyItems", StringComparison.InvariantCultureIgnoreCase) && plate["ActionAtTransactionEnd"].Equals(action, StringComparison.InvariantCultureIgnoreCase))
                {
                    SetNewParentSU(parent, plate, action);
                }
                else if (action.Equals("AddSU", StringComparison.InvariantCultureIgnoreCase) && plate["ActionAtTransactionEnd"].Equals("AddOnlyItems", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Under AddSU, each nested AddOnlyItems plate is stamped with its own Parent
                    // value, and its subtree then follows the AddOnlyItems rule.
                    SetNewParentSU((string)plate["Parent"], plate, "AddOnlyItems");
                }
            }

            return lp;
        }
    }
}
