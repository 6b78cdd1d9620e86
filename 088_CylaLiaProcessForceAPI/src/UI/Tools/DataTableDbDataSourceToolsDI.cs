/*
 * Moves rows between a SAPbouiCOM DataTable and collections of UDO child beans in both directions.
 * The parent UDO's NewMechanism flag picks the path for each collection: a reflection-based one or
 * a field-dictionary one. Writing turns each bean into a list of column/value string pairs, builds
 * DataTable XML from them and loads it with LoadSerializedXML. Reading serializes the table's data
 * as XML, converts each cell to the target property or user-defined field type, and applies the
 * values to the bean whose U_LineNum matches the row. Only the first item is inspected to choose
 * the path, the property set and the user-defined field names, so all items are treated as sharing
 * that shape.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Extensions;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    /// <summary>
    /// Static helpers added to DataTableDbDataSourceTools; every member shown is static, so calls
    /// share no instance state.
    /// </summary>
    internal class DataTableDbDataSourceToolsDI : DataTableDbDataSourceTools
    {
        /// <summary>
        /// Fills the table from the beans; null or empty input leaves the table untouched. Items
        /// must be ChildBeans whose BaseUdo is a UDOBean, because the first item is cast that way
        /// to read NewMechanism.
        /// </summary>
        public static void CopyToDataTable<T>(DataTable table, IEnumerable<T> itemsToCopy) where T : IUDOChildBean
        {
            try
            {
                if (itemsToCopy != null && itemsToCopy.Any())
                {
                    if (((itemsToCopy.First() as ChildBeans).BaseUdo as UDOBean).NewMechanism)
                    {
                        CopyToDataTableUdo2_0(table, itemsToCopy);
                        return;
                    }

                    CopyToDataTableUdo1_0(table, itemsToCopy);
                }
            }
            catch (Exception e)
            {
                // Rethrows without wrapping, which keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Reads the table back into the existing beans, with the same empty-input and
        /// path-selection rules as CopyToDataTable. Rows are matched to beans by U_LineNum, not by
        /// position, so beans are never added or removed.
        /// </summary>
        public static void CopyDataTableToUDOChilds<T>(DataTable table, IEnumerable<T> itemsToCopy) where T : IUDOChildBean
        {
            try
            {
                if (itemsToCopy != null && itemsToCopy.Any())
                {
                    if (((itemsToCopy.First() as ChildBeans).BaseUdo as UDOBean).NewMechanism)
                    {
                        CopyDataTableToUdo2_0(table, itemsToCopy);
                        return;
                    }

                    CopyDataTableToUdo1_0(table, itemsToCopy);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Each Cells element of the data-only XML is one row. Its cells are converted into a
        /// dictionary keyed by column UID, then written into the matching bean's FieldDictionary
        /// entries or user-defined fields.
        /// </summary>
        private static void CopyDataTableToUdo2_0<T>(DataTable table, IEnumerable<T> items) where T : IUDOChildBean
        {
            var cols = GetColumns(table);
            var xDoc = XDocument.Parse(table.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly));
            // The FieldDictionary of the first item's child collection supplies the type used to
            // convert each known column.
            var props = GetListOfProperties2(items.First() as ChildBeans);
            var cellsCollecion = xDoc.Descendants().Where(p => p.Name.LocalName == "Cells");
            var itmUDF = items.First().UDFItems.getUDFNames();
            foreach (var cellCollection in cellsCollecion)
            {
                var cells = cellCollection.Descendants().Where(p => p.Name.LocalName == "Cell");
                var dic = new Dictionary<string, dynamic>();
                T item;
                foreach (var cell in cells)
                {
                    var columnuid = cell.Descendants().First(p => p.Name.LocalName == "ColumnUid").Value;
                    var value = cell.Descendants().First(p => p.Name.LocalName == "Value").Value;
                    // Columns that match neither a field nor a user-defined field are skipped, so
                    // extra UI-only columns are ignored on read.
                    var property = props.Values.FirstOrDefault(p => p.Name == columnuid);
                    if (property != null)
                    {
                        if (property.TypeOfProperty == typeof(DateTime))
                        {
                            // 00000000 is the value the writers emit for MinValue and MaxValue
                            // dates; it is handled before ParseExact because day and month 00
                            // cannot be parsed.
                            if (value == "00000000") dic.Add(columnuid, DateTime.MinValue);
                            else
                            {
                                var date = DateTime.ParseExact(value, "yyyyMMdd",
                                    System.Globalization.CultureInfo.InvariantCulture);
                                dic.Add(columnuid, date);
                            }
                        }
                        else if (property.TypeOfProperty.IsEnum)
                        {
                            // Enums are stored as strings in the table. The enum type must carry
                            // an EnumType attribute, whose getValue maps the string back to the
                            // numeric value that Enum.ToObject turns into the enum.
                            var et = (EnumType)property.TypeOfProperty
                                .GetCustomAttributes(typeof(EnumType), false)[0];
                            var enumVal = Convert.ChangeType(
                                Enum.ToObject(property.TypeOfProperty, et.getValue(value)),
                                property.TypeOfProperty);
                            dic.Add(columnuid, enumVal);
                        }
                        else
                        {
                            // Invariant culture means decimals must use a dot, e.g. the cell text
                            // "12.5" becomes 12.5 for a double field.
                            var converted = Convert.ChangeType(value, property.TypeOfProperty,
                                CultureInfo.InvariantCulture);
                            dic.Add(columnuid, converted);
                        }
                    }
                    else if (itmUDF.Contains(columnuid))
                    {
                        var converted = Convert.ChangeType(value,
                            items.First().UDFItems.Item(columnuid).GetValueType(),
                            CultureInfo.InvariantCulture);
                        dic.Add(columnuid, converted);
                    }
                }

                // Every row must contain a U_LineNum cell; without one the indexer throws
                // KeyNotFoundException. A row whose line number matches no bean is dropped.
                var linenum = (int)dic["U_LineNum"];
                item = items.FirstOrDefault(p => p.U_LineNum == linenum);
                if (item != null)
                {
                    // U_LineNum itself is not written back, so the matching key of a bean is never
                    // changed by this copy.
                    foreach (var property in dic.Where(p => p.Key != "U_LineNum"))
                    {
                        // The field is looked up in this item's own FieldDictionary, not the first
                        // item's, so the value lands on the matched bean.
                        var pr = (item as ChildBeans).FieldDictionary.Values.FirstOrDefault(p =>
                            p.Name == property.Key);
                        if (pr != null) pr.Value = property.Value;
                        else if (itmUDF.Contains(property.Key))
                            item.UDFItems.Item(property.Key).Value = property.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Reads column UIDs from the metadata-only XML, in the order the Column elements appear.
        /// </summary>
        private static List<string> GetColumns(DataTable table)
        {
            return XDocument.Parse(table.SerializeAsXML(BoDataTableXmlSelect.dxs_MetaData)).Descendants()
                .Where(p => p.Name.LocalName == "Column").Select(p => p.Attribute("Uid").Value).ToList();
        }

        /// <summary>
        /// Finds the child collection whose bean type equals this bean's type and maps its key
        /// through ChildDictionary to the representation's child key. It then returns that child's
        /// PropertyInfo array, or null when no child of that type exists.
        /// </summary>
        private static System.Reflection.PropertyInfo[] GetListOfProperties(ChildBeans bean)
        {
            var baseUdo = bean.BaseUdo as UDOBean;
            var type = bean.GetType();
            var udoInfo = Core.InternalShema.UDORepresentation.GetRepresentationProvider(bean.Token)
                .GetRepresentation(bean.Token, baseUdo.UDOCode, baseUdo);
            foreach (var item in baseUdo.Childs)
            {
                if (item.Value.GetType() == type)
                {
                    // ChildDictionary is searched by value to find the key the representation uses
                    // for this child.
                    var key = baseUdo.ChildDictionary.FirstOrDefault(p => p.Value == item.Key).Key;
                    return udoInfo.Childs[key].Properties;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same type lookup as GetListOfProperties but returns the child's FieldDictionary
        /// directly without asking the UDO representation; null when no child matches.
        /// </summary>
        private static Core.Structures.FieldDictionary GetListOfProperties2(ChildBeans bean)
        {
            var baseUdo = bean.BaseUdo as UDOBean;
            var type = bean.GetType();
            foreach (var item in baseUdo.Childs)
            {
                if (item.Value.GetType() == type)
                {
                    return baseUdo.Childs[item.Key].FieldDictionary;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds one row per item: first the cells of matching properties, then matching
        /// user-defined fields, then placeholder cells for the remaining columns. It then loads the
        /// result into the table.
        /// </summary>
        private static void CopyToDataTableUdo1_0<T>(DataTable table, IEnumerable<T> itemsToCopy)
            where T : IUDOChildBean
        {
            var dtColumns = GetColumns(table);
            var data = new List<List<Tuple<string, string>>>();
            // Properties come from the first item only; the same PropertyInfo objects are then
            // read from every item.
            var properties = GetListOfProperties(itemsToCopy.First() as ChildBeans);
            // These are table columns with no matching bean property or user-defined field. Each
            // row fills them with "" for text columns and "0" for any other type, so every column
            // gets one cell.
            var dtPropNames = dtColumns
                .Where(p => !properties.Any(l => l.Name == p) &&
                            !(itemsToCopy.First() as ChildBeans).UDFItems.getUDFNames().Contains(p)).ToArray();
            foreach (var item in itemsToCopy)
            {
                var prop = new List<Tuple<string, string>>();
                foreach (var pr in properties
                    .Where(p => dtColumns.Contains(p.Name)))
                {
                    string strVal = String.Empty;
                    var attributes = pr.GetCustomAttributes(false);
                    // Properties without attributes are formatted by their CLR type; properties
                    // with attributes are converted by their first attribute.
                    if (attributes.Count() == 0)
                    {
                        if (pr.PropertyType == typeof(double))
                        {
                            double val = (double)pr.GetValue(item, null);
                            // Up to nine decimals with trailing zeros dropped and a dot separator,
                            // e.g. 2.5 gives "2.5" and 3.0 gives "3".
                            strVal = string.Format(CultureInfo.InvariantCulture, "{0:0.#########}", val);
                        }
                        else if (pr.PropertyType == typeof(DateTime))
                        {
                            DateTime val = (DateTime)pr.GetValue(item, null);
                            // Both extremes become 00000000, which the readers turn back into
                            // MinValue, so a MaxValue date reads back as MinValue.
                            if (val == DateTime.MinValue || val == DateTime.MaxValue)
                                strVal = "00000000";
                            else
                            {
                                strVal = val.ToString("yyyyMMdd");
                            }
                        }
                        else
                        {
                            strVal = (string)Convert.ChangeType(pr.GetValue(item, null), typeof(string),
                                System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                    else
                    {
                        // Only the first custom attribute decides the conversion; any further
                        // attributes are ignored.
                        var attr = attributes[0];
                        var attrType = attr.GetType();
                        if (attrType == typeof(EnumType))
                        {
                            // The boxed enum is unboxed to int, so the enum needs an int
                            // underlying type; EnumType then turns that number into the table
                            // string.
                            strVal = ((EnumType)attr).getString((int)pr.GetValue(item, null));
                        }
                        else if (attrType == typeof(TimeSpanType))
                        {
                            // TimeSpanType converts the span, and the result is written with its
                            // default ToString.
                            var val = ((TimeSpanType)attr).Convert((TimeSpan)pr.GetValue(item, null));
                            strVal = val.ToString();
                        }
                        else if (attrType == typeof(TimeType))
                        {
                            // TimeType produces the XML string for a time held in a DateTime
                            // property.
                            strVal = ((TimeType)attr).ConvertToStringXML((DateTime)pr.GetValue(item, null));
                        }
                        else
                        {
                            strVal = (string)Convert.ChangeType(pr.GetValue(item, null), typeof(string),
                                CultureInfo.InvariantCulture);
                        }
                    }

                    var tuple = new Tuple<string, string>(pr.Name, strVal);
                    prop.Add(tuple);
                }

                // User-defined fields follow the same date rule as properties; every other value
                // uses invariant-culture string conversion.
                foreach (var udfItem in (itemsToCopy.First() as ChildBeans).UDFItems.getUDFNames().Where(p => dtColumns.Contains(p)))
                {
                    string strVal = string.Empty;
                    if (item.UDFItems.Item(udfItem).GetValueType() == typeof(DateTime))
                    {
                        DateTime val = (DateTime)item.UDFItems.Item(udfItem).Value;
                        if (val == DateTime.MinValue || val == DateTime.MaxValue)
                            strVal = "00000000";
                        else
                        {
                            strVal = val.ToString("yyyyMMdd");
                        }
                    }
                    else
                    {
                        strVal = (string)Convert.ChangeType(item.UDFItems.Item(udfItem).Value, typeof(string),
                            CultureInfo.InvariantCulture);
                    }

                    var tuple = new Tuple<string, string>(udfItem, strVal);
                    prop.Add(tuple);
                }

                foreach (var dtProp in dtPropNames)
                {
                    // Placeholder cell: text columns get an empty string and every other column
                    // type gets "0".
                    var tuple = new Tuple<string, string>(dtProp,
                        table.Columns.Item(dtProp).Type == BoFieldsType.ft_Text ? "" : "0");
                    prop.Add(tuple);
                }

                data.Add(prop);
            }

            // The DataTable element carries the table's own UniqueID, and the data-only XML is
            // loaded with one row per item in input order.
            var str = PrepareDocument(table.UniqueID, data).ToString();
            table.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, str);
        }

        /// <summary>
        /// Mirrors CopyDataTableToUdo2_0, but takes types from PropertyInfo and sets values through
        /// reflection instead of FieldDictionary entries.
        /// </summary>
        private static void CopyDataTableToUdo1_0<T>(DataTable table, IEnumerable<T> items)
            where T : IUDOChildBean
        {
            var cols = GetColumns(table);
            var xDoc = XDocument.Parse(table.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly));
            var props = GetListOfProperties(items.First() as ChildBeans);
            var cellsCollecion = xDoc.Descendants().Where(p => p.Name.LocalName == "Cells");
            var itmUDF = items.First().UDFItems.getUDFNames();
            foreach (var cellCollection in cellsCollecion)
            {
                #region Old mechanism

                var cells = cellCollection.Descendants().Where(p => p.Name.LocalName == "Cell");
                var dic = new Dictionary<string, dynamic>();
                T item;
                foreach (var cell in cells)
                {
                    var columnuid = cell.Descendants().First(p => p.Name.LocalName == "ColumnUid").Value;
                    var value = cell.Descendants().First(p => p.Name.LocalName == "Value").Value;
                    var property = props.FirstOrDefault(p => p.Name == columnuid);
                    if (property != null)
                    {
                        if (property.PropertyType == typeof(DateTime))
                        {
                            if (value == "00000000") dic.Add(columnuid, DateTime.MinValue);
                            else
                            {
                                var date = DateTime.ParseExact(value, "yyyyMMdd",
                                    System.Globalization.CultureInfo.InvariantCulture);
                                dic.Add(columnuid, date);
                            }
                        }
                        else if (property.PropertyType.IsEnum &&
                                 property.GetCustomAttributes(typeof(EnumType), false).Length > 0)
                        {
                            var et = (EnumType)property.GetCustomAttributes(typeof(EnumType), false)[0];
                            dic.Add(columnuid, Enum.ToObject(property.PropertyType, et.getValue(value)));
                        }
                        else
                        {
                            var converted = Convert.ChangeType(value, property.PropertyType,
                                CultureInfo.InvariantCulture);
                            dic.Add(columnuid, converted);
                        }
                    }
                    else if (itmUDF.Contains(columnuid))
                    {
                        var converted = Convert.ChangeType(value,
                            items.First().UDFItems.Item(columnuid).GetValueType(),
                            CultureInfo.InvariantCulture);
                        dic.Add(columnuid, converted);
                    }
                }

                var linenum = (int)dic["U_LineNum"];
                item = items.FirstOrDefault(p => p.U_LineNum == linenum);
                if (item != null)
                {
                    foreach (var property in dic.Where(p => p.Key != "U_LineNum"))
                    {
                        var pr = props.FirstOrDefault(p => p.Name == property.Key);
                        // The same PropertyInfo from the first item is used to set the value on
                        // whichever bean matched the line number.
                        if (pr != null) pr.SetValue(item, property.Value, null);
                        else if (itmUDF.Contains(property.Key))
                            item.UDFItems.Item(property.Key).Value = property.Value;
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Emits only FieldDictionary entries that have a same-named column, each formatted by
        /// ExchangeDIDataManager.GetFieldValueDataTable. Columns without a field get no cell,
        /// unlike the reflection path, which fills them with placeholders.
        /// </summary>
        private static void CopyToDataTableUdo2_0<T>(DataTable table, IEnumerable<T> itemsToCopy)
            where T : IUDOChildBean
        {
            var dtColumns = GetColumns(table);
            var data = new List<List<Tuple<string, string>>>();
            foreach (var obj in itemsToCopy)
            {
                var bean = obj as ChildBeans;
                var prop = new List<Tuple<string, string>>();
                foreach (var pr in bean.FieldDictionary.Values.Where(p => dtColumns.Contains(p.Name)))
                {
                    var strVal = ExchangeDIDataManager.GetFieldValueDataTable(pr);
                    var tuple = new Tuple<string, string>(pr.Name, strVal);
                    prop.Add(tuple);
                }

                data.Add(prop);
            }

            var str = PrepareDocument(table.UniqueID, data).ToString();
            table.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, str);
        }

        /// <summary>
        /// Builds the DataTable, Rows, Row, Cells, Cell structure with ColumnUid and Value
        /// children, the same shape the readers parse. Cell order follows tuple order, and values
        /// are set as element text, so XDocument escapes any markup characters.
        /// </summary>
        private static XDocument PrepareDocument(String TableUID, List<List<Tuple<string, string>>> data)
        {
            XDocument xmlDoc = new XDocument();
            XElement dataTable = new XElement("DataTable", new XAttribute("Uid", TableUID));
            XElement rows = new XElement("Rows");
            dataTable.Add(rows);
            xmlDoc.Add(dataTable);
            foreach (var dataRow in data)
            {
                XElement row = new XElement("Row");
                XElement cells = new XElement("Cells");
                row.Add(cells);
                foreach (var elementData in dataRow)
                {
                    XElement cell = new XElement("Cell");
                    XElement columnUid = new XElement("ColumnUid");
                    XElement value = new XElement("Value");
                    cell.Add(columnUid, value);
                    columnUid.Value = elementData.Item1;
                    value.Value = elementData.Item2;
                    cells.Add(cell);
                }

                rows.Add(row);
            }

            return xmlDoc;
        }
    }
}
