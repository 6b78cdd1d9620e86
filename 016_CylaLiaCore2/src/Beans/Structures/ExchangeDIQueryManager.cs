/*
 * Maps typed field values to and from a flat sequence of XML elements, one element per field,
 * matched by comparing each element's local name with FieldRepresentation.PropertyName. Reads
 * parse the element text according to the field's property type and subtype. Writes format the
 * value with the static GetFieldValue and then strip the element's attributes.
 * GetFieldValueDataTable formats the same way except for dates. NewRow and the element sequence
 * are shared state: while NewRow is true, every read returns the field's default value instead of
 * parsing the text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace CylaLia.Core2.Beans.Structures
{
    internal class ExchangeDIQueryManager : IExchangeDataManager, ICloneable
    {
        /// <summary>
        /// Child elements of one record; every lookup takes the first element whose local name
        /// matches, so any later duplicate names are ignored.
        /// </summary>
        private IEnumerable<XElement> Data;
        private string _DBDataSourceName;

        public ExchangeDIQueryManager(string tableName, IEnumerable<XElement> elements)
        {
            _DBDataSourceName = tableName;
            Data = elements;
        }

        public string DBDataSourceName
        {
            get
            {
                return _DBDataSourceName;
            }
        }

        public object DBDataSource
        {
            get
            {
                return Data;
            }

            // Accepts null, but any non-null value that is not a sequence of XElement throws
            // InvalidCastException here.
            set
            {
                Data = (IEnumerable<XElement>)value;
            }
        }

        public object GetDataFromDbDataSource(FieldRepresentation field)
        {
            try
            {
                // The field must have a matching element; otherwise node is null and reading its
                // Value throws.
                XElement node = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);

                string val = node.Value;
                // An element marked nil="true" is read as the default value, even if it has text.
                bool isNil = node.Attribute("nil") != null && node.Attribute("nil").Value == "true";

                // On a new row the stored text is ignored, and the field is flagged as changed so
                // its default is treated as a modification.
                if (NewRow || isNil)
                {
                    field.IsValueChanged = true;
                    return field.FieldInformation.DefaultValue;
                }
                else
                if (field.TypeOfProperty == typeof(string))
                {
                    return node.Value.Trim();
                }
                else if (field.TypeOfProperty == typeof(double))
                {
                    // Invariant culture means "1.5" parses as 1.5 whatever the thread culture is.
                    double value = Convert.ToDouble(node.Value, CultureInfo.InvariantCulture);
                    return value;
                }
                else if (field.TypeOfProperty == typeof(TimeSpan))
                {
                    // The text is a whole number of seconds, with empty meaning zero; "90" becomes
                    // 00:01:30.
                    var seconds = (int)Convert.ChangeType(string.IsNullOrEmpty(val) ? "0" : val, typeof(int), CultureInfo.InvariantCulture);
                    return TimeSpan.FromSeconds(seconds);
                }
                else if (field.TypeOfProperty == typeof(DateTime))
                {
                    return GetDateTimeValue(field, val);
                }
                else if (field.TypeOfProperty == typeof(int))
                {
                    // Empty text gives 0; other text must be an integer in invariant form, or the
                    // conversion throws.
                    return string.IsNullOrEmpty(val) ? 0 : Convert.ChangeType(val, typeof(int), CultureInfo.InvariantCulture) as dynamic;
                }
                else if (field.TypeOfProperty.IsEnum)
                {
                    // The stored text goes through the field's EnumType.getValue, and the result
                    // is turned into the field's enum type.
                    return Convert.ChangeType(Enum.ToObject(field.TypeOfProperty, field.FieldInformation.EnumType.getValue(val)), field.TypeOfProperty);
                }
                else
                {
                    throw new Exception("Type Not Found In Get ExchangeDataManager");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private DateTime GetDateTimeValue(FieldRepresentation field, string dbDatasourceValue)
        {
            // Date-only fields hold ISO text such as "2020-03-15", and empty text maps to
            // DateTime.MinValue. Other DateTime fields hold a clock time packed as a number.
            if (field.FieldInformation.SubType == FieldSubTypes.Date)
            {
                return string.IsNullOrEmpty(dbDatasourceValue) ? DateTime.MinValue : DateTime.ParseExact(dbDatasourceValue, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            else
            {
                return ConvertToDateTime(dbDatasourceValue);
            }
        }

        /// <summary>
        /// Reads an HHMM integer as a time of day on 0001-01-01. For "1430": i=1430, d=14.3,
        /// hours=14, minutes=1430-1400=30, giving 14:30:00. Text with a decimal part other than
        /// "0.0" throws in Convert.ToInt32.
        /// </summary>
        private DateTime ConvertToDateTime(string val)
        {
            if (val == "0.0")
                val = "0";

            if (string.IsNullOrEmpty(val))
                val = "0";

            int i = Convert.ToInt32(val);

            double d = ((double)i) / 100;
            int hours = Convert.ToInt32(Math.Floor(d));
            var time = new DateTime(1, 1, 1, hours, i - (hours * 100), 0);

            return time;
        }

        private void RemoveNill(XElement nill)
        {
            try
            {
                // Removes every attribute on the element, nil included, so the value just written
                // is not later read back as nil.
                nill.RemoveAttributes();
            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// Formats a field value as element text, the reverse of GetDataFromDbDataSource: doubles
        /// use six decimals (1.5 becomes "1.500000"), and time spans become whole seconds.
        /// </summary>
        public static string GetFieldValue(FieldRepresentation field)
        {
            try
            {
                string value;
                if (field.TypeOfProperty == typeof(string))
                {
                    value = (field.Value as dynamic == null ? string.Empty : field.Value);
                }
                else if (field.TypeOfProperty == typeof(double))
                {
                    double _value = field.Value as dynamic;
                    value = _value.ToString("F6", CultureInfo.InvariantCulture);
                }
                else if (field.TypeOfProperty == typeof(DateTime))
                {
                    DateTime dtm = field.Value as dynamic;
                    if (field.FieldInformation.SubType == FieldSubTypes.Date)
                    {
                        // Both sentinel dates are written as empty text, which reads back as
                        // DateTime.MinValue.
                        if (dtm.Date == DateTime.MinValue || dtm.Date == DateTime.MaxValue)
                        {
                            value = string.Empty;
                        }
                        else
                        {
                            value = dtm.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        // The invariant "t" pattern gives 24-hour "HH:mm", for example "14:30".
                        // That is not the HHMM integer form that ConvertToDateTime parses.
                        value = dtm.ToString("t", CultureInfo.InvariantCulture);
                    }
                }
                else if (field.TypeOfProperty == typeof(int))
                {
                    int val = (int)Convert.ChangeType(field.Value, typeof(int));
                    value = XmlConvert.ToString(val);
                }
                else if (field.TypeOfProperty == typeof(TimeSpan))
                {
                    TimeSpan time = field.Value as dynamic;
                    // Convert.ToInt32 rounds fractional seconds to the nearest integer, so 1.6 s
                    // is written as "2".
                    int seconds = Convert.ToInt32(time.TotalSeconds);
                    value = seconds.ToString();
                }
                else if (field.TypeOfProperty.IsEnum)
                {
                    value = field.FieldInformation.EnumType.getString((int)Convert.ChangeType(field.Value, typeof(int)));
                }
                else
                {
                    throw new Exception("Type Not Found In Set ExchangeDataManager");
                }

                return value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same conversions as GetFieldValue except date-only fields. These use compact "yyyyMMdd"
        /// text, formatted with the current culture's calendar, and sentinel dates become
        /// "00000000".
        /// </summary>
        public static string GetFieldValueDataTable(FieldRepresentation field)
        {
            try
            {
                string value;
                if (field.TypeOfProperty == typeof(string))
                {
                    value = (field.Value as dynamic == null ? string.Empty : field.Value);
                }
                else if (field.TypeOfProperty == typeof(double))
                {
                    double _value = field.Value as dynamic;
                    value = _value.ToString("F6", CultureInfo.InvariantCulture);
                }
                else if (field.TypeOfProperty == typeof(DateTime))
                {
                    DateTime dtm = field.Value as dynamic;
                    if (field.FieldInformation.SubType == FieldSubTypes.Date)
                    {
                        if (dtm.Date == DateTime.MinValue || dtm.Date == DateTime.MaxValue)
                        {
                            value = "00000000";
                        }
                        else
                        {
                            value = dtm.ToString("yyyyMMdd");
                        }
                    }
                    else
                    {
                        value = dtm.ToString("t", CultureInfo.InvariantCulture);
                    }
                }
                else if (field.TypeOfProperty == typeof(int))
                {
                    int val = (int)Convert.ChangeType(field.Value, typeof(int));
                    value = XmlConvert.ToString(val);
                }
                else if (field.TypeOfProperty == typeof(TimeSpan))
                {
                    TimeSpan time = field.Value as dynamic;
                    int seconds = Convert.ToInt32(time.TotalSeconds);
                    value = seconds.ToString();
                }
                else if (field.TypeOfProperty.IsEnum)
                {
                    value = field.FieldInformation.EnumType.getString((int)Convert.ChangeType(field.Value, typeof(int)));
                }
                else
                {
                    throw new Exception("Type Not Found In Set ExchangeDataManager");
                }

                return value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SetDataToDbDataSource(FieldRepresentation field)
        {
            try
            {
                // Needs an existing element named like the field; a missing one leaves node null
                // and the assignment throws.
                XElement node = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);
                // The value is formatted before attributes are removed, so if formatting throws,
                // the element is left untouched.
                node.Value = GetFieldValue(field);
                RemoveNill(node);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int RowIndex { get; set; }
        public bool NewRow { get; set; }

        public void DeleteRow(int pos)
        {
        }

        public void AddRow(int pos)
        {
        }

        /// <summary>
        /// Builds a new manager with the same name whose elements copy only the names of this one's
        /// elements, with no values or attributes. The returned manager does not share elements
        /// with this one.
        /// </summary>
        public object Clone()
        {
            var clonedData = DBDataSource as IEnumerable<XElement>;
            var removeData = new List<XElement>();
            foreach (var item in clonedData.Where(p => p.Name.LocalName != "DocEntry" || p.Name.LocalName != "Code" || p.Name.LocalName != "Name"))
            {
                removeData.Add(new XElement(item.Name));
            }

            return new ExchangeDIQueryManager(DBDataSourceName, removeData);
        }

        /// <summary>
        /// Returns the raw stored text with no type conversion, and empty text when no element
        /// matches.
        /// </summary>
        public string GetOriginalDataFromDataSource(FieldRepresentation field)
        {
            XElement node = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);
            return (node == null ? string.Empty : node.Value);
        }

        /// <summary>
        /// Filters lazily over the current DBDataSource, so later changes to the sequence show up
        /// when the result is enumerated. It keeps "U_"-prefixed elements plus Series and Code.
        /// </summary>
        public object GetDataSource()
        {
            var udf = DBDataSource as IEnumerable<XElement>;
            return udf.Where(p => p.Name.LocalName.StartsWith("U_") || p.Name.LocalName == "Series" || p.Name == "Code");
        }

        public string GetMode()
        {
            string s = "DI";
            return s;
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public object GetExtendedObject()
        {
            throw new NotSupportedException();
        }
    }
}
