/*
 * Moves data between UI data sources and typed field objects by round-tripping through the data
 * source's XML. ExtractData parses that XML with regular expressions into string dictionaries
 * keyed by cell uid: one dictionary for a header source, or a list with one dictionary per row for
 * other sources. GetDataFromDbDataSource and SetDataToDbDataSource convert between those strings
 * and each field's .NET type, and RowIndex picks the row for child data. GetDataSource turns the
 * dictionaries back into XML and loads it into the same source, so an extraction must run first to
 * set DataSource.
 */
using CylaLia.Core.UI.Tools.Converters;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    [Log]
    internal class UIXmlDataExchangeManager : IExchangeDataManager, ICloneable
    {
        /// <summary>
        /// ExtractData reads from this source, and GetDataSource writes back into the same one.
        /// </summary>
        private DBDataSource DataSource;

        private bool IsHeaderData { get; set; }

        /// <summary>
        /// Declared dynamic, but only strings are stored here: extraction stores decoded text and
        /// SetDataToDbDataSource stores converted strings, which the (string) casts in the XML
        /// builders rely on.
        /// </summary>
        private Dictionary<string, dynamic> HeaderData { get; set; }
        private List<Dictionary<string, dynamic>> ChildData { get; set; }

        public object DBDataSource
        {
            get { return DataSource; }
            // The as cast stores null, rather than throwing, when the value is not a DBDataSource.
            set { DataSource = value as DBDataSource; }
        }

        public string DBDataSourceName { get; set; }

        public int RowIndex { get; set; }

        public bool NewRow { get; set; }

        public UIXmlDataExchangeManager(string dbDataSourceName)
        {
            DBDataSourceName = dbDataSourceName;

            // Names containing this marker are handled as single-row header sources; every other
            // name is read and written as a list of rows.
            if (dbDataSourceName.Contains("CT_PF_O"))
            {
                IsHeaderData = true;
            }
            else
            {
                IsHeaderData = false;
            }

            HeaderData = new Dictionary<string, object>(1);

            ChildData = new List<Dictionary<string, object>>(1);
        }

        private void ExtractData(DBDataSource dbDataSource)
        {
            DBDataSource = dbDataSource;

            ExtractData();
        }

        public void ExtractData(DBDataSources dbds)
        {
            // Finds the source by this manager's name in the given collection, then parses it.
            DataSource = dbds.Item(DBDataSourceName);

            ExtractData();
        }

        private void ExtractData()
        {
            string data = DataSource.GetAsXML();

            //Header
            if (IsHeaderData)
            {
                // The lazy [\s\S]*? pattern matches each cell block on its own, even across line
                // breaks, instead of one match running from the first <cell> to the last </cell>.
                MatchCollection cellsMatches = Regex.Matches(data, "<cell>[\\s\\S]*?<\\/cell>");

                Dictionary<string, object> headerData = new Dictionary<string, object>(1);

                foreach (var cellMatch in cellsMatches)
                {
                    MatchCollection uidMatches = Regex.Matches(cellMatch.ToString(), "<uid>[\\s\\S]*?</uid>");
                    MatchCollection valueMatches = Regex.Matches(cellMatch.ToString(), "<value>[\\s\\S]*?<\\/value>");

                    // Only the first uid and the first value in each cell are used. A cell missing
                    // either one makes the [0] index throw, and a repeated uid makes Add throw.
                    // The value is HTML-decoded so entities such as &amp; become plain text, which
                    // the XML builders escape again on the way back.
                    headerData.Add(uidMatches[0].Value.Replace("<uid>", "").Replace("</uid>", ""), WebUtility.HtmlDecode(valueMatches[0].Value.Replace("<value>", "").Replace("</value>", "")));
                }

                // Each extraction replaces the header dictionary as a whole.
                HeaderData = headerData;
            }
            //Child
            else
            {
                // Each <row> block becomes one dictionary, in document order, so a row's list
                // position matches the RowIndex used by the read and write methods.
                MatchCollection rowsMatches = Regex.Matches(data, "<row>[\\s\\S]*?<\\/row>");

                foreach (var rowMatch in rowsMatches)
                {
                    MatchCollection cellsMatches = Regex.Matches(rowMatch.ToString(), "<cell>[\\s\\S]*?<\\/cell>");

                    Dictionary<string, object> childRowData = new Dictionary<string, object>(1);

                    foreach (var cellMatch in cellsMatches)
                    {
                        MatchCollection uidMatches = Regex.Matches(cellMatch.ToString(), "<uid>[\\s\\S]*?</uid>");
                        MatchCollection valueMatches = Regex.Matches(cellMatch.ToString(), "<value>[\\s\\S]*?<\\/value>");

                        childRowData.Add(uidMatches[0].Value.Replace("<uid>", "").Replace("</uid>", ""), WebUtility.HtmlDecode(valueMatches[0].Value.Replace("<value>", "").Replace("</value>", "")));
                    }

                    // Rows are appended to the existing ChildData list, so a second extraction on
                    // the same instance adds after the rows it already holds.
                    ChildData.Add(childRowData);
                }
            }
        }

        public void AddRow(int pos)
        {

        }

        public void DeleteRow(int pos)
        {

        }

        public object Clone()
        {
            // The clone re-reads the current data source instead of copying the dictionaries.
            // NewRow makes every GetDataFromDbDataSource call on it return field defaults, and the
            // RowIndex is kept.
            UIXmlDataExchangeManager clone = new UIXmlDataExchangeManager(DBDataSourceName);

            clone.ExtractData(DBDataSource as DBDataSource);
            clone.NewRow = true;
            clone.RowIndex = RowIndex;

            return clone;
        }

        public object GetDataSource()
        {
            string docXml = "";

            if (IsHeaderData)
            {
                docXml = GetHeaderXml();
            }
            else
            {
                docXml = GetChildXml();
            }

            // Loading the rebuilt XML replaces the source's content with the dictionary values,
            // including any changes made through SetDataToDbDataSource.
            DataSource.LoadFromXML(docXml);

            return DataSource;
        }

        private DateTime GetDateTimeValue(FieldRepresentation field, string dbValue)
        {
            if (field.FieldInformation.SubType == FieldSubTypes.Date)
            {
                DateTime compactDate;
                // Date fields are stored compactly as yyyyMMdd, so that format is tried first.
                // Other text falls back to an invariant-culture parse, and empty text gives
                // DateTime.MinValue.
                if (!string.IsNullOrEmpty(dbValue) && DateTime.TryParseExact(dbValue, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out compactDate))
                {
                    return compactDate;
                }

                return string.IsNullOrEmpty(dbValue) ? DateTime.MinValue : DateTime.Parse(dbValue, CultureInfo.InvariantCulture);
            }

            return ConvertToDateTime(dbValue);
        }

        /// <summary>
        /// Non-date DateTime fields hold a time of day as HHmm digits or as HH:mm:ss text. Example:
        /// "930" pads to "0930", becomes "09:30", then "09:30:00", and is parsed onto the current
        /// date. Both "0.0" and empty text become "0", which gives midnight.
        /// </summary>
        private DateTime ConvertToDateTime(string dbValue)
        {
            if (dbValue == "0.0")
            {
                dbValue = "0";
            }

            if (string.IsNullOrEmpty(dbValue))
            {
                dbValue = "0";
            }

            if (dbValue.Contains(':'))
            {
                return DateTime.ParseExact(dbValue, "HH:mm:ss", CultureInfo.InvariantCulture);
            }

            return DateTime.ParseExact(dbValue.PadLeft(4, '0').Insert(2, ":") + ":00", "HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Cached types that SetDataToDbDataSource compares against the field's property type.
        /// </summary>
        private static readonly Type StringType = typeof(string);
        private static readonly Type DoubleType = typeof(double);
        private static readonly Type IntegerType = typeof(int);
        private static readonly Type DateType = typeof(DateTime);
        private static readonly Type TimeSpanType = typeof(TimeSpan);

        private string GetHeaderXml()
        {
            StringBuilder cellsSB = new StringBuilder();

            foreach (var item in HeaderData)
            {
                // Values go back as stored, escaped for XML.
                cellsSB.AppendLine(string.Format(UIXmlDataStructures.Cell, item.Key, SecurityElement.Escape((string)item.Value)));
            }

            // Header data is written as a single row wrapping all cells.
            string rowString = string.Format(UIXmlDataStructures.Row, cellsSB.ToString());

            return string.Format(UIXmlDataStructures.Header, DBDataSourceName, rowString);
        }

        private string GetChildXml()
        {
            StringBuilder rowsSB = new StringBuilder();

            foreach (var row in ChildData)
            {
                StringBuilder cellsSB = new StringBuilder();

                foreach (var item in row)
                {
                    // Same escaping as the header path, applied to every cell of each row.
                    cellsSB.AppendLine(string.Format(UIXmlDataStructures.Cell, item.Key, SecurityElement.Escape((string)item.Value)));
                }

                rowsSB.AppendLine(string.Format(UIXmlDataStructures.Row, cellsSB.ToString()));
            }

            return string.Format(UIXmlDataStructures.Header, DBDataSourceName, rowsSB.ToString());
        }

        public object GetDataFromDbDataSource(FieldRepresentation field)
        {
            string data = "";

            // The field's property name is the cell uid. For child data, RowIndex must be below
            // the row count, or data stays empty.
            if (IsHeaderData && HeaderData.ContainsKey(field.PropertyName))
            {
                data = HeaderData[field.PropertyName];
            }
            else if ((!IsHeaderData) && RowIndex < ChildData.Count && ChildData[RowIndex].ContainsKey(field.PropertyName))
            {
                data = ChildData[RowIndex][field.PropertyName];
            }

            // A new row, or a missing or empty value, returns the field's default and flags the
            // field as changed.
            if (NewRow || string.IsNullOrEmpty(data))
            {
                field.IsValueChanged = true;

                return field.FieldInformation.DefaultValue;
            }
            else if (field.TypeOfProperty == typeof(string))
            {
                return data.Trim();
            }
            else if (field.TypeOfProperty == typeof(double))
            {
                // Invariant culture means "1.5" parses as one and a half whatever the UI culture
                // is.
                return Convert.ToDouble(data, CultureInfo.InvariantCulture);
            }
            else if (field.TypeOfProperty == typeof(TimeSpan))
            {
                // Stored as whole seconds: "90" becomes one minute thirty seconds. Non-integer
                // text makes the conversion throw.
                return TimeSpan.FromSeconds((int)Convert.ChangeType(string.IsNullOrEmpty(data) ? "0" : data, typeof(int), CultureInfo.InvariantCulture));
            }
            else if (field.TypeOfProperty == typeof(DateTime))
            {
                return GetDateTimeValue(field, data);
            }
            else if (field.TypeOfProperty == typeof(int))
            {
                return !string.IsNullOrEmpty(data) ? Convert.ChangeType(data, typeof(int), CultureInfo.InvariantCulture) : 0;
            }
            else if (field.TypeOfProperty.IsEnum)
            {
                // The field's EnumType maps the stored string to a number, which is then boxed as
                // the enum type.
                return Convert.ChangeType(Enum.ToObject(field.TypeOfProperty, field.FieldInformation.EnumType.getValue(data)), field.TypeOfProperty);
            }
            else
            {
                throw new Exception("The field type is not supported by the ExchangeDataManager.");
            }
        }

        public object GetExtendedObject()
        {
            throw new NotSupportedException();
        }

        public string GetMode()
        {
            return "UI";
        }

        /// <summary>
        /// Returns the raw stored string with no conversion or defaulting. Throws when the uid is
        /// absent or RowIndex is past the last row.
        /// </summary>
        public string GetOriginalDataFromDataSource(FieldRepresentation field)
        {
            if (IsHeaderData && HeaderData.ContainsKey(field.PropertyName))
            {
                return HeaderData[field.PropertyName];
            }
            else if ((!IsHeaderData) && RowIndex < ChildData.Count && ChildData[RowIndex].ContainsKey(field.PropertyName))
            {
                return ChildData[RowIndex][field.PropertyName];
            }
            else
            {
                throw new Exception(string.Format("The following property does not exist in the DBDataSource: {0}.", field.PropertyName));
            }
        }

        /// <summary>
        /// Converts the field's value into the string form the read path expects, then overwrites
        /// the existing cell. A uid that is not already present, or a RowIndex beyond the rows, is
        /// skipped without error, so no cell is ever added.
        /// </summary>
        public void SetDataToDbDataSource(FieldRepresentation field)
        {
            string value = "";

            if (field.TypeOfProperty == StringType)
            {
                value = field.Value;
            }
            else if (field.TypeOfProperty == DoubleType)
            {
                value = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(field.Value);
            }
            else if (field.TypeOfProperty == DateType)
            {
                DateTime dateOrTimeValue = field.Value;

                if (field.FieldInformation.SubType == FieldSubTypes.Date)
                {
                    // Both extreme dates mean "no date" and are stored as empty text, which the
                    // read path turns back into the field default.
                    if (dateOrTimeValue.Date == DateTime.MinValue || dateOrTimeValue.Date == DateTime.MaxValue)
                    {
                        value = "";
                    }
                    else
                    {
                        value = dateOrTimeValue.ToString("yyyyMMdd");
                    }
                }
                else
                {
                    // Time fields keep only the hour and minute as HHmm digits, so 09:30 gives
                    // 930, matching the padding ConvertToDateTime applies on read. Seconds are
                    // dropped.
                    int time = 100 * dateOrTimeValue.Hour + dateOrTimeValue.Minute;
                    value = time.ToString();
                }
            }
            else if (field.TypeOfProperty == IntegerType)
            {
                int intValue = (int)Convert.ChangeType(field.Value, typeof(int));
                value = intValue.ToString();
            }
            else if (field.TypeOfProperty == TimeSpanType)
            {
                TimeSpan timeSpanValue = field.Value;
                // The cast truncates fractional seconds: 90.9 seconds is stored as "90".
                int secondsValue = (int)timeSpanValue.TotalSeconds;

                value = secondsValue.ToString(CultureInfo.InvariantCulture);
            }
            else if (field.TypeOfProperty.IsEnum)
            {
                int intValue = (int)Convert.ChangeType(field.Value, typeof(int));
                // Reverses the read mapping: EnumType turns the enum's number back into its stored
                // string.
                value = field.FieldInformation.EnumType.getString(intValue);
            }
            else
            {
                throw new Exception("The field type is not supported by the ExchangeDataManager.");
            }

            if (IsHeaderData && HeaderData.ContainsKey(field.PropertyName))
            {
                HeaderData[field.PropertyName] = value;
            }
            else if ((!IsHeaderData) && RowIndex < ChildData.Count && ChildData[RowIndex].ContainsKey(field.PropertyName))
            {
                ChildData[RowIndex][field.PropertyName] = value;
            }
        }

        public void GetAllData()
        {

        }
    }
}
