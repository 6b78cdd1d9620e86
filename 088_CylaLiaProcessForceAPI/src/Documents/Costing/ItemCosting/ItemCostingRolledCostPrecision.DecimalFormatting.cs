/*
 * Rounds rolled low-level cost values to the company's price precision, keeps the DS_ cost fields
 * in the shared field dictionary, and builds the number format used to turn a price into text.
 * InitializeDecimalPlaces must run before GetStringValueFromDouble, because it sets the static
 * format string and number format that the formatter reads. It loads the company settings first
 * and then lets a per-user query override the separators.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Globalization;

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCostingRolledCostPrecision : ChildBeans, IItemCostingRolledCostPrecision
    {
        public double GetDS_LLMaterial()
        {
            // The decimal is converted to double and then rounded to the price precision, so
            // 12.3456 with a precision of 2 returns 12.35.
            return Math.Round(Decimal.ToDouble(LLMaterial) , CostingTools.GetPricePrecision(Token, false));
        }
      
        [System.ComponentModel.DefaultValue(0d)]
        public double DS_LLResources {
            // The dictionary key must match the property name exactly, because the getter and the
            // setter share the same entry.
            get { return FieldDictionary["DS_LLResources"].Value; }
            set { FieldDictionary["DS_LLResources"].Value = value; }
        }

        public double GetDS_LLResources()
        {
            return Math.Round(Decimal.ToDouble(LLResources) , CostingTools.GetPricePrecision(Token, false));
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double DS_LLFixOH {
            get { return FieldDictionary["DS_LLFixOH"].Value; }
            set { FieldDictionary["DS_LLFixOH"].Value = value; }
        }

        public double GetDS_LLFixOH()
        {
            return Math.Round(Decimal.ToDouble(LLFixOH) , CostingTools.GetPricePrecision(Token, false));
        }

        [System.ComponentModel.DefaultValue(0d)]
        public double DS_LLVarOH {
            get { return FieldDictionary["DS_LLVarOH"].Value; }
            set { FieldDictionary["DS_LLVarOH"].Value = value; }
        }

        public static void InitializeDecimalPlaces(String Token)
        {
            try
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "OADM";
                qm.SetSimpleResultFields("PriceDec", "QtyDec","DecSep", "ThousSep");

                // Everything after this depends on OADM returning at least one row; with no rows,
                // no precision or separator is assigned.
                using (var rs = qm.ExecuteSimpleParameters(Token))
                {
                    if (rs.RecordCount != 0)
                    {
                        PriceDecimalPlaces = rs.Fields.Item("PriceDec").Value;
                        var company = CylaLia.Core.Connection.ConnectionHolder.Company;
                        DecimalSeparator = ( rs.Fields.Item("DecSep").Value);
                        ThousandSeparator = ( rs.Fields.Item("ThousSep").Value);

                        using

                            (var rs2 = new QueryManager() { CommandText = string.Format(QueryResourceManager.GetResurce("GetPrecisionForUser"), company.UserSignature) }.Execute(Token))
                        {
                            // The user's separators replace the company ones only when the query
                            // returns exactly one row.
                            if (rs2.RecordCount==1)
                            {
                                DecimalSeparator = (rs2.Fields.Item(0).Value);
                                ThousandSeparator = (rs2.Fields.Item(1).Value);
                            }
                        }

                        PriceDecimalFormat = GenerateDecimalFormat(PriceDecimalPlaces);
                        // The invariant culture's NumberFormat is read-only, so a clone is taken
                        // before the separators and digit count are changed.
                        PriceNumberFormat = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
                        PriceNumberFormat.NumberDecimalSeparator = DecimalSeparator;
                        PriceNumberFormat.NumberGroupSeparator = ThousandSeparator;
                        PriceNumberFormat.NumberDecimalDigits = PriceDecimalPlaces;
                    }
                }
            }
            catch
            {
            }
        }

        #region PrepareStrings
        private static String GenerateDecimalFormat(int decimalPlaces)
        {
            //Set Format
            var sStringFormat = "#,0.";
            // Adds one zero per decimal place, so 3 places gives "#,0.000".
            for (var i = 1; i <= decimalPlaces; i++)
            {
                sStringFormat = sStringFormat + "0";
            }

            return sStringFormat;
        }

        internal String GetStringValueFromDouble(double value)
        {           
            // In the custom format, ',' and '.' take the group and decimal separators from
            // PriceNumberFormat, so 1234.5 with "," as decimal and "." as thousands gives
            // "1.234,50".
            var output = value.ToString(PriceDecimalFormat, PriceNumberFormat);

            return output;
        }
        #endregion  
    }
}
