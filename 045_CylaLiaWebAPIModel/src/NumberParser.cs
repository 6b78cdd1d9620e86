/*
 * Turns loosely formatted number text into a double. PrepareStringToParse first normalises the
 * separators, then the text is parsed with the invariant culture, and 0 is returned when parsing
 * fails. ToInvariantCultureString formats the other way, with '.' as the decimal point.
 */
using System;
using System.Globalization;
using System.Linq;

namespace CylaLia.WebAPI.Model
{
    public class NumberParser
    {
        public static double ParseToDouble(string inputString)
        {
            string numberToParse = PrepareStringToParse(inputString);

            double d = 0;
            bool valid = double.TryParse(numberToParse, NumberStyles.Any, CultureInfo.InvariantCulture, out d);

            if (!valid)
            {
                d = 0;
            }
            return d;
        }

        public static string PrepareStringToParse(string inputString)
        {
            // inputString must not be null, since Trim is called on it directly.
            string numberToParse = inputString.Trim().Replace(" ", "").Replace(",", ".");
            // Every dot except the last is dropped, so the last separator becomes the decimal
            // point: "1.234,56" becomes "1.234.56" and then "1234.56", and "1 234,56" gives the
            // same.
            string[] tab = numberToParse.Split('.');
            if (tab.Count() > 1)
            {
                numberToParse = string.Join("", tab.Take(tab.Count() - 1).ToArray());
                numberToParse = string.Format("{0}.{1}", numberToParse, tab.Last());
            }
            return numberToParse;
        }
        public static string ToInvariantCultureString(double d)
        {
            return d.ToString(CultureInfo.InvariantCulture);
        }
    }
}
