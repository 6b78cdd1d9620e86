/*
 * Exposes an item-costing child bean's cost figures. Each property reads and writes an entry in
 * the inherited FieldDictionary under its own name, so the values live in that shared dictionary
 * and not in the object. The two GetDS_ methods return rounded doubles, using the price precision
 * that CostingTools resolves from this.Token. A pair of private helpers converts between decimal
 * fields and invariant-culture strings, so stored text always uses a dot as the decimal separator
 * whatever the current culture is.
 */
using System.Globalization;
#region USING DIRECTIVES

#region System

using System;
using System.ComponentModel;

#endregion System

#region CylaLia

using CylaLia.ProcessForce.API.Core;

#endregion CylaLia

#endregion USING DIRECTIVES

namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    internal partial class ItemCostingRolledCostPrecision : ChildBeans, IItemCostingRolledCostPrecision
    {
        /// <summary>
        /// These four fields are static and not readonly, so each instance of the class shares one
        /// copy of each value.
        /// </summary>
        private static string DecimalSeparator = ".";
        private static string ThousandSeparator = ",";
        private static string PriceDecimalFormat = "{0:0.00}";
        private static int PriceDecimalPlaces = 2;

        /// <summary>
        /// Gets or sets DS_ATLVarOHs (VarOHs)
        /// </summary>
        public string DS_ATLVarOHs
        {
            // The key text must match the property name exactly. Another property using the same
            // key would read and write the same stored value.
            get { return this.FieldDictionary["DS_ATLVarOHs"].Value; }
            set { this.FieldDictionary["DS_ATLVarOHs"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_CAFixOHs (FixOHs)
        /// </summary>
        public string DS_CAFixOHs
        {
            get { return this.FieldDictionary["DS_CAFixOHs"].Value; }
            set { this.FieldDictionary["DS_CAFixOHs"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_CAMaterials (Materials)
        /// </summary>
        public string DS_CAMaterials
        {
            get { return this.FieldDictionary["DS_CAMaterials"].Value; }
            set { this.FieldDictionary["DS_CAMaterials"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_CAResourcess (Resources )
        /// </summary>
        public string DS_CAResourcess
        {
            get { return this.FieldDictionary["DS_CAResourcess"].Value; }
            set { this.FieldDictionary["DS_CAResourcess"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_CATotals (Total )
        /// </summary>
        public string DS_CATotals
        {
            get { return this.FieldDictionary["DS_CATotals"].Value; }
            set { this.FieldDictionary["DS_CATotals"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_CAVarOHs (VarOH)
        /// </summary>
        public string DS_CAVarOHs
        {
            get { return this.FieldDictionary["DS_CAVarOHs"].Value; }
            set { this.FieldDictionary["DS_CAVarOHs"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_LLFixOHs (FixOHs)
        /// </summary>
        public string DS_LLFixOHs
        {
            get { return this.FieldDictionary["DS_LLFixOHs"].Value; }
            set { this.FieldDictionary["DS_LLFixOHs"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_LLMaterials (Materials)
        /// </summary>
        public string DS_LLMaterials
        {
            get { return this.FieldDictionary["DS_LLMaterials"].Value; }
            set { this.FieldDictionary["DS_LLMaterials"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_LLResourcess (Resources)
        /// </summary>
        public string DS_LLResourcess
        {
            get { return this.FieldDictionary["DS_LLResourcess"].Value; }
            set { this.FieldDictionary["DS_LLResourcess"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_LLTotals (Total )
        /// </summary>
        public string DS_LLTotals
        {
            get { return this.FieldDictionary["DS_LLTotals"].Value; }
            set { this.FieldDictionary["DS_LLTotals"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_LLVarOHs (VarOH)
        /// </summary>
        public string DS_LLVarOHs
        {
            get { return this.FieldDictionary["DS_LLVarOHs"].Value; }
            set { this.FieldDictionary["DS_LLVarOHs"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_TCFixOHs (FixOHs)
        /// </summary>
        public string DS_TCFixOHs
        {
            get { return this.FieldDictionary["DS_TCFixOHs"].Value; }
            set { this.FieldDictionary["DS_TCFixOHs"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_TCMaterials (Materials)
        /// </summary>
        public string DS_TCMaterials
        {
            get { return this.FieldDictionary["DS_TCMaterials"].Value; }
            set { this.FieldDictionary["DS_TCMaterials"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_TCResourcess (Resources)
        /// </summary>
        public string DS_TCResourcess
        {
            get { return this.FieldDictionary["DS_TCResourcess"].Value; }
            set { this.FieldDictionary["DS_TCResourcess"].Value = value; }
        }

        public double GetDS_TCVarOH()
        {
            // Casts TCVarOH to double and rounds it to the number of decimal places that
            // GetPricePrecision returns for this.Token. For example, 3.14159 with a precision of 2
            // gives 3.14. Math.Round defaults to banker's rounding, so 1.125 becomes 1.12.
            return Math.Round((double)TCVarOH, CostingTools.GetPricePrecision(this.Token));
        }

        /// <summary>
        /// Gets or sets DS_TCTotal (Total)
        /// </summary>
        [DefaultValue(0d)]
        public double DS_TCTotal
        {
            // The key here is "DS_TCTotal", which is separate from "DS_TCTotals" below. The double
            // total and the string total are therefore stored as two independent entries.
            get { return this.FieldDictionary["DS_TCTotal"].Value; }
            set { this.FieldDictionary["DS_TCTotal"].Value = value; }
        }

        /// <summary>
        /// Gets or sets DS_TCTotals (Total )
        /// </summary>
        public string DS_TCTotals
        {
            get { return this.FieldDictionary["DS_TCTotals"].Value; }
            set { this.FieldDictionary["DS_TCTotals"].Value = value; }
        }
        public double GetDS_TCTotal()
        {
            // Uses the same rounding rule as GetDS_TCVarOH, applied to TCTotal. For example,
            // 99.996 with a precision of 2 gives 100.
            return Math.Round((double)TCTotal, CostingTools.GetPricePrecision(this.Token));
        }
        private string SetDecimalProperty(ref decimal decProperty, decimal value)
        {
            // The backing field is updated before the conversion runs, so it holds the new value
            // even if the string step throws.
            decProperty = value;
            string result = "0";
            try
            {
                // The invariant culture keeps the output free of thousands separators and always
                // uses a dot. For example, 1234.5m becomes "1234.5".
                result = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception with the same message. Callers must look at
                // InnerException to see the original exception type.
                throw new Exception(ex.Message, ex);
            }

            return result;
        }

        private decimal GetDecimalProperty(string strProperty)
        {
            decimal decProperty = 0;
            try
            {
                // A null or empty string yields 0, but a whitespace-only string still reaches
                // Parse, which throws.
                if (String.IsNullOrEmpty(strProperty))
                    return decProperty;
                // The default number style accepts a comma as a thousands separator, so "1,234.50"
                // parses to 1234.50. A comma used as a decimal separator, as in "12,5", is read as
                // a grouping comma and yields 125.
                decProperty = decimal.Parse(strProperty, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

            return decProperty;
        }
    }
}
