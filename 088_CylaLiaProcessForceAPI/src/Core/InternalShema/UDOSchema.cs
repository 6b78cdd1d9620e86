/*
 * Holds in-memory descriptions of a user-defined object schema: the header with its field list,
 * child field lists keyed by string, and archive name mappings. Each FieldDescription carries one
 * field's metadata and its allowed values. The single-letter SapType and SubType codes are mapped
 * to .NET types. ConvertToField builds a FieldInformation by matching the field's Name to a
 * property of a mapped class, and it treats the field as a UDF when no property matches. Defaults
 * come from a DefaultValueAttribute on that property, or else from parsing the stored DefaultValue
 * string for the target type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Core.InternalShema
{
    public class UDOSchema
    {
        /// <summary>
        /// Collections start empty rather than null, so callers can add fields, children and
        /// archives directly.
        /// </summary>
        public UDOSchema()
        {
            Fields = new List<FieldDescription>();
            Childs = new Dictionary<string, List<FieldDescription>>();
            Archives = new Dictionary<string, string>();
        }

        public string Code { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string TableName { get; set; }
        public string ArchiveTableName { get; set; }
        public bool LogEnabled { get; set; }
        public List<FieldDescription> Fields { get; set; }
        public Dictionary<string, List<FieldDescription>> Childs { get; set; }
        public bool CanAprove { get; set; }
        public Dictionary<string, string> Archives { get; set; }
    }

    public class FieldDescription
    {
        public FieldDescription()
        {
            ValidValues = new List<ValidValueDescription>();
        }

        public string TableName { get; set; }
        public string UDOCode { get; set; }
        public string Name { get; set; }
        public string Dscription { get; set; }
        public string SubType { get; set; }
        public int FieldID { get; set; }
        public int EditSize { get; set; }
        public string DefaultValue { get; set; }
        public string SapType { get; set; }
        public string ValidRule { get; set; }
        public List<ValidValueDescription> ValidValues { get; set; }

        /// <summary>
        /// SubType is compared as stored here, while ConvertToField trims it before comparing. For
        /// example, "N" with "T" yields DateTime, "N" with anything else yields int, and any
        /// unknown code falls back to string.
        /// </summary>
        public Type GetTypeBaseType()
        {
            switch (SapType)
            {
                case "B":
                    return typeof(double);
                case "M":
                case "A":
                    return typeof(string);
                case "N":
                    if (SubType == "T")
                        return typeof(DateTime);
                    return typeof(int);
                case "D":
                    return typeof(DateTime);
                default:
                    return typeof(string);
            }
        }

        /// <summary>
        /// SubType must be non-null, because it is trimmed on every call. The property match uses
        /// the exact, case-sensitive Name, and FirstOrDefault takes the first match if several
        /// share it.
        /// </summary>
        internal FieldInformation ConvertToField(IEnumerable<PropertyInfo> Allproperties)
        {
            var udoField = Allproperties.FirstOrDefault(p => p.Name == Name);
            var isUDF = udoField == null;


            Type fieldType;
            FieldSubTypes subType;
            switch (SapType)
            {
                case "A":
                case "M":
                    fieldType = typeof(string);
                    subType = FieldSubTypes.String;
                    break;
                // Numeric fields with subtype "T" hold a time of day, so they surface as DateTime
                // with the Time subtype instead of int.
                case "N":
                    fieldType = typeof(int);
                    if (SubType.Trim() == "T")
                    {
                        fieldType = typeof(DateTime);
                        subType = FieldSubTypes.Time;
                    }
                    else
                        subType = FieldSubTypes.Int;
                    break;
                case "D":
                    fieldType = typeof(DateTime);
                    subType = FieldSubTypes.Date;
                    break;
                case "B":
                    fieldType = typeof(double);
                    subType = FieldSubTypes.Double;
                    break;
                default:
                    fieldType = typeof(string);
                    subType = FieldSubTypes.String;
                    break;
            }

            var relatedHeaderPropertyName = string.Empty;
            var overrideDefaultValue = false;
            dynamic attributeDefaultValue = null;
            // Attributes are read only when a property matched, so UDFs always take their default
            // from the DefaultValue string.
            if (udoField != null)
            {
                var attrDefaultValues = udoField.GetCustomAttributes(typeof(DefaultValueAttribute), false);
                if (attrDefaultValues.Length > 0)
                {
                    overrideDefaultValue = true;
                    // The attribute value is converted to the property's own type with the
                    // invariant culture, so an attribute value of "1.5" on a double property
                    // becomes 1.5 regardless of locale.
                    attributeDefaultValue = Convert.ChangeType(((DefaultValueAttribute)attrDefaultValues[0]).Value,
                        udoField.PropertyType, CultureInfo.InvariantCulture);
                }

                // If the property has no KeyPropertyAttribute, the header property name stays an
                // empty string.
                var attrs = udoField.GetCustomAttributes(typeof(KeyPropertyAttribute), false);
                if (attrs.Length > 0)
                {
                    relatedHeaderPropertyName = ((KeyPropertyAttribute)attrs[0]).HeaderPropertyName;
                }
            }

            // The target type is the matched property's type when one exists, so enum or TimeSpan
            // properties parse their defaults differently from the SapType-derived type.
            if (overrideDefaultValue == false)
                attributeDefaultValue = GetDefaultValue(udoField == null ? fieldType : udoField.PropertyType, DefaultValue,
                    SubType.Trim());

            
            // FieldType follows the mapped property, but the subtype and SapType passed in still
            // come from the schema codes.
            var ret = new FieldInformation(subType, EditSize, attributeDefaultValue, this.SapType)
            {
                FieldType = isUDF ? fieldType : udoField.PropertyType,
                DatabasePropertyName = this.Name,
                FieldDescription = this.Dscription,
                RelatedHeaderPropertyName = relatedHeaderPropertyName,
                IsUDF = isUDF,
                HasValidValues = ValidValues.Any()
            };
            return ret;
        }

        /// <summary>
        /// A string returns the raw value, which may be null. For int and double, empty becomes 0.
        /// An enum without an EnumType attribute gets the first value from GetEnumValues. Any type
        /// not handled here throws.
        /// </summary>
        private object GetDefaultValue(Type propertyType, string defaultValue, string subtype)
        {
            if (propertyType == typeof(string))
                return defaultValue;

            if (propertyType == typeof(double) || propertyType == typeof(int))
                return Convert.ChangeType(string.IsNullOrEmpty(defaultValue) ? "0" : defaultValue, propertyType,
                    CultureInfo.InvariantCulture);


            if (propertyType == typeof(DateTime))
            {
                if (string.IsNullOrEmpty(defaultValue))
                    return DateTime.MinValue;
                if (subtype == "T")
                    return ConvertToDateTime(defaultValue);

                // Plain dates must be exactly eight digits in yyyyMMdd order, or ParseExact
                // throws.
                return DateTime.ParseExact(defaultValue, "yyyyMMdd", null);
            }

            if (propertyType == typeof(TimeSpan))
            {
                // The stored number is read as seconds, so "90" becomes a TimeSpan of one minute
                // thirty seconds.
                return TimeSpan.FromSeconds((int)Convert.ChangeType(
                        string.IsNullOrEmpty(defaultValue) ? "0" : defaultValue, typeof(int),
                        CultureInfo.InvariantCulture));
            }

            if (propertyType.IsEnum)
            {
                var attributesEnumType = propertyType.GetCustomAttributes(typeof(EnumType), false);
                if (attributesEnumType.Length == 0) //no proper attribute
                {
                    return Convert.ChangeType(propertyType.GetEnumValues().GetValue(0), propertyType);
                }

                var enumTypeAttribute = (EnumType)attributesEnumType[0];
                if (string.IsNullOrEmpty(defaultValue))
                    return Convert.ChangeType(Enum.ToObject(propertyType, enumTypeAttribute.DefaultEnumID), propertyType);
                return Convert.ChangeType(Enum.ToObject(propertyType, enumTypeAttribute.getValue(defaultValue)), propertyType);
            }
            throw new Exception("Type Not Supported");
        }

        /// <summary>
        /// Reads an HHMM integer as a time on day one of year one. For example, "1430" gives h = 14
        /// and minutes = 1430 - 1400 = 30, so the result is 14:30.
        /// </summary>
        private DateTime ConvertToDateTime(string val)
        {
            // "0.0" and empty input both become midnight, because Convert.ToInt32 could not parse
            // them.
            if (val == "0.0")
                val = "0";

            if (string.IsNullOrEmpty(val))
                val = "0";

            var intval = Convert.ToInt32(val);
            var h = Convert.ToInt32(Math.Floor((double)(intval / 100)));
            return new DateTime(1, 1, 1, h, intval - (h * 100), 00);
        }
    }

    /// <summary>
    /// Description is a public field rather than a property, so code that reflects only over
    /// properties will not see it.
    /// </summary>
    public class ValidValueDescription
    {
        public string TableID { get; set; }
        public int FiledID { get; set; }
        public string Value { get; set; }
        public string Description;

        public ValidValueDescription()
        {
        }
    }
}
