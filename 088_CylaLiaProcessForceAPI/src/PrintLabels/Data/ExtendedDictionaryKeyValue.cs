/*
 * Wraps a label-printing key/value entry whose IsStandard flag decides where data lives: standard
 * entries keep it in Value, others write a text copy to both Value and ParameterValue, and
 * GetValue reads back from the matching field.
 */
using CylaLia.LabelPrinting.WebApiData;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.PrintLabels.Data
{
    public class ExtendedDictionaryKeyValue : DictionaryKeyValue, ICloneable
    {
        private bool standard;
        public bool IsStandard { get => standard; set => standard = value; }
        public object Value { get; set; }
        public object Clone()
        {
            // Value is not copied, so a standard clone returns null from GetValue until SetValue
            // runs.
            return new ExtendedDictionaryKeyValue { IsStandard = this.IsStandard, ParameterType = this.ParameterType, ParameterKey = this.ParameterKey, ParameterValue = this.ParameterValue };
        }

        public object GetValue()
        {
            // Standard: empty or null strings become "empty" and doubles become decimal (2.5 →
            // 2.5m).
            return standard ? Value is string ? string.IsNullOrEmpty((string)Value) ? "empty" : Value : Value is double ? Convert.ToDecimal(Value) : (object)Value : ParameterValue;
        }
        internal void SetValue(object value)
        {
            string valueStr;
            if (IsStandard)
            {
                Value = value;
                return;
            }
            // Invariant culture keeps 1.5 as "1.5"; text over 100 characters keeps its first 100,
            // then trims.
            valueStr = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            if (valueStr != null && valueStr.Length > 100)
                valueStr = valueStr.Substring(0, 100).Trim();
            Value = valueStr;
            ParameterValue = valueStr;
        }
    }
}
