/*
 * Derives remaining quantities for a sub business item from its DisplayQty text, which holds two
 * numbers split by a slash. When no DisplayQty property exists, it uses OpenQuantity instead.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Globalization;
using System.Linq;

namespace CylaLia.Base.Extensions
{
    public static class SubBusinessItemContainerExtensions
    {
        public static double GetRemainingQuantity(this SubBusinessItemContainer biContainer)
        {
            if (biContainer.Properties.Exists(prp => prp.Name.EqualsICIC("DisplayQty")))
            {
                var displayQty = ((string)biContainer["DisplayQty"]).Replace(" ", "").Split('/');
                // Spaces are stripped before splitting, so "3 / 10" gives 10 - 3 = 7.
                var result = GetDoubleFromString(displayQty[1]) - GetDoubleFromString(displayQty[0]);
                if (result == 0) return 0;
                else return result;
            }

            return biContainer["OpenQuantity"];
        }

        public static string GetRemainingDisplayQuantity(this SubBusinessItemContainer biContainer, double qtyToRemove)
        {
            var displayQty = ((string)biContainer["DisplayQty"]).Replace(" ", "").Split('/');
            // Subtracts only from the first part and keeps the second as written; for example,
            // "3/10" less 2 gives "1/10".
            return (GetDoubleFromString(displayQty[0]) - qtyToRemove).ToString() + "/" + displayQty[1];

        }

        private static double GetDoubleFromString(string input)
        {
            if (string.IsNullOrEmpty(input)) return 0;
            CultureInfo ci = CultureInfo.CurrentCulture;
            var decSeperator = ci.NumberFormat.NumberDecimalSeparator;
            // Both comma and dot become the current culture's decimal separator, so "1,5" and
            // "1.5" both parse as 1.5. Unparsable text counts as 0.
            if (!double.TryParse(input.Replace(",", decSeperator).Replace(".", decSeperator), NumberStyles.Any, ci, out var value))
                return 0;
            return value;
        }
    }
}
