/*
 * Holds one named value with a declared data type, a required flag and an optional display format.
 * IsValidValue and IsValue share the same emptiness test per data type, but IsValidValue applies
 * it only when Required is set. ToString renders the value, and Clone gives a shallow copy.
 */
using System;

namespace CylaLia.WebAPI.Model.BusinessItem
{
    public class BusinessProperty : ICloneable
    {
        /// <summary>
        /// Empty strings rather than null keep ToString's IsNullOrEmpty check and the "Name=Value"
        /// output free of nulls.
        /// </summary>
        public BusinessProperty()
        {
            Name = "";
            FormatString = "";
        }

        public string Name { get; set; }

        public PropertyDataType DataType { get; set; }

        public dynamic Value { get; set; }
        public bool Required { get; set; }

        public string FormatString { get; set; }


        public bool IsValidValue()
        {
            var valid = true;
            // A property that is not required always passes, and so does any DataType other than
            // the four checked below.
            if (Required)
            {
                if (DataType == PropertyDataType.BOString)
                    if (Value == null || string.IsNullOrEmpty(Value.ToString()))
                        valid = false;
                if (DataType == PropertyDataType.BOInt)
                    if (Value == null || (int)Value == 0)
                        valid = false;
                if (DataType == PropertyDataType.BODouble)
                    if (Value == null || (double)Value == 0.0)
                        valid = false;
                if (DataType == PropertyDataType.BODate)
                    if (Value == null || (DateTime)Value == DateTime.MinValue)
                        valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Same test as IsValidValue without the Required gate, so a string "" or a date of
        /// DateTime.MinValue reports false even when optional.
        /// </summary>
        public bool IsValue()
        {
            var valid = true;
            if (DataType == PropertyDataType.BOString)
                if (Value == null || string.IsNullOrEmpty(Value.ToString()))
                    valid = false;
            if (DataType == PropertyDataType.BOInt)
                if (Value == null || (int)Value == 0)
                    valid = false;
            if (DataType == PropertyDataType.BODouble)
                if (Value == null || (double)Value == 0.0)
                    valid = false;
            if (DataType == PropertyDataType.BODate)
                if (Value == null || (DateTime)Value == DateTime.MinValue)
                    valid = false;
            return valid;
        }

        public override string ToString()
        {
            // FormatString receives only Value as {0}, so "Total: {0}" with Value 5 gives "Total:
            // 5"; without a format, the output is "Name=5".
            return string.IsNullOrEmpty(FormatString) ? string.Format("{0}={1}", Name, Value) : string.Format(FormatString, Value);
        }

        public object Clone()
        {
            // MemberwiseClone is shallow, so a reference-type Value is shared between the original
            // and the copy.
            var newItem = MemberwiseClone() as BusinessProperty;

            return newItem;
        }
    }
}
