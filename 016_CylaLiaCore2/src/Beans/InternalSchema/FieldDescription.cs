/*
 * Builds a typed field definition from raw schema metadata, where the SapType code and the SubType
 * choose a .NET type, a field subtype and a size. ConvertToField looks for a model property whose
 * name matches the field. If it finds one, that property's declared type and attributes
 * (DefaultValueAttribute, KeyPropertyAttribute) take precedence. If not, the field is flagged as a
 * UDF and typed from SapType alone. When no attribute default exists, GetDefaultValue parses the
 * stored DefaultValue text into the chosen type, and ConvertToDateTime reads HHMM time values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace CylaLia.Core2.Beans.InternalSchema
{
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
        /// Maps SapType straight to a .NET type without building a FieldInformation; unknown codes
        /// fall back to string.
        /// </summary>
        public System.Type GetTypeBaseType()
        {
            switch (SapType)
            {
                case "B": return typeof(double);
                case "M":
                case "A": return typeof(string);
                case "N": if (SubType == "T") return typeof(System.DateTime); return typeof(int);
                case "D": return typeof(System.DateTime);

            }
            return typeof(string);
        }

        internal CylaLia.Core2.Beans.Structures.FieldInformation ConvertToField(IEnumerable<PropertyInfo> Allproperties, CylaLia.Core2.CompanySettings.PrecisionDataSettings precisionData)
        {
            // The name match is exact and case-sensitive; a null result means no model property
            // exists, and that alone marks the field as a UDF.
            PropertyInfo _property = Allproperties.FirstOrDefault(p => p.Name == Name);
            bool isUDF = _property == null;
            System.Type _type;
            int _size = 0;
            Beans.Structures.FieldSubTypes _sub;
            switch (SapType)
            {
                case "A":
                case "M":
                    _type = typeof(string);
                    _sub = Structures.FieldSubTypes.String;
                    _size = EditSize;
                    break;
                case "N":
                    _type = typeof(int);
                    // SubType must be non-null here; a trimmed "T" marks a time stored as an HHMM
                    // integer, which is typed as DateTime.
                    if (SubType.Trim() == "T")
                    {
                        _type = typeof(System.DateTime);
                        _sub = Structures.FieldSubTypes.Time;
                    }
                    else
                    {
                        _sub = Structures.FieldSubTypes.Int;
                    }
                    _size = EditSize;
                    break;
                case "D":
                    _type = typeof(System.DateTime);
                    _sub = Structures.FieldSubTypes.Date;
                    _size = 0;
                    break;
                case "B":
                    _type = typeof(double);
                    _sub = Structures.FieldSubTypes.Double;
                    // Double fields take their size from the company precision settings for this
                    // subtype, not from EditSize.
                    _size = precisionData.GetDoublePrecision(SubType);
                    break;
                default:
                    _type = typeof(string);
                    _sub = Structures.FieldSubTypes.String;
                    _size = EditSize;
                    break;
            }
            string _headerProp = string.Empty;
            bool hasDefValue = false;
            object convertedDefValue = null;

            if (_property != null)
            {
                var defaultAttribute = _property.GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), false);

                if (defaultAttribute.Length > 0)
                {
                    hasDefValue = true;
                    var attr = (System.ComponentModel.DefaultValueAttribute)defaultAttribute[0];
                    // An attribute default wins over the schema DefaultValue and is converted to
                    // the property's declared type; string values are parsed with invariant
                    // culture, so "1.5" reads the same in every locale.
                    convertedDefValue = System.Convert.ChangeType(attr.Value, _property.PropertyType, System.Globalization.CultureInfo.InvariantCulture);

                }


                var keyAttributes = _property.GetCustomAttributes(typeof(CylaLia.Core2.DI.Attributes.KeyPropertyAttribute), false);
                if (keyAttributes.Length > 0)
                {
                    CylaLia.Core2.DI.Attributes.KeyPropertyAttribute attr = (CylaLia.Core2.DI.Attributes.KeyPropertyAttribute)keyAttributes[0];
                    // Stays empty when the property has no KeyPropertyAttribute.
                    _headerProp = attr.HeaderPropertyName;

                }
            }

            if (!hasDefValue)
            {
                // UDFs use the type derived from SapType, model fields their declared type; the
                // Trim call needs a non-null SubType whenever no attribute default was found.
                convertedDefValue = GetDefaultValue(_property == null ? _type : _property.PropertyType, DefaultValue, SubType.Trim());
            }




            // The dynamic cast makes constructor overload resolution use the runtime type of the
            // default value.
            var field = new Beans.Structures.FieldInformation(
                _sub,
                _size,
                (dynamic)convertedDefValue,
                SapType);

            field.FieldType = (isUDF) ? _type : _property.PropertyType;
            field.DatabasePropertyName = Name;
            field.FieldDescription = Dscription;
            field.RelatedHeaderPropertyName = _headerProp;
            field.IsUDF = isUDF;
            return field;
        }

        private object GetDefaultValue(System.Type propertyType, string defaultValue, string subtype)
        {
            if (propertyType == typeof(string))
            {
                return defaultValue;
            }
            else if (propertyType == typeof(double) || propertyType == typeof(int))
            {
                // Empty text counts as zero; otherwise the invariant-culture parse throws on text
                // that is not a number of the target type.
                return System.Convert.ChangeType(string.IsNullOrEmpty(defaultValue) ? "0" : defaultValue, propertyType, System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (propertyType == typeof(System.DateTime))
            {
                if (string.IsNullOrEmpty(defaultValue))
                    return System.DateTime.MinValue;
                else if (subtype == "T")
                {
                    // Time subtype: the text is an HHMM integer, so "930" gives 09:30.
                    return ConvertToDateTime(defaultValue);
                }
                else
                {
                    // Other dates must be exactly eight digits in yyyyMMdd order, or ParseExact
                    // throws a FormatException.
                    return DateTime.ParseExact(defaultValue, "yyyyMMdd", null);
                }
            }
            else if (propertyType == typeof(TimeSpan))
            {
                // The default text is a count of seconds, so "90" becomes one minute thirty
                // seconds.
                int sec = (int)System.Convert.ChangeType(string.IsNullOrEmpty(defaultValue) ? "0" : defaultValue, typeof(int), System.Globalization.CultureInfo.InvariantCulture);
                return TimeSpan.FromSeconds(sec);
            }
            else if (propertyType.IsEnum)
            {
                var attributes = propertyType.GetCustomAttributes(typeof(CylaLia.Core2.DI.Attributes.EnumType), false);
                if (attributes.Length == 0)
                {
                    // Without an EnumType attribute the default text is ignored and the first
                    // value from GetEnumValues is used.
                    return System.Convert.ChangeType(propertyType.GetEnumValues().GetValue(0), propertyType);
                }
                else
                {
                    var attribute = (CylaLia.Core2.DI.Attributes.EnumType)attributes[0];
                    if (string.IsNullOrEmpty(defaultValue))
                    {
                        // Empty text falls back to the attribute's DefaultEnumID; otherwise the
                        // attribute's getValue maps the text to the enum's numeric value.
                        return System.Convert.ChangeType(Enum.ToObject(propertyType, attribute.DefaultEnumID), propertyType);
                    }
                    else
                    {
                        return System.Convert.ChangeType(Enum.ToObject(propertyType, attribute.getValue(defaultValue)), propertyType);
                    }
                }
            }
            throw new System.Exception("Type Not Supported");
        }

        private System.DateTime ConvertToDateTime(string val)
        {

            // Both "0.0" and empty become "0" because Convert.ToInt32 rejects decimal text; the
            // result is midnight.
            if (val == "0.0")
                val = "0";

            if (string.IsNullOrEmpty(val))
                val = "0";

            int time = System.Convert.ToInt32(val);
            int h;

            // Integer division already drops the minutes, so Floor changes nothing. For example,
            // 1430 gives h = 14 and minutes 1430 - 1400 = 30, which yields 14:30 on 1 January of
            // year 1. A minute part above 59, as in 1275, makes the DateTime constructor throw.
            double hf = time / 100;
            h = System.Convert.ToInt32(System.Math.Floor(hf));
            return new System.DateTime(1, 1, 1, h, time - h * 100, 0);
        }
    }
}
