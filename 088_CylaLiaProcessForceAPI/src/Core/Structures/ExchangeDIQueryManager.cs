/*
 * Presents a flat sequence of XML elements, one per field and matched by local name, through the
 * exchange data manager contract. Reads find a field's element and convert its text into the
 * field's type (string, double, TimeSpan, DateTime, int or enum). Writes format the field value
 * back into that element's text and strip its attributes. A set NewRow flag, or a nil="true"
 * attribute, makes reads return the field's default value. Clone yields a blank copy of the
 * element names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    internal class ExchangeDIQueryManager : IExchangeDataManager, ICloneable
    {
        /// <summary>
        /// Every lookup is a linear FirstOrDefault search over these elements by local name, so
        /// with duplicate names the first match wins.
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
            set
            {
                // The cast throws InvalidCastException if the value is not a sequence of XElement.
                Data = (IEnumerable<XElement>)value;
            }
        }

        public object GetDataFromDbDataSource(FieldRepresentation field)
        {
            XElement node = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);
            string dbDatasourceValue = node.Value;
            // The nil check runs before any type conversion, so a nil element's text is never
            // parsed.
            bool isNil = node.Attribute("nil") != null && node.Attribute("nil").Value == "true";
            if (NewRow || isNil)
            {
                // The returned default is flagged as changed.
                field.IsValueChanged = true;
                return field.FieldInformation.DefaultValue;
            }

            if (field.TypeOfProperty == typeof(string))
            {
                return node.Value.Trim();
            }
            if (field.TypeOfProperty == typeof(double))
            {
                return Convert.ToDouble(node.Value, CultureInfo.InvariantCulture);
            }
            if (field.TypeOfProperty == typeof(TimeSpan))
            {
                // Durations are stored as whole seconds and empty text counts as zero, so "90"
                // becomes 1 minute 30 seconds.
                return TimeSpan.FromSeconds((int)Convert.ChangeType(string.IsNullOrEmpty(dbDatasourceValue) ? "0" : dbDatasourceValue, typeof(int), CultureInfo.InvariantCulture));
            }
            if (field.TypeOfProperty == typeof(DateTime))
            {
                return GetDateTimeValue(field, dbDatasourceValue);
            }
            if (field.TypeOfProperty == typeof(int))
            {
                return string.IsNullOrEmpty(dbDatasourceValue) ? 0 : Convert.ChangeType(dbDatasourceValue, typeof(int), CultureInfo.InvariantCulture);
            }
            if (field.TypeOfProperty.IsEnum)
            {
                // The stored text is mapped to an integer through the field's EnumType, and
                // Enum.ToObject turns that integer into the enum value.
                int val = field.FieldInformation.EnumType.getValue(dbDatasourceValue);
                return Convert.ChangeType(Enum.ToObject(field.TypeOfProperty, val), field.TypeOfProperty);
            }

            throw new Exception("Type Not Found In Get ExchangeDataManager");
        }

        private DateTime GetDateTimeValue(FieldRepresentation field, string dbDatasourceValue)
        {
            // The Date subtype is stored as yyyy-MM-dd, and empty text reads as DateTime.MinValue;
            // other DateTime fields are treated as times of day.
            if (field.FieldInformation.SubType == FieldSubTypes.Date)
            {
                return string.IsNullOrEmpty(dbDatasourceValue) ? DateTime.MinValue : DateTime.ParseExact(dbDatasourceValue, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }

            return ConvertToDateTime(dbDatasourceValue);
        }

        /// <summary>
        /// Reads a time stored as an HHMM integer onto 0001-01-01. For "1430", time is 1430, hour
        /// is 1430 / 100 = 14 and the minute is 1430 - 1400 = 30, giving 14:30.
        /// </summary>
        private DateTime ConvertToDateTime(string val)
        {
            // "0.0" and empty text both become "0", which is midnight, because Convert.ToInt32
            // would not accept either.
            if (val == "0.0")
                val = "0";
            if (string.IsNullOrEmpty(val))
                val = "0";
            int time = Convert.ToInt32(val);
            // time / 100 is already integer division, so Math.Floor leaves the hour unchanged.
            int hour = Convert.ToInt32(Math.Floor((double)(time / 100)));

            return new DateTime(1, 1, 1, hour, time - hour * 100, 0);
        }

        private void RemoveNill(XElement nill)
        {
            // RemoveAttributes drops every attribute on the element, not only nil.
            nill.RemoveAttributes();
        }

        /// <summary>
        /// Formats a field value as element text, using the reverse of the read conversions.
        /// Doubles get six decimals. Dates become yyyy-MM-dd. Other DateTimes use the invariant "t"
        /// pattern (HH:mm). A TimeSpan becomes whole seconds, rounded by Convert.ToInt32, so 90.6
        /// seconds gives "91".
        /// </summary>
        public static string GetFieldValue(FieldRepresentation field)
        {
            if (field.TypeOfProperty == typeof(string))
            {
                return string.IsNullOrEmpty((string)field.Value) ? string.Empty : (string)field.Value;
            }
            if (field.TypeOfProperty == typeof(double))
            {
                double value = (double)field.Value;
                return value.ToString("F6", CultureInfo.InvariantCulture);
            }
            if (field.TypeOfProperty == typeof(DateTime))
            {
                DateTime dt = (DateTime)field.Value;
                if (field.FieldInformation.SubType == FieldSubTypes.Date)
                {
                    // MinValue, MaxValue and anything before 1899-12-30 are written as an empty
                    // string.
                    if (dt.Date == DateTime.MinValue || dt.Date == DateTime.MaxValue || dt < new DateTime(1899, 12, 30))
                    {
                        return string.Empty;
                    }

                    return dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                return dt.ToString("t", CultureInfo.InvariantCulture);
            }
            if (field.TypeOfProperty == typeof(int))
            {
                int value = (int)Convert.ChangeType(field.Value, typeof(int));
                return XmlConvert.ToString(value);
            }
            if (field.TypeOfProperty == typeof(TimeSpan))
            {
                TimeSpan val = (TimeSpan)field.Value;
                int iVal = Convert.ToInt32(val.TotalSeconds);
                return iVal.ToString();
            }
            if (field.TypeOfProperty.IsEnum)
            {
                int value = (int)Convert.ChangeType(field.Value, typeof(int));
                return field.FieldInformation.EnumType.getString(value);
            }
            throw new Exception("Type Not Found In Set ExchangeDataManager");
        }

        /// <summary>
        /// Same as GetFieldValue except for the Date subtype. Here a date is written as yyyyMMdd,
        /// MinValue and MaxValue become "00000000", and no 1899 cutoff applies.
        /// </summary>
        public static string GetFieldValueDataTable(FieldRepresentation field)
        {
            if (field.TypeOfProperty == typeof(string))
            {
                return string.IsNullOrEmpty((string)field.Value) ? string.Empty : (string)field.Value;
            }
            if (field.TypeOfProperty == typeof(double))
            {
                double value = (double)field.Value;
                return value.ToString("F6", CultureInfo.InvariantCulture);
            }
            if (field.TypeOfProperty == typeof(DateTime))
            {
                DateTime dt = (DateTime)field.Value;

                if (field.FieldInformation.SubType == FieldSubTypes.Date)
                {
                    if (dt.Date == DateTime.MinValue || dt.Date == DateTime.MaxValue)
                    {
                        return "00000000";
                    }

                    return dt.ToString("yyyyMMdd");
                }
                return dt.ToString("t", CultureInfo.InvariantCulture);
            }
            if (field.TypeOfProperty == typeof(int))
            {
                int value = (int)Convert.ChangeType(field.Value, typeof(int));
                return XmlConvert.ToString(value);
            }
            if (field.TypeOfProperty == typeof(TimeSpan))
            {
                TimeSpan val = (TimeSpan)field.Value;
                int iVal = Convert.ToInt32(val.TotalSeconds);
                return iVal.ToString();
            }
            if (field.TypeOfProperty.IsEnum)
            {
                int value = (int)Convert.ChangeType(field.Value, typeof(int));
                return field.FieldInformation.EnumType.getString(value);
            }
            throw new Exception("Type Not Found In Set ExchangeDataManager");
        }

        public void SetDataToDbDataSource(FieldRepresentation field)
        {
            // The element's text is replaced first. Removing the attributes afterwards means a
            // former nil marker no longer makes later reads return the default.
            XElement dataNode = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);
            dataNode.Value = GetFieldValue(field);
            RemoveNill(dataNode);
        }

        public int RowIndex { get; set; }
        public bool NewRow { get; set; }

        /// <summary>
        /// Neither row method does anything, and pos is ignored.
        /// </summary>
        public void DeleteRow(int pos)
        {
        }

        public void AddRow(int pos)
        {
        }

        /// <summary>
        /// The copy holds only new, empty elements with the same names: no values or attributes.
        /// DocEntry, Code and Name elements are left out. RowIndex and NewRow are not carried over,
        /// so they start at 0 and false.
        /// </summary>
        public object Clone()
        {
            var data = DBDataSource as IEnumerable<XElement>;
            List<XElement> dataBuffer = new List<XElement>();
            foreach (XElement node in data.Where(p=>p.Name.LocalName!="DocEntry"  && p.Name.LocalName != "Code" && p.Name.LocalName!= "Name"))
            {
                dataBuffer.Add(new XElement(node.Name));
            }
            return new ExchangeDIQueryManager(DBDataSourceName, dataBuffer);
        }

        public string GetOriginalDataFromDataSource(FieldRepresentation field)
        {
            // Returns the raw element text without type conversion, or an empty string when no
            // element has the field's name.
            XElement node = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);
            if (node == null) return string.Empty;
            return node.Value;
        }

        public object GetDataSource()
        {
            // Keeps only user fields prefixed "U_", plus Series and Code. The result is a lazily
            // evaluated query over whatever Data holds when it is enumerated.
            return ((IEnumerable<XElement>)DBDataSource).Where(p => p.Name.LocalName.StartsWith("U_") || p.Name.LocalName == "Series" || p.Name == "Code");
        }

        public string GetMode()
        {
            // Identifies this manager as working in "DI" mode.
            return "DI";
        }

        public object GetExtendedObject()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does nothing, because all data is already held in Data.
        /// </summary>
        public void GetAllData()
        {
        }
    }
}
