/*
 * Hands out one cached invariant-culture clone, optionally with its two-digit-year limit changed.
 */
using System.Globalization;

namespace CylaLia.Controls.Tools
{
    public static class DateTools
    {
        private static CultureInfo _cultureInfo;

        public static CultureInfo GetCultureInfo(int twoDigitYearMax)
        {
            if (_cultureInfo != null)
                return _cultureInfo;

            _cultureInfo = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            // Only the first call's argument takes effect; zero keeps the default limit, and later
            // calls return the cached instance unchanged.
            if (twoDigitYearMax != 0)
                _cultureInfo.DateTimeFormat.Calendar.TwoDigitYearMax = twoDigitYearMax;
            
            return _cultureInfo;
        }
    }
}
