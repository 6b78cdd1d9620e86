/*
 * Turns a free-text amount such as "12,50 EUR" into a numeric price, a currency code and a display
 * string. Convert drives the flow. It extracts the letter part and matches it against the system
 * currency codes, falling back to the company's main currency. It then parses the number and
 * formats it through the SAP Business One bridge, placing the code on the left or right according
 * to the company's CurOnRight setting. Results are kept in private-set properties, and every query
 * runs with Token.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.UI.Tools.Converters;
using SAPbobsCOM;
using System;
using System.Text;
using System.Text.RegularExpressions;
using CylaLia.ProcessForce.API.Queries.SystemQueries;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.Converters
{
    /// <summary>
    /// Carries the converter's input and result fields plus a Success flag; the constructor starts
    /// them empty, zero and false.
    /// </summary>
    internal class PriceConversionData
    {

        public Boolean Success
        {
            get; set;
        }

        public String ValueToConvert
        {
            get; set;
        }

        public Double Price
        {
            get; set;
        }

        public String CurrencyCode
        {
            get; set;
        }

        public String ConvertedValue
        {
            get; set;
        }

        public PriceConversionData()
        {
            Success = false;
            ValueToConvert = "";
            Price = 0;
            CurrencyCode = "";
            ConvertedValue = "";
        }

    }

    public class PriceCurrencyConverter
    {

        /// <summary>
        /// Passed to every database query, so it must be set before Convert runs.
        /// </summary>
        public String Token
        {
            get;
            set;
        }

        public String ValueToConvert
        {
            get;
            private set;
        }

        public Double Price
        {
            get;
            private set;
        }

        public String CurrencyCode
        {
            get;
            private set;
        }

        public String ConvertedValue
        {
            get;
            private set;
        }


        /// <summary>
        /// Only stores the inputs; nothing is parsed or queried until Convert is called.
        /// </summary>
        public PriceCurrencyConverter( String token, String valueToConvert )
        {
            Token = token;
            ValueToConvert = valueToConvert;
            Price = 0;
            CurrencyCode = "";
            ConvertedValue = "";
        }

        private String ExtractCurrencyCode()
        {
            // Takes the first run of letters or dollar signs, e.g. "US$" from "US$ 5" or "EUR"
            // from "12 EUR".
            Regex re = new Regex(@"([A-Za-z$])+");
            Match match = re.Match(ValueToConvert);
            if (match.Success)
            {
                return match.Value;
            }
            return "";
        }

        private String ExtractPrice()
        {
            // Takes the first run of digits, dots, commas and minus signs, e.g. "1,250.00" from
            // "USD 1,250.00". Separators are kept for the double converter to interpret.
            Regex re = new Regex(@"([0-9.,-]+)");
            Match match = re.Match(ValueToConvert);
            if (match.Success)
            {
                return match.Value;
            }
            return "";
        }

        private Boolean IsCurrencyCodeOnRightSide()
        {
            // Reads CurOnRight from the company table. It throws when no row comes back, and only
            // an exact "Y" counts as right side.
            QueryManager querymgr = new QueryManager();
            querymgr.SimpleTableName = "OADM";
            querymgr.SetSimpleResultFields(new string[] { "CurOnRight" });
            using (CTRecordset recordSet = querymgr.ExecuteSimpleParameters(Token))
            {
                if (recordSet.RecordCount == 0) throw new Exception("The 'Currency on Right' configuration setting could not be determined.");
                return ( recordSet.Fields.Item( "CurOnRight" ).Value.ToString() == "Y" );
            }
        }

        private String GetMainCurrency()
        {
            QueryManager querymgr = new QueryManager();
            querymgr.SimpleTableName = "OADM";
            querymgr.SetSimpleResultFields(new string[] { "MainCurncy" });
            using ( CTRecordset recordSet = querymgr.ExecuteSimpleParameters(Token) )
            {
                if (recordSet.RecordCount == 0) throw new Exception("The main currency code could not be retrieved.");
                return ( recordSet.Fields.Item( "MainCurncy" ).Value.ToString() );
            }
        }

        private String GetMatchingCurrencyCode(String currencyCodePart)
        {
            BaseSystemQueries baseSystemQueries = new BaseSystemQueries();
            // The fragment is wrapped in % so that codes containing it can match, e.g. "EU"
            // becomes "%EU%". The first row's Code is returned; no rows gives "", which makes
            // GetCurrencyCode fall back to the main currency.
            using (CTRecordset recordSet = baseSystemQueries.GetMatchingCurrencyCode(Token, "%" + currencyCodePart + "%"))
            {
                if (recordSet.RecordCount == 0) return "";
                return ( recordSet.Fields.Item("Code").Value );
            }
        }


        private Double ConvertPrice(String pricePart)
        {
            Double doubleValue = 0.0;
            try
            {
                // Any parse failure is mapped to 0.0 instead of propagating.
                doubleValue = DoubleConverter.Converter.Convert(pricePart);
            }
            catch
            {
                doubleValue = 0.0;
            }
            return doubleValue;
        }

        private String GetConvertedValue()
        {
            StringBuilder sb = new StringBuilder();
            // Formats Price at price precision; the resulting recordset's first field holds the
            // formatted amount.
            SBObob oBridge = ConnectionHolder.Company.GetBusinessObject(BoObjectTypes.BoBridge) as SBObob;
            Recordset oPrice = oBridge.Format_MoneyToString(Price, SAPbobsCOM.BoMoneyPrecisionTypes.mpt_Price);
            // The nested finally blocks release field and fields, then the recordset and bridge,
            // on both the return and the exception paths.
            try
            { 
                if( oPrice.RecordCount == 0 ) throw new Exception("The specified price is invalid.");

                Fields fields = oPrice.Fields;
                Field field = fields.Item(0);
                try
                { 
                    // Issues another company-table query on each conversion. For example, the
                    // output is "12.50 EUR" when the setting is on and "EUR 12.50" otherwise.
                    if ( IsCurrencyCodeOnRightSide() )
                    {
                        sb.Append(field.Value.ToString());
                        sb.Append(" ");
                        sb.Append(CurrencyCode);
                    }
                    else
                    {
                        sb.Append(CurrencyCode);
                        sb.Append(" ");
                        sb.Append(field.Value.ToString());
                    }
                    
                    return sb.ToString();
                }
                finally
                { 
                    Memory.ReleaseComObject(field);
                    Memory.ReleaseComObject(fields);
                }
            }
            finally 
            { 
                Memory.ReleaseComObject(oPrice); 
                Memory.ReleaseComObject(oBridge); 
            }
        }

        private string GetCurrencyCode()
        {
            string currencyCodePart = ExtractCurrencyCode();
            string currencyCode = "";
            if (string.IsNullOrEmpty(currencyCodePart))
            {
                //  The entered value contains no currency code, we use the main currency code
                currencyCode = GetMainCurrency();
            }
            else
            {
                //  The entered value contains currency code part, we try to match according 
                //  to system currency code, if we have no match, we use the main currency code
                currencyCode = GetMatchingCurrencyCode(currencyCodePart);
                // An unmatched fragment, e.g. "abc", also ends with the main currency.
                if (string.IsNullOrEmpty(currencyCode))
                {
                    currencyCode = GetMainCurrency();
                }
            }
            return currencyCode;
        }

        private double GetPrice(bool convertFromUi)
        {
            string pricePart = ExtractPrice();
            // Input with no digits, such as "EUR" alone, gives price 0 while the currency is still
            // resolved.
            if (string.IsNullOrEmpty(pricePart)) return 0.0;
            double convertedValue = 0;
            try
            {
                // convertFromUi selects ConvertFromUI; otherwise Convert is used, and either
                // failure yields 0.0.
                if (convertFromUi)
                {
                    convertedValue = DoubleConverter.Converter.ConvertFromUI(pricePart);
                }
                else
                {
                    convertedValue = DoubleConverter.Converter.Convert(pricePart);
                }
            }
            catch
            {
                //  The price part could not be converted, we just set it to 0.
                return 0.0;
            }
            return convertedValue;
        }

        public Boolean Convert(Boolean convertFromUi = false)
        {
            // Null or empty input clears the results and returns false without touching the
            // database.
            if (String.IsNullOrEmpty(ValueToConvert))
            {
                Price = 0;
                CurrencyCode = "";
                ConvertedValue = "";
                return false;
            }

            // The order matters because GetConvertedValue reads both CurrencyCode and Price. True
            // is returned even when the price fell back to 0, while query or formatting exceptions
            // propagate.
            CurrencyCode = GetCurrencyCode();
            Price = GetPrice(convertFromUi);
            ConvertedValue = GetConvertedValue();

            return true;
        }

    }
}
