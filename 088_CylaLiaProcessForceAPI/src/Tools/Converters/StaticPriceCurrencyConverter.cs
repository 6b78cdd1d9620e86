/*
 * Turns free text such as "EUR 12,50" into a currency code, a numeric price and a display string
 * that the SAP Business One bridge formats. The static constructor calls RefreshConfiguration,
 * which reads from OADM whether the currency sits right of the amount and what the main currency
 * is, and gets a bridge object. Convert then pulls out the letters and digits with regexes,
 * resolves the letters to a currency code, parses the number and formats it. All state is static
 * and shared by all callers. Currency lookups and formatted strings are cached until
 * RefreshConfiguration resets them.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Queries.SystemQueries;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools.Converters
{
    internal class StaticPriceCurrencyConverter
    {
        /// <summary>
        /// Chooses whether GetConvertedValue puts the currency code after the amount or before it.
        /// </summary>
        private static bool _IsCurrencyCodeOnRightSide;
        /// <summary>
        /// Fallback code used whenever the input's letters are missing or match no currency.
        /// </summary>
        private static string _MainCurrency;
        /// <summary>
        /// Maps an extracted letter run to its matched code. An empty string is stored when nothing
        /// matched, so a failed lookup is not run again.
        /// </summary>
        private static Dictionary<string, string> _MatchingCurrencyCodes;
        private static SAPbobsCOM.SBObob _Bridge;
        /// <summary>
        /// Holds the latest bridge formatting recordset. It is released before the method that set
        /// it returns.
        /// </summary>
        private static SAPbobsCOM.Recordset _PriceFormat;
        /// <summary>
        /// Cache of formatted strings keyed by price and currency code, searched linearly.
        /// </summary>
        private static List<PriceConversionData> _ConvertedValues;

        static StaticPriceCurrencyConverter()
        {
            _IsCurrencyCodeOnRightSide = false;
            _MainCurrency = "";
            _MatchingCurrencyCodes = null;
            _Bridge = null;
            _PriceFormat = null;
            _ConvertedValues = null;
            // The first load runs with an empty token, before any caller has supplied one.
            RefreshConfiguration("");
        }

        [Log("detailed")]
        internal static void RefreshConfiguration(string token)
        {
            try
            {
                _IsCurrencyCodeOnRightSide = IsCurrencyCodeOnRightSide(token);
                _MainCurrency = GetMainCurrency(token);
                // New, empty caches drop entries built under the previous configuration.
                _MatchingCurrencyCodes = new Dictionary<string, string>(1);
                _Bridge = ConnectionHolder.GetCompany(token).GetBusinessObject(BoObjectTypes.BoBridge);
                _PriceFormat = null;
                _ConvertedValues = new List<PriceConversionData>(1);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Only the exact value "Y" means the code goes on the right. Throws if OADM returns no
        /// row.
        /// </summary>
        private static bool IsCurrencyCodeOnRightSide(string token)
        {
            var sqlQueryManager = new QueryManager
            {
                SimpleTableName = "OADM"
            };
            sqlQueryManager.SetSimpleResultFields("CurOnRight");

            using (var recordset = sqlQueryManager.ExecuteSimpleParameters(token))
            {
                if (recordset.RecordCount == 0)
                {
                    throw new Exception("The 'Currency on Right' configuration setting could not be determined.");
                }

                return recordset.Fields.Item("CurOnRight").Value.ToString() == "Y";
            }
        }

        /// <summary>
        /// Throws if OADM returns no row, because every unmatched conversion depends on this
        /// fallback.
        /// </summary>
        private static string GetMainCurrency(string token)
        {
            var query = new QueryManager();
            query.SimpleTableName = "OADM";
            query.SetSimpleResultFields("MainCurncy");

            using (var recordset = query.ExecuteSimpleParameters(token, new object[] { }))
            {
                if (recordset.RecordCount == 0)
                {
                    throw new Exception("The main currency code could not be retrieved.");
                }

                return recordset.Fields.Item("MainCurncy").Value.ToString();
            }
        }

        [Log("extreeme")]
        public static PriceConversionData Convert(string token, string valueToConvert)
        {
            try
            {

                // Null or empty input returns an unsuccessful result without touching the bridge.
                if (String.IsNullOrEmpty(valueToConvert))
                {
                    return new PriceConversionData
                    {
                        ValueToConvert = valueToConvert,
                        CurrencyCode = "",
                        Price = 0,
                        ConvertedValue = "",
                        Success = false
                    };
                }

                var priceConversionData = new PriceConversionData();
                priceConversionData.ValueToConvert = valueToConvert;
                // The code and the price are resolved first, because the formatted value and its
                // cache key need both.
                priceConversionData.CurrencyCode = GetCurrencyCode(token, valueToConvert);
                priceConversionData.Price = GetPrice(valueToConvert);
                priceConversionData.ConvertedValue = GetConvertedValue(priceConversionData.Price, priceConversionData.CurrencyCode);
                priceConversionData.Success = true;

                return priceConversionData;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Both no letters and an unmatched letter run end at the main currency, so the result is
        /// never empty unless the main currency is.
        /// </summary>
        private static string GetCurrencyCode(string token, string valueToConvert)
        {
            string currencyCodePart = ExtractCurrencyCode(valueToConvert);
            string currencyCode = "";

            if (String.IsNullOrEmpty(currencyCodePart))
            {
                currencyCode = _MainCurrency;
            }
            else
            {
                currencyCode = GetMatchingCurrencyCode(token, currencyCodePart);

                if (String.IsNullOrEmpty(currencyCode))
                {
                    currencyCode = _MainCurrency;
                }
            }

            return currencyCode;
        }

        private static string ExtractCurrencyCode(string valueToConvert)
        {
            // Matches the first run of letters or '$'. "12.50 USD" gives "USD" and "$5" gives "$".
            // "US Dollar 5" gives only "US", because the space ends the run.
            Regex rx = new Regex(@"([A-Za-z$])+");
            Match match = rx.Match(valueToConvert);

            if (match.Success)
            {
                return match.Value;
            }
            else
            {
                return "";
            }
        }

        private static string GetMatchingCurrencyCode(string token, string currencyCodePart)
        {
            // A hit returns the cached value, which may be the empty string recorded for an
            // earlier failed match.
            if (_MatchingCurrencyCodes.ContainsKey(currencyCodePart))
            {
                return _MatchingCurrencyCodes[currencyCodePart];
            }

            var systemWrapper = new BaseSystemQueries();

            // The part is wrapped in '%' wildcards, so any code containing it can match. If
            // several rows come back, only the current row's Code is used.
            using (var recordset = systemWrapper.GetMatchingCurrencyCode(token, $"%{currencyCodePart}%"))
            {
                if (recordset.RecordCount == 0)
                {
                    _MatchingCurrencyCodes.Add(currencyCodePart, "");
                    return "";
                }

                // The field value is read as dynamic and stored as is, as the dictionary value and
                // the return value.
                dynamic currencyCode = recordset.Fields.Item("Code").Value;

                _MatchingCurrencyCodes.Add(currencyCodePart, currencyCode);

                return currencyCode;
            }
        }

        /// <summary>
        /// Returns 0 both when there are no digits and when parsing fails, so a 0 price cannot tell
        /// these cases apart.
        /// </summary>
        private static double GetPrice(string valueToConvert)
        {
            string priceString = ExtractPrice(valueToConvert);

            if (String.IsNullOrEmpty(priceString))
            {
                return 0;
            }

            double price = 0;

            try
            {
                price = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(priceString);
            }
            catch
            {
                return 0;
            }

            return price;
        }

        private static string ExtractPrice(string valueToConvert)
        {
            // Takes the first run of digits, dots, commas and minus signs. "EUR 1.234,50" gives
            // "1.234,50". The separators are left for DoubleConverter to interpret.
            Regex rx = new Regex(@"([0-9.,-]+)");
            Match match = rx.Match(valueToConvert);

            if (match.Success)
            {
                return match.Value;
            }
            else
            {
                return "";
            }
        }

        [Log("detailed")]
        internal static string ConvertQuantity(double quantity)
        {
            try
            {
                _PriceFormat = _Bridge.Format_MoneyToString(quantity, BoMoneyPrecisionTypes.mpt_Price);
                
                try
                {
                    if (_PriceFormat.RecordCount == 0)
                    {
                        throw new Exception("The specified quantity is invalid.");
                    }

                    var fields = _PriceFormat.Fields;
                    var field = fields.Item(0);
                    
                    try
                    {
                        return ((string)(field.Value.ToString()));
                    }
                    finally
                    {
                        // The field and the field collection are released before the recordset
                        // that owns them.
                        Memory.ReleaseComObject(field);
                        Memory.ReleaseComObject(fields);
                    }
                }
                finally
                {
                    Memory.ReleaseComObject(_PriceFormat);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static string GetConvertedValue(double price, string currencyCode)
        {
            // The cache key compares doubles exactly, so 12.5 and 12.500001 are formatted
            // separately.
            PriceConversionData convertedValueData = _ConvertedValues.Where(x => x.Price == price && x.CurrencyCode == currencyCode).FirstOrDefault();

            if (convertedValueData != null)
            {
                return convertedValueData.ConvertedValue;
            }

            var sb = new StringBuilder();
            
            _PriceFormat = _Bridge.Format_MoneyToString(price, BoMoneyPrecisionTypes.mpt_Price);

            try
            {
                if (_PriceFormat.RecordCount == 0)
                {
                    throw new Exception("The specified price is invalid.");
                }

                var fields = _PriceFormat.Fields;
                var field = fields.Item(0);

                try
                {
                    // For price 12.5 and code "EUR", the right side gives "<bridge text> EUR" and
                    // the left side gives "EUR <bridge text>". The bridge text follows the
                    // company's number format.
                    if (_IsCurrencyCodeOnRightSide)
                    {
                        sb.Append(field.Value.ToString());
                        sb.Append(" ");
                        sb.Append(currencyCode);
                    }
                    else
                    {
                        sb.Append(currencyCode);
                        sb.Append(" ");
                        sb.Append(field.Value.ToString());
                    }

                    string convertedValue = sb.ToString();

                    PriceConversionData priceConversionData = new PriceConversionData
                    {
                        Price = price,
                        CurrencyCode = currencyCode,
                        ConvertedValue = convertedValue
                    };

                    // Only successful formats are cached. An empty recordset throws before this
                    // point.
                    _ConvertedValues.Add(priceConversionData);

                    return convertedValue;
                }
                finally
                {
                    Memory.ReleaseComObject(field);
                    Memory.ReleaseComObject(fields);
                }
            }
            finally
            {
                // Runs even after an exception, so the recordset is never left unreleased.
                Memory.ReleaseComObject(_PriceFormat);
            }
        }
    }
}
