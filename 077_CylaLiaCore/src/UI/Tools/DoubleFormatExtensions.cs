using System.Globalization;

/// <summary>
/// Extension methods for double type formatting to string
/// </summary>
namespace CylaLia.Core.UI.Tools
{
    public static class DoubleFormatExtensions
    {
        /// <summary>
        ///  Formats a double value to a string value
        /// </summary>
        /// <returns>A formatted as a string value</returns>
        public static string ToValueEx(this double value)
        {
            // Invariant culture keeps the decimal point a period on every machine, so 1234.5
            // always becomes "1234.5", never "1234,5".
            string s = value.ToString(CultureInfo.InvariantCulture);
            return s;
        }
    }
}
