/*
 * Extension methods read values out of BusinessItem trees. They collect the batch lines recorded
 * for an item code and total the quantity of one batch. They also read header or property values
 * with a fallback default, and search license plates through their nested plates for an item or SU
 * code.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;
namespace CylaLia.Base.Extensions
{
    public static class BusinessItemExtensions
    {
        /// <summary>
        /// Only the first child container is searched. Its properties whose "ItemCode" matches
        /// ignoring case have their SubLines flattened and grouped by "DistNumber", so each group
        /// holds the sub-lines of one distribution number. A null or empty Childs yields an empty
        /// sequence.
        /// </summary>
        public static IEnumerable<IGrouping<string, SubBusinessItemContainer>> GetSelectedBatches(this BusinessItem bi, string itemCode)
        {
            if (bi.Childs is null || bi.Childs.Count == 0)
            {
                return Enumerable.Empty<IGrouping<string, SubBusinessItemContainer>>();
            }
            return bi.Childs[0].Properties.Where(prp => prp["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)).SelectMany(prp => prp.SubLines).GroupBy(gsbi => (string)gsbi["DistNumber"]);
        }

        public static double GetSelectedBatchQty(this BusinessItem bi, string itemCode, string batchID)
        {
            double qty = 0;
            if (bi.Childs is null || bi.Childs.Count == 0)
            {
                return qty;
            }
            // Unlike GetSelectedBatches, this flattens BatchNumbers rather than SubLines. Example:
            // two lines for batch "B1" with quantities 2 and 3.5 sum to 5.5. Zero is returned when
            // there are no children, no matching item or no group keyed batchID.
            var result = bi.Childs[0].Properties.Where(prp => prp["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)).SelectMany(prp => prp.BatchNumbers).GroupBy(gsbi => (string)gsbi["DistNumber"]);
            if (result.Count() > 0)
            {
                var batches = result.FirstOrDefault(b => b.Key.Equals(batchID, StringComparison.InvariantCultureIgnoreCase));
                if (batches != null)
                {
                    return batches.Sum(gsbi => (double)gsbi["Quantity"]);
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Header names are checked ignoring case first, so a missing key returns defaultValue
        /// instead of reaching Header.GetValue.
        /// </summary>
        public static T GetValue<T>(this BusinessItem bi, string key, T defaultValue = default)
        {
            if (!bi.Header.Exists(h => h.Name.Equals(key, StringComparison.InvariantCultureIgnoreCase)))
                return defaultValue;
            return bi.Header.GetValue<T>(key);
        }

        public static T GetValue<T>(this SubBusinessItemContainer bi, string key, T defaultValue = default)
        {
            if (!bi.Properties.Exists(h => h.Name.Equals(key, StringComparison.InvariantCultureIgnoreCase)))
                return defaultValue;
            return bi.Properties.GetValue<T>(key);
        }

        /// <summary>
        /// The search is depth-first. When checkWhs is set, the warehouse test applies to this
        /// plate and again to each nested plate, so a nested plate in another warehouse is not
        /// searched further. Childs[0] is read without a check, so each visited plate needs at
        /// least one child.
        /// </summary>
        public static bool IsItemInSU(this LicensePlate licensePlate, string itemCode, string whsCode, bool checkWhs = true)
        {
            if (checkWhs && !licensePlate.GetValue<string>("WhsCode").EqualsICIC(whsCode))
            {
                return false;
            }
            if (licensePlate.Childs[0].Properties.Exists(prp => prp.GetValue<string>("ItemCode").EqualsICIC(itemCode)))
            {
                return true;
            }
            foreach (var lp in licensePlate.LicensePlates)
            {
                if (lp.IsItemInSU(itemCode, whsCode, checkWhs))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same recursive search as IsItemInSU, but on "SUCode" and with no warehouse test; returns
        /// whether the code occurs anywhere in the plate tree.
        /// </summary>
        public static bool GetSUFromLicensesPlates(this LicensePlate licensePlate, string SUCode)
        {
            if (licensePlate.Childs[0].Properties.Exists(prp => prp.GetValue<string>("SUCode").EqualsICIC(SUCode)))
            {
                return true;
            }
            foreach (var lp in licensePlate.LicensePlates)
            {
                if (lp.GetSUFromLicensesPlates(SUCode))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
