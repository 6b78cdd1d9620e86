using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    /// <summary>
    /// Binds business object fields to XML field elements. Reads parse stored text into typed
    /// values, and writes turn typed values back into text for the matching element.
    /// </summary>
    internal class ExchangeDIDataManager : IExchangeDataManager, ICloneable
    {
        /// <param name="tableName">
        /// For Datasource Linked to some doctype represent parent table (for example U_CT_PFC_SOC).
        /// It is set to BO.DataSource.Name. In VersionManager, it is table name.
        /// </param>
        public ExchangeDIDataManager(string tableName, IEnumerable<XElement> elements)
        {
            _DBDataSourceName = tableName;
            Data = elements;
        }

        private IEnumerable<XElement> Data;

        private string _DBDataSourceName;

        /// <summary>
        /// For Datasource Linked to some doctype represent parent table (for example U_CT_PFC_SOC).
        /// It is set to BO.DataSource.Name. In VersionManager, it is table name.
        /// </summary>
        public string DBDataSourceName
        {
            get { return _DBDataSourceName; }
        }

        /// <summary>
        /// This property represents the BusinessObject DataSource field (Data + rights + user). In VersionManager, it is a DataTable.
        /// </summary>
        public Object DBDataSource
        {
            get
            {
                return Data;
            }
            set
            {
                Data = (IEnumerable<XElement>)value;
            }
        }

        /// <summary>
        /// Gets the value from DBDs object and returns the converted value as an object based on the field type.
        /// </summary>
        /// <param name="field"> Name of the field, whose value is to be extracted </param>
        /// <returns> Value extracted from DBDs converted to object </returns>
        public object GetDataFromDbDataSource(FieldRepresentation field)
        {
            // Matches on local name only, so namespaces are ignored. If a name repeats, the first
            // element wins.
            var element = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);

            string dbDatasourceValue = element?.Value;

            // The nil attribute is removed as soon as the value is changed. But in the model user / app, DataSourceManager still stores it in the
            // DBDataSource. This case will not be used in the DS that own this property, because we do not allow nulls in db.
            bool IsNull = (element != null && element.Attribute("nil") != null && element.Attribute("nil").Value == "true");

            // If new row is added or the value is null
            if (NewRow || IsNull)
            {
                // Flags the field as changed so that the returned default is treated as a new
                // value, not as stored data.
                field.IsValueChanged = true;
                return field.FieldInformation.DefaultValue;
            }

            if (field.TypeOfProperty == typeof(string))
            {
                if (element != null && !string.IsNullOrEmpty(element.Value))
                {
                    if (field.FieldInformation.IsMemo)
                        return element.Value.Trim().Replace("\n", "\n\r").Replace("\r\r", "\r");
                    else return element.Value.Trim();
                }
                else
                {
                    return string.Empty;
                }
            }
            else if (field.TypeOfProperty == typeof(double))
            {
                return Convert.ToDouble(dbDatasourceValue, CultureInfo.InvariantCulture);
            }
            else if (field.TypeOfProperty == typeof(TimeSpan))
            {
                // The stored text is a whole number of seconds, and empty means zero. For example,
                // "3600" gives one hour.
                return TimeSpan.FromSeconds((int)Convert.ChangeType(string.IsNullOrEmpty(dbDatasourceValue) ? "0" : dbDatasourceValue, typeof(int), CultureInfo.InvariantCulture));
            }
            else if (field.TypeOfProperty == typeof(DateTime))
            {
                return GetDateTimeValue(field, dbDatasourceValue);
            }
            else if (field.TypeOfProperty == typeof(int))
            {
                if (!string.IsNullOrEmpty(dbDatasourceValue))
                    return Convert.ChangeType(dbDatasourceValue, typeof(int), CultureInfo.InvariantCulture);
                else return 0;
            }
            else if (field.TypeOfProperty.IsEnum)
            {
                // getValue maps the stored text to a number, and Enum.ToObject turns that number
                // into the enum member.
                return Convert.ChangeType(Enum.ToObject(field.TypeOfProperty, field.FieldInformation.EnumType.getValue(dbDatasourceValue)), field.TypeOfProperty);
            }

            // Any property type not handled above fails here, so each new field type needs its own
            // branch.
            throw new Exception("Type Not Found In Get ExchangeDataManager");
        }

        private DateTime GetDateTimeValue(FieldRepresentation field, string dbDatasourceValue)
        {
            if (field.FieldInformation.SubType == FieldSubTypes.Date)
            {
                if (string.IsNullOrEmpty(dbDatasourceValue))
                    return DateTime.MinValue;
                // Accepts both the dashed form that GetFieldValue writes and the compact
                // "yyyyMMdd" form.
                if (dbDatasourceValue.Contains("-"))
                    return DateTime.Parse(dbDatasourceValue, CultureInfo.InvariantCulture);
                else return DateTime.ParseExact(dbDatasourceValue, "yyyyMMdd", CultureInfo.InvariantCulture);
            }
            else
            {
                return ConvertToDateTime(dbDatasourceValue);
            }
        }

        /// <summary>
        /// Reads the stored HHMM number as a time of day. The date part comes from ParseExact's
        /// default, which is the current date.
        /// </summary>
        private DateTime ConvertToDateTime(string val)
        {
            // Empty text and "0.0" both end up in the one-digit case and give midnight.
            if (val == "0.0") val = "0";
            if (string.IsNullOrEmpty(val)) val = "0";
            if (val.Contains(':'))
                return DateTime.ParseExact(val, new[] { "HH:mm:ss", "HH:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
            switch (val.Count())
            {
                case 4:
                    // "1430" becomes "14:30".
                    return DateTime.ParseExact(val.Insert(2, ":"), "HH:mm", CultureInfo.InvariantCulture);

                case 3:
                    // "930" becomes "9:30".
                    return DateTime.ParseExact(val.Insert(1, ":"), "H:mm", CultureInfo.InvariantCulture);

                case 2:
                    // "45" becomes "00:45".
                    return DateTime.ParseExact(string.Format("00:{0}", val), "HH:mm", CultureInfo.InvariantCulture);

                case 1:
                    // "5" becomes "00:05".
                    return DateTime.ParseExact(string.Format("00:0{0}", val), "HH:mm", CultureInfo.InvariantCulture);
            }
            // Any other length gives midnight.
            return DateTime.ParseExact("0:00:00", "H:mm:ss", CultureInfo.InvariantCulture);
        }

        private void RemoveNill(XElement nill)
        {
            // Removes every attribute on the element, including nil.
            nill.RemoveAttributes();
        }

        public static string GetFieldValue(FieldRepresentation field)
        {
            string ret_val = string.Empty;
            if (field.TypeOfProperty == typeof(string))
            {
                ret_val = field.Value == null ? string.Empty : field.Value;
            }
            else if (field.TypeOfProperty == typeof(double))
            {
                var value = (double) field.Value;
                // Always six decimals with a dot separator. For example, 2.5 is written as
                // "2.500000".
                ret_val = value.ToString("F6", CultureInfo.InvariantCulture);
            }
            else if (field.TypeOfProperty == typeof(DateTime))
            {
                DateTime value = (DateTime)field.Value;
                if (field.FieldInformation.SubType == FieldSubTypes.Date)
                {
                    // Dates before 1899-12-30 and both extremes are written as empty text.
                    if (value.Date == DateTime.MinValue || value.Date == DateTime.MaxValue
                        || value < new DateTime(1899,12,30))
                    {
                        ret_val = string.Empty;
                    }
                    else ret_val = value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                else ret_val = value.ToString("t", CultureInfo.InvariantCulture);
            }
            else if (field.TypeOfProperty == typeof(int))
            {
                // XmlConvert gives culture-independent digits.
                ret_val = XmlConvert.ToString(Convert.ChangeType(field.Value, typeof(int)));
            }
            else if (field.TypeOfProperty == typeof(TimeSpan))
            {
                var value = (TimeSpan) field.Value;
                // Writes whole seconds, rounded to nearest, despite the variable name. For
                // example, 90 seconds is written as "90", which is what GetDataFromDbDataSource
                // reads back.
                var totalMinutes = Convert.ToInt64(value.TotalSeconds);
                ret_val = totalMinutes.ToString();
            }
            else if (field.TypeOfProperty.IsEnum)
            {
                int value = (int)Convert.ChangeType(field.Value, typeof(int));
                ret_val = field.FieldInformation.EnumType.getString(value);
            }
            else
            {
                throw new Exception("Type Not Found In Set ExchangeDataManager");
            }

            return ret_val;
        }

        public static string GetFieldValueDataTable(FieldRepresentation field)
        {
            var ret_val = string.Empty;
            if (field.TypeOfProperty == typeof(string))
            {
                ret_val = field.Value == null ? string.Empty : field.Value;
            }
            else if (field.TypeOfProperty == typeof(double))
            {
                var value = (double)field.Value;
                ret_val = value.ToString("F6", CultureInfo.InvariantCulture);
            }
            else if (field.TypeOfProperty == typeof(DateTime))
            {
                DateTime value = (DateTime)field.Value;
                if (field.FieldInformation.SubType == FieldSubTypes.Date)
                {
                    if (value.Date == DateTime.MinValue || value.Date == DateTime.MaxValue )
                    {
                        // In this format the date extremes are written as "00000000" instead of
                        // empty text.
                        ret_val = "00000000";
                    }
                    else ret_val = value.ToString("yyyyMMdd");
                }
                else ret_val = value.ToString("t", CultureInfo.InvariantCulture);
            }
            else if (field.TypeOfProperty == typeof(int))
            {
                ret_val = XmlConvert.ToString(Convert.ChangeType(field.Value, typeof(int)));
            }
            else if (field.TypeOfProperty == typeof(TimeSpan))
            {
                var value = (TimeSpan)field.Value;
                // Int32 conversion throws OverflowException beyond about 68 years of seconds.
                // GetFieldValue uses Int64 instead.
                var totalMinutes =Convert.ToInt32 (value.TotalSeconds);
                ret_val = totalMinutes.ToString();
            }
            else if (field.TypeOfProperty.IsEnum)
            {
                int value = (int)Convert.ChangeType(field.Value, typeof(int));
                ret_val = field.FieldInformation.EnumType.getString(value);
            }
            else
            {
                throw new Exception("Type Not Found In Set ExchangeDataManager");
            }

            return ret_val;
        }


        /// <summary>
        /// Sets the value of the field in DBDs object based on the field type
        /// </summary>
        /// <param name="field"> Name of the field, whose value is to be extracted </param>
        public void SetDataToDbDataSource(FieldRepresentation field)
        {
            var element = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);

            element.Value = GetFieldValue(field);
            // Writing a value drops the nil marker, so a later read no longer returns the default.
            RemoveNill(element);//revolves the prob of the data being entered but still asks to enter data for excluded columns if the framework decides !
        }

        public int RowIndex { get; set; }
        public bool NewRow { get; set; }

        /// <summary>
        /// Deletes the Row in case of Multiple Line Records
        /// </summary>
        /// <param name="pos"> Index of the row that needs to be deleted </param>
        public void DeleteRow(int pos)
        {
        }

        /// <summary>
        /// Adds a Row in case of Multiple Line Records
        /// </summary>
        public void AddRow(int pos)
        {
        }

        public object Clone()
        {
            var list = DBDataSource as IEnumerable<XElement>;
            List<XElement> ret = new List<XElement>();
            foreach (var elem in list.Where( p => p.Name.LocalName != "DocEntry" && p.Name.LocalName != "Code" && p.Name.LocalName != "Name"))
            {
                // The copy keeps element names only. Values and attributes are not carried over.
                ret.Add(new XElement(elem.Name));
            }

            var exchangeDIDataManager = new ExchangeDIDataManager(DBDataSourceName, ret);
            return exchangeDIDataManager;
        }

        public string GetOriginalDataFromDataSource(FieldRepresentation field)
        {
            var element = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);
            // A missing element yields empty text. Unlike GetDataFromDbDataSource, the value is
            // not trimmed.
            if (element == null) return string.Empty;
            if (!string.IsNullOrEmpty(element.Value))
            {
                if (field.FieldInformation.IsMemo)
                    return element.Value.Replace("\n", "\n\r").Replace("\r\r", "\r");
                else return element.Value;
            }
            else
            {
                return string.Empty;
            }
        }

        public object GetDataSource()
        {
            // Keeps user-defined "U_" fields plus Series, Code and Name. Code and Name are
            // compared on the full XName, so they match only when the element has no namespace.
            return (DBDataSource as IEnumerable<XElement>).Where(p => p.Name.LocalName.StartsWith("U_") || p.Name.LocalName == "Series"
            || p.Name == "Code" || p.Name == "Name"
            );
        }

        public string GetMode()
        {
            return "DI";
        }

        public object GetExtendedObject()
        {
            throw new NotSupportedException();
        }

        public void GetAllData()
        {
            
        }
    }
}
