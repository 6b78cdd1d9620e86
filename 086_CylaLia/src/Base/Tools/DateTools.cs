/*
 * Builds an invariant culture for parsing scanned dates, with its two-digit-year window taken from
 * configuration.
 */
using CylaLia.Tools.CustomConfig;


namespace CylaLia.Base.Tools
{
    public static class DateTools
    {
        public static System.Globalization.CultureInfo GetCultureInfoForScannedDateParsing(ICustomConfigReaderDB configReader)
        {
            string ScanningGeneralTwoDigitYearMax = configReader.ReadValue("ScanningGeneralTwoDigitYearMax");
            // Cloning gives a writable copy, so the shared invariant culture is not changed.
            System.Globalization.CultureInfo result = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();

            if (!string.IsNullOrEmpty(ScanningGeneralTwoDigitYearMax))
            {
                // A non-numeric setting makes int.Parse throw. With 2049, a scanned "49" reads as
                // 2049 and "50" as 1950.
                int year = int.Parse(ScanningGeneralTwoDigitYearMax);
                result.DateTimeFormat.Calendar.TwoDigitYearMax = year;
            }
            return result;
        }
    }
}
