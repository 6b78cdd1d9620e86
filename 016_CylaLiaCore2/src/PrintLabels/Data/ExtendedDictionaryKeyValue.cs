/*
 * Holds a label parameter that keeps either a raw object (standard) or text mirrored into the base
 * ParameterValue. SetValue stores input according to IsStandard, and GetValue reads the matching
 * field, so the flag should be set before assigning values.
 */
using System;
using System.Globalization;
using CylaLia.LabelPrinting.WebApiData;

namespace CylaLia.Core2.PrintLabels.Data
{
    public class ExtendedDictionaryKeyValue : DictionaryKeyValue, ICloneable
    {
        private bool standard = false;

        public bool IsStandard
        {
            get
            {
                return standard;
            }
            set
            {
                standard = value;
            }
        }

        /// <summary>
        /// Hides the base member of the same name; Clone copies IsStandard and the base parameter
        /// fields but not this Value.
        /// </summary>
        public new object Value { get; set; }

        public object Clone() =>
            (object)new ExtendedDictionaryKeyValue()
            {
                IsStandard = IsStandard,
                ParameterType = base.ParameterType,
                ParameterKey = base.ParameterKey,
                ParameterValue = base.ParameterValue
            };

        public object GetValue()
        {
            // For standard entries a double is returned as decimal, an empty string as "empty",
            // and anything else, including null, unchanged.
            if (this.standard)
                return !(this.Value is string) ? (!(this.Value is double) ? this.Value : (object)Convert.ToDecimal(this.Value)) : (string.IsNullOrEmpty((string)this.Value) ? (object)"empty" : this.Value);
            return (object)this.ParameterValue;
        }

        internal void SetValue(object value)
        {
            if (this.IsStandard)
            {
                this.Value = value;
            }
            else
            {
                // Invariant culture makes 1.5 become "1.5" whatever the locale; text over 100
                // characters is cut to 100 and trimmed, then stored in both Value and
                // ParameterValue.
                string text = Convert.ToString(value, CultureInfo.InvariantCulture);
                if (text != null && text.Length > 100)
                    text = text.Substring(0, 100).Trim();
                this.Value = text;
                this.ParameterValue = text;
            }
        }
    }
}
