/*
 * Converts numbers between double and text using the separators from the company service's admin
 * info and those of the current culture. The static constructor fills the two static separators
 * once, and RefreshSeparators reloads them. Of the conversion methods, only ConvertFromXML reads
 * the static separators. Each instance copies its own separators when it is built, and ConvertToUI
 * and ConvertFromUI use those copies. The Convert overloads map between dot-decimal text and
 * double by way of the system decimal separator.
 */
using System;
using System.Globalization;

namespace CylaLia.Core.UI.Tools.Converters
{
    public class InternalDoubleConverter
    {
        public static string _SapDecimalSeparator = "";
        public static string _SapThousandSeparator = "";

        /// <summary>
        /// Any failure while reading the admin info is swallowed, so both static separators stay
        /// empty strings until RefreshSeparators succeeds.
        /// </summary>
        static InternalDoubleConverter()
        {
            try
            {
                var info = Connection.ConnectionHolder.Company.GetCompanyService().GetAdminInfo();
                _SapDecimalSeparator = info.DecimalSeparator;
                _SapThousandSeparator = info.ThousandsSeparator;
            }
            catch { }
        }
        public static void RefreshSeparators()
        {
            try
            {
                var info = Connection.ConnectionHolder.Company.GetCompanyService().GetAdminInfo();
                _SapDecimalSeparator = info.DecimalSeparator;
                _SapThousandSeparator = info.ThousandsSeparator;
            }
            catch { }
        }


        /// <summary>
        /// Unlike the static readers, this constructor does not catch, so building an instance
        /// throws if the admin info cannot be read.
        /// </summary>
        public InternalDoubleConverter()
        {
            currentculture = CultureInfo.CurrentCulture;
            SystemDecimalSeparator = currentculture.NumberFormat.NumberDecimalSeparator;
            SystemThousendSeparator = currentculture.NumberFormat.NumberGroupSeparator;
            var info = Connection.ConnectionHolder.Company.GetCompanyService().GetAdminInfo();
            sapThousendSeparator = info.ThousandsSeparator;
            sapDecimalSeparatr = info.DecimalSeparator;
        }
        public string sapDecimalSeparatr;
        public string sapThousendSeparator;
        public string SystemDecimalSeparator;
        public string SystemThousendSeparator;
        private CultureInfo currentculture;
        public string ConvertToUI(double value)
        {
            if (double.IsNaN(value)) return string.Empty;

            System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();

            nfi.NumberDecimalSeparator = sapDecimalSeparatr;
            nfi.NumberGroupSeparator = sapThousendSeparator;

            // The cast throws OverflowException for infinities or magnitudes beyond decimal's
            // range; with decimal separator "," the value 1234.5 becomes "1234,5".
            Decimal test = (decimal)value;
            return test.ToString(nfi);
        }
        public string ConvertToUIDot(double value)
        {
            if (double.IsNaN(value)) return string.Empty;

            System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();

            nfi.NumberDecimalSeparator = ".";
            nfi.NumberGroupSeparator = "";

            Decimal test = (decimal)value;
            return test.ToString(nfi);
        }

        public double ConvertFromUI(string value)
        {
            string newVAlue = value;
            try
            {
                // The thousands separator must be removed before the decimal separator is swapped,
                // because with thousands "." and decimal "," in a "." culture, "1.234,5" becomes
                // "1234,5" and then "1234.5"; doing it the other way round would strip the new
                // dot.
                if (!string.IsNullOrEmpty(sapThousendSeparator)) newVAlue = newVAlue.Replace(sapThousendSeparator, "");
                if (!string.IsNullOrEmpty(sapDecimalSeparatr)) newVAlue = newVAlue.Replace(sapDecimalSeparatr, SystemDecimalSeparator);
            }
            catch (Exception ex)
            {
                var s = ex.Message;
            }

            return System.Convert.ToDouble(newVAlue);
        }

        public double ConvertFromXML(string value)
        {
            string newV;
            // The placeholders "t" and "d" keep the two separators from colliding, so "1.234,5"
            // becomes "1t234d5", then "1234d5", then "1234.5". An empty decimal separator makes
            // Replace throw ArgumentException.
            if (string.IsNullOrEmpty(_SapThousandSeparator))
            {
                newV = value.Replace(_SapDecimalSeparator, "d");
                newV = newV.Replace("t", "");
                newV = newV.Replace("d", ".");
                newV = newV.Replace(" ", "");
                return System.Convert.ToDouble(newV, CultureInfo.InvariantCulture);
            }
            else
            {
                newV = value.Replace(_SapThousandSeparator, "t");
                newV = newV.Replace(_SapDecimalSeparator, "d");
                newV = newV.Replace("t", "");
                newV = newV.Replace("d", ".");
                newV = newV.Replace(" ", "");
                return System.Convert.ToDouble(newV, CultureInfo.InvariantCulture);
            }
        }

        public double Convert(string value)
        {
            // The input is expected with "." as the decimal point, so "3.5" becomes "3,5" in a
            // comma culture before parsing; null or empty input gives 0.
            double d = string.IsNullOrEmpty(value) ? 0 : System.Convert.ToDouble(value.Replace(".", SystemDecimalSeparator));
            return d;
        }
        public string Convert(double value)
        {
            if (double.IsNaN(value))
            {
                return "0";
            }
            else if (value == double.MinValue)
            {
                return "0";
            }
            else
            {
                if (value == 0) return "0";


                // using this line to avoid System.FormatException:
                // Input string was not in a correct format.
                string s = value.ToString("#.#########").Replace(SystemDecimalSeparator, ".");
                // The "#" pattern drops a leading zero, so 0.25 gives ".25" and then "0.25"; up to
                // nine decimal digits are kept.
                return s.StartsWith(".") ? "0" + s : s;
            }
        }
    }
}
