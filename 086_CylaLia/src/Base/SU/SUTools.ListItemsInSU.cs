/*
 * Walks a license plate's contents and gathers the non-SU items it holds, directly or inside
 * nested storage units. Each method loops over the properties of the plate's first child. A line
 * whose ItemType is "SU" is not collected itself; instead the method recurses into the nested
 * license plate whose header SUCode matches that line's item code. Every other line is added to
 * the collection the caller passes in, which is filled in place, shared across the recursion and
 * returned.
 */
using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model.BusinessItem;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.SU
{
    public partial class SUTools
    {
        /// <summary>
        /// Duplicates are filtered with List.Contains, so what counts as the same item depends on
        /// how ItemIndex defines equality.
        /// </summary>
        public List<ItemIndex> ListItemInSU(LicensePlate licensePlate, List<ItemIndex> listItemCodeInSU)
        {
            foreach (var prp in licensePlate.Childs[0].Properties)
            {
                string itemCode = prp["ItemCode"];
                // UoM is optional here: it is read only when a property with that name exists,
                // matched through EqualsICIC, and otherwise stays empty.
                string Uom = prp.Properties.Exists(k => k.Name.EqualsICIC("UoM")) ? prp["UoM"] : string.Empty;
                int WMSLineNum = (int)prp["WMSLineNum"];

                ItemIndex item = new ItemIndex { Itemcode = itemCode, Uom = Uom, WMSLineNum = WMSLineNum };
                if (prp.Properties["ItemType"].ToString().Equals("SU", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    // The nested plate is matched by SUCode ignoring case, and its items are
                    // appended to this same list.
                    ListItemInSU(licensePlate.LicensePlates.FirstOrDefault(lp => lp.Header["SUCode"].Equals(itemCode, System.StringComparison.InvariantCultureIgnoreCase)), listItemCodeInSU);
                }
                else
                {
                    if (!listItemCodeInSU.Contains(item))
                    {
                        listItemCodeInSU.Add(item);
                    }
                }

            }

            return listItemCodeInSU;
        }

        public Dictionary<string, string> ListItemWithUoMInSU(LicensePlate licensePlate, Dictionary<string, string> listItemCodeWithUoMInSU)
        {
            foreach (var prp in licensePlate.Childs[0].Properties)
            {
                string itemCode = prp["ItemCode"];
                // Unlike ListItemInSU, this reads UoM without first checking that the property
                // exists.
                string Uom = prp["UoM"];

                if (prp.Properties["ItemType"].ToString().Equals("SU", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    ListItemWithUoMInSU(licensePlate.LicensePlates.FirstOrDefault(lp => lp.Header["SUCode"].Equals(itemCode, System.StringComparison.InvariantCultureIgnoreCase)), listItemCodeWithUoMInSU);
                }
                else
                {
                    // The first UoM seen for an item code is kept, and later lines with the same
                    // code are ignored.
                    if (!listItemCodeWithUoMInSU.ContainsKey(itemCode))
                    {
                        listItemCodeWithUoMInSU.Add(itemCode, Uom);
                    }
                }

            }

            return listItemCodeWithUoMInSU;
        }

        public Dictionary<string, double> ListItemWithQtyInSU(LicensePlate licensePlate, Dictionary<string, double> listItemCodeWithQtyInSU)
        {
            foreach (var prp in licensePlate.Childs[0].Properties)
            {
                string itemCode = prp["ItemCode"];
                double Qty = prp["Quantity"];

                if (prp.Properties["ItemType"].ToString().Equals("SU", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    ListItemWithQtyInSU(licensePlate.LicensePlates.FirstOrDefault(lp => lp.Header["SUCode"].Equals(itemCode, System.StringComparison.InvariantCultureIgnoreCase)), listItemCodeWithQtyInSU);
                }
                else
                {
                    if (!listItemCodeWithQtyInSU.ContainsKey(itemCode))
                    {
                        listItemCodeWithQtyInSU.Add(itemCode, Qty);
                    }
                    else
                    {
                        // Quantities add up across all levels. For example, item A with 2 at the
                        // top level and 3 inside a nested unit gives A = 5.
                        listItemCodeWithQtyInSU[itemCode] += Qty;
                    }
                }

            }

            return listItemCodeWithQtyInSU;
        }
    }
    //End of class
}
