/*
 * Reads and writes typed field values against a flat list of XML elements, where each element is
 * matched by local name to a FieldRepresentation's PropertyName. GetDataFromDbDataSource parses
 * element text into the field's CLR type. SetDataToDbDataSource formats the field value through
 * GetFieldValue and then strips the element's attributes. Both work on the shared Data sequence,
 * which DBDataSource can replace, and NewRow decides whether reads return defaults instead of
 * parsed text. Clone builds a new manager over empty elements that carry the same names, and
 * GetMode reports "DI".
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace CylaLia.Core2.Beans.Structures
{
    internal class ExchangeDIDataManager : IExchangeDataManager, ICloneable
    {
        /// <summary>
        /// Stored by reference from the constructor, so writes through SetDataToDbDataSource change
        /// the caller's XElement objects.
        /// </summary>
        private IEnumerable<XElement> Data;
        private string _DBDataSourceName;

        public ExchangeDIDataManager(string tableName, IEnumerable<XElement> elements)        {
            _DBDataSourceName = tableName;
            Data = elements;
        }

        public string DBDataSourceName => _DBDataSourceName;

        /// <summary>
        /// The setter casts directly, so assigning a value that is not an
        /// IEnumerable&lt;XElement&gt; throws InvalidCastException.
        /// </summary>
        public object DBDataSource { get => Data; set => Data = (IEnumerable<XElement>)value; }

        public object GetDataFromDbDataSource(FieldRepresentation field)
        {
            // The first element whose local name equals PropertyName is used, and namespaces are
            // ignored in the match.
            var element = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);
            string text = element.Value;

            // An element with a no-namespace nil="true" attribute counts as null even if it has
            // text.
            bool isNull = element.Attribute("nil") != null && element.Attribute("nil").Value == "true";
            object resValue;
            // For a new row or a nil element the text is ignored, the field's default value is
            // returned, and the field is marked as changed.
            if (NewRow | isNull)
            {
                field.IsValueChanged = true;
                resValue = field.FieldInformation.DefaultValue;
            }
            else if(field.TypeOfProperty == typeof(string))
            {
                // Leading and trailing whitespace is removed from string values.
                resValue = element.Value.Trim();
            }
            else if (field.TypeOfProperty == typeof(double))
            {            
                // Invariant culture is used, so the decimal separator is '.' whatever the
                // machine's locale.
                double d = Convert.ToDouble(element.Value, CultureInfo.InvariantCulture);
                resValue = d;
            }
          
            else if(field.TypeOfProperty == typeof(TimeSpan))
            {
                // The text holds whole seconds, and empty text becomes 0; for example "90" gives
                // 00:01:30.
                int numberOfSeconds = (int)Convert.ChangeType(string.IsNullOrEmpty(text)?"0": text, typeof(int), CultureInfo.InvariantCulture);
                resValue = TimeSpan.FromSeconds(numberOfSeconds);
            }
            else if(field.TypeOfProperty == typeof(DateTime))
            {
                //FieldSubTypes.Date is correct in this case - because field is an input for us
                resValue = GetDateTimeValue(field, text);
            }
            else if (field.TypeOfProperty == typeof(int))
            {
                // Empty text gives 0; any other text is parsed as an invariant integer.
                resValue = string.IsNullOrEmpty(text) ? 0 : Convert.ChangeType(text, typeof(int), CultureInfo.InvariantCulture);
            }
            else if (field.TypeOfProperty.IsEnum)
            {
                // The text is mapped through EnumType.getValue, and the result is turned into a
                // value of the property's enum type.
                resValue = Convert.ChangeType(Enum.ToObject(field.TypeOfProperty,field.FieldInformation.EnumType.getValue(text)), field.TypeOfProperty);
            }
            else
            {
                // Only string, double, TimeSpan, DateTime, int and enum properties are handled;
                // any other type throws.
                throw new Exception("Type Not Found In Get ExchangeDataManager");
            }


            return resValue;
        }

        private DateTime GetDateTimeValue(FieldRepresentation field,string dbDatasourceValue)
        {
            // The Date subtype is parsed as a full date, and empty text becomes DateTime.MinValue,
            // which GetFieldValue writes back as empty text. Other subtypes are read as a time of
            // day.
            if (field.FieldInformation.SubType == FieldSubTypes.Date)
            {
                if(string.IsNullOrEmpty( dbDatasourceValue))
                {
                    return DateTime.MinValue;
                }
                else
                {
                    return DateTime.Parse(dbDatasourceValue, CultureInfo.InvariantCulture);
                }
            }
            else
            {
                return ConvertToDateTime(dbDatasourceValue);
            }
        }

        private DateTime ConvertToDateTime(string val)
        {
            // "0.0" and empty text both mean midnight.
            if (val == "0.0")
                val = "0";

            if (string.IsNullOrEmpty(val))
                val = "0";

            // Colon forms are accepted as 24-hour HH:mm:ss or HH:mm.
            if (val.Contains(':'))//format hhmmss or hhmm
            {
                return DateTime.ParseExact(val, new[] { "HH:mm:ss", "HH:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
            }
            else
            {
                // Bare digits are read as HHmm: "930" becomes "0930", then "09:30", then
                // "09:30:00". No date is given, so the date part is the current date.
                return DateTime.ParseExact(val.PadLeft(4, '0').Insert(2, ":") + ":00", "HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }

        private void RemoveNill(XElement nill)
        {
            // Every attribute is removed, not only nil, so the element is no longer read as null.
            nill.RemoveAttributes();
        }

        /// <summary>
        /// Formats a field value as element text, mirroring the parsing rules of
        /// GetDataFromDbDataSource for each supported type.
        /// </summary>
        public static string GetFieldValue(FieldRepresentation field)
        {
            string tmp;
            if (field.TypeOfProperty == typeof(string))
            {                
                tmp = (string)field.Value ?? string.Empty;
            }
            else if (field.TypeOfProperty == typeof(double))
            {
                double val = (double)field.Value;
                // Six fixed decimals are written: 3.5 becomes "3.500000".
                tmp = val.ToString("F6", CultureInfo.InvariantCulture);
            }
            else if (field.TypeOfProperty == typeof(DateTime))
            {
                DateTime dateTimeAsObject =(DateTime) field.Value;

                if (field.FieldInformation.SubType == FieldSubTypes.Date)
                {
                    // Minimum and maximum dates are written as empty text, which matches the read
                    // side, where empty text parses to MinValue.
                    if (dateTimeAsObject.Date == DateTime.MinValue || dateTimeAsObject.Date == DateTime.MaxValue)
                    {
                        tmp = string.Empty;
                    }
                    else
                    {
                        tmp = dateTimeAsObject.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    // The invariant "t" format gives 24-hour "HH:mm", such as "09:30", which
                    // ConvertToDateTime reads back.
                    tmp = dateTimeAsObject.ToString("t", CultureInfo.InvariantCulture);
                }
            }
            else if (field.TypeOfProperty == typeof(int))
            {
                int val = (int)Convert.ChangeType(field.Value, typeof(int));
                tmp = XmlConvert.ToString(val);
            }
            else if (field.TypeOfProperty == typeof(TimeSpan))
            {
                TimeSpan val = (TimeSpan)field.Value;
                // Convert.ToInt64 rounds to the nearest integer, with halves going to even: 90.4 s
                // gives "90" and 2.5 s gives "2".
                long secondsValue = Convert.ToInt64(val.TotalSeconds);
                tmp = secondsValue.ToString();
            }
            else if (field.TypeOfProperty.IsEnum)
            {
                int val =(int) Convert.ChangeType(field.Value, typeof(int));
                // EnumType.getString maps the integer value back to its text form.
                tmp = field.FieldInformation.EnumType.getString(val);
            }
            else
            {
                throw new Exception("Type Not Found In Set ExchangeDataManager");
            }

            return tmp;
        }
        /// <summary>
        /// Same rules as GetFieldValue, except that minimum and maximum dates become "00000000",
        /// other dates use yyyyMMdd without an explicit culture, and TimeSpan seconds are converted
        /// to Int32.
        /// </summary>
        public static string GetFieldValueDataTable(FieldRepresentation field)
        {           
            string tmp;
            if (field.TypeOfProperty == typeof(string))
            {
                tmp = (string)field.Value ?? string.Empty;
            }
            else if (field.TypeOfProperty == typeof(double))
            {
                double val = (double)field.Value;
                tmp = val.ToString("F6", CultureInfo.InvariantCulture);
            }
            else if (field.TypeOfProperty == typeof(DateTime))
            {
                DateTime dateTimeAsObject = (DateTime)field.Value;

                if (field.FieldInformation.SubType == FieldSubTypes.Date)
                {
                    if (dateTimeAsObject.Date == DateTime.MinValue || dateTimeAsObject.Date == DateTime.MaxValue)
                    {
                        tmp = "00000000";
                    }
                    else
                    {
                        tmp = dateTimeAsObject.ToString("yyyyMMdd");
                    }
                }
                else
                {
                    tmp = dateTimeAsObject.ToString("t", CultureInfo.InvariantCulture);
                }
            }
            else if (field.TypeOfProperty == typeof(int))
            {
                int val = (int)Convert.ChangeType(field.Value, typeof(int));
                tmp = XmlConvert.ToString(val);
            }
            else if (field.TypeOfProperty == typeof(TimeSpan))
            {
                TimeSpan val = (TimeSpan)field.Value;
                // Convert.ToInt32 throws OverflowException when the total seconds fall outside the
                // int range.
                var secondsValue = Convert.ToInt32(val.TotalSeconds);
                tmp = secondsValue.ToString();
            }
            else if (field.TypeOfProperty.IsEnum)
            {
                int val = (int)Convert.ChangeType(field.Value, typeof(int));
                tmp = field.FieldInformation.EnumType.getString(val);
            }
            else
            {
                throw new Exception("Type Not Found In Set ExchangeDataManager");
            }

            return tmp;
        }

        public void SetDataToDbDataSource(FieldRepresentation field)
        {
            var element = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);
            // The formatted text is written first, and then the attributes are dropped, so an
            // earlier nil marker no longer applies.
            element.Value = GetFieldValue(field);
            RemoveNill(element);
        }

        public int RowIndex { get; set; }
        /// <summary>
        /// When true, GetDataFromDbDataSource returns the default value for every field it reads.
        /// </summary>
        public bool NewRow { get; set; }

        public void DeleteRow(int pos)
        { 
        }

        public void AddRow(int pos)
        { 
        }

        public object Clone()
        {
            IEnumerable<XElement> dbDatasource = DBDataSource as IEnumerable<XElement>;
            List<XElement> clonedDatasource = new List<XElement>();
            // Create a new list of records with clean content
            foreach (var record in dbDatasource.Where(p => p.Name.LocalName != "DocEntry" || p.Name.LocalName != "Code" || p.Name.LocalName != "Name"))
            {
                // Only the name is copied: the new element has no value, attributes or children.
                clonedDatasource.Add(new XElement(record.Name));
            }
            // Return results
            return new ExchangeDIDataManager(DBDataSourceName, clonedDatasource);
        }

        public string GetOriginalDataFromDataSource(FieldRepresentation field)
        {
            XElement element = Data.FirstOrDefault(p => p.Name.LocalName == field.PropertyName);
            // A missing element yields an empty string; otherwise the raw, untrimmed text is
            // returned.
            string val = element == null ? string.Empty : element.Value;
            return val;
        }

        public object GetDataSource()
        {
            IEnumerable<XElement> dbDatasource = DBDataSource as IEnumerable<XElement>;
            // "U_" and "Series" are matched by local name, while Code and Name are compared as
            // full XNames, so they match only elements without a namespace.
            return dbDatasource.Where(p => p.Name.LocalName.StartsWith("U_") || p.Name.LocalName=="Series" || p.Name== "Code" || p.Name=="Name");
        }

        public string GetMode()
        {
            // A fixed tag naming the mode of this manager.
            return "DI";
        }

        public object GetExtendedObject()
        {
            // This mode has no extended object, so every call throws.
            throw new NotSupportedException();
        }
    }
}
