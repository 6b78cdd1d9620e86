/*
 * Reads the company's time, date and quantity formats from OADM and keeps them as format strings
 * and a NumberFormatInfo for the rest of the program. Constructing an instance runs the queries
 * and registers that instance as the shared Manager. Manager throws until one instance has been
 * constructed, and each later construction replaces it.
 */
using System;
using System.Globalization;
using CylaLia.Connection;

namespace CylaLia.Tools.WMSConfiguration
{
    public class FormattingSapSettings
    {

        public bool H24;
        public string DateSeparator;
        public string DateFormat;
        public string DateFormatSQLQuery;
        public string DateFormatSQLReplaceChar;
        public string DateFormatHANAQuery;
        public string TimeFormat;

        public int QtyPrecision;
        public string DecSeparator;
        public string DecSeparatorSystem;
        public string ThousandsSeparator;
        public string QtyPrecisionFormat;

        public NumberFormatInfo QtyNumberFormatInfo;

        private static FormattingSapSettings _manager { get; set; }

        public static FormattingSapSettings Manager
        {
            get
            {
                if (_manager == null)
                {
                    throw new Exception("Manager not assign");
                }
                return _manager;
            }
        }

        public FormattingSapSettings(WMSConnection conn)
        {
            // The instance is registered before any query runs, so if a query throws, Manager
            // still returns this partly filled instance.
            _manager = this;
            LoadQtyNumberFormatInfo(conn);

            const string query = @"
SELECT
    ""TimeFormat"",
    ""DateSep"",
    ""DateFormat""
FROM
    ""OADM""
";


            var data = conn.ExecuteMultiFieldQuery(query);

            // Only a stored TimeFormat of "1" selects the 12-hour clock, whose pattern gives
            // output such as 02:30PM; any other value means 24-hour HH:mm.
            H24 = data.Header["TimeFormat"] != "1";

            TimeFormat = H24 ? "HH:mm" : "hh:mmtt";
            DateSeparator = data.Header["DateSep"];

            // Each code from 0 to 6 sets a .NET pattern, a HANA pattern, a SQL style code and a
            // paired replacement character; any other code leaves all four fields null. The dashes
            // in the .NET patterns are literal characters, so DateSeparator is not applied through
            // them.
            switch (data.Header.GetValue<int>("DateFormat"))
            {
                case 0:
                    DateFormat = "dd-MM-yy";
                    DateFormatHANAQuery = "DDMMYY";
                    DateFormatSQLQuery = "4";
                    DateFormatSQLReplaceChar = ".";
                    break;
                case 1:
                    DateFormat = "dd-MM-yyyy";
                    DateFormatHANAQuery = "DDMMYYYY";
                    DateFormatSQLQuery = "104";
                    DateFormatSQLReplaceChar = ".";
                    break;
                case 2:
                    DateFormat = "MM-dd-yy";
                    DateFormatHANAQuery = "MMDDYY";
                    DateFormatSQLQuery = "10";
                    DateFormatSQLReplaceChar = "-";
                    break;
                case 3:
                    DateFormat = "MM-dd-yyyy";
                    DateFormatHANAQuery = "MMDDYYYY";
                    DateFormatSQLQuery = "110";
                    DateFormatSQLReplaceChar = "-";
                    break;
                case 4:
                    DateFormat = "yyyy-MM-dd";
                    DateFormatHANAQuery = "YYYYMMDD";
                    DateFormatSQLQuery = "112";
                    DateFormatSQLReplaceChar = "";
                    break;
                case 5:
                    DateFormat = "dd-MMM-yyyy";
                    DateFormatHANAQuery = "DDMonYYYY";
                    DateFormatSQLQuery = "106";
                    DateFormatSQLReplaceChar = " ";
                    break;
                case 6:
                    DateFormat = "yy-MM-dd";
                    DateFormatHANAQuery = "YYMMDD";
                    DateFormatSQLQuery = "12";
                    DateFormatSQLReplaceChar = "";
                    break;
            }
        }

        private void LoadQtyNumberFormatInfo(WMSConnection conn)
        {
            // Each setting is read with its own scalar query against OADM.
            QtyPrecision = conn.ExecuteScalar<int>(@"SELECT ""QtyDec"" FROM ""OADM""");
            DecSeparator = conn.ExecuteScalar<string>(@"SELECT ""DecSep"" FROM ""OADM""");
            ThousandsSeparator = conn.ExecuteScalar<string>(@"SELECT ""ThousSep"" FROM ""OADM""");
            DecSeparatorSystem = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // For example, a QtyDec of 3 gives "0.###", which shows up to three decimals and drops
            // trailing zeros, so 2.500 prints as 2.5.
            string qtyPrecisionFormat = "0.";
            qtyPrecisionFormat += "".PadRight(QtyPrecision, '#');
            QtyPrecisionFormat = qtyPrecisionFormat;

            // The separators come from the company settings, not from the current culture kept in
            // DecSeparatorSystem; an empty or null DecSep makes the NumberDecimalSeparator setter
            // throw.
            QtyNumberFormatInfo = new NumberFormatInfo()
            {
                NumberDecimalDigits = QtyPrecision,
                NumberDecimalSeparator = DecSeparator,
                NumberGroupSeparator = ThousandsSeparator
            };
        }
    }
}
