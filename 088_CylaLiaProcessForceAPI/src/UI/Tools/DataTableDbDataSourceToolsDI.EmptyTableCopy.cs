/*
 * Moves rows between an SAP Business One UI DataTable and collections of UDO child beans by way of
 * the table's serialized XML. Copying into the table turns each bean into a list of column/value
 * string pairs. PrepareDocument wraps those pairs in DataTable/Rows/Row/Cells XML, and the result
 * is loaded as data only. Copying back serializes the table and converts each cell's text to the
 * type of the matching field, property or UDF. The values are then written onto the bean whose
 * U_LineNum equals the row's. The first bean's base UDO chooses between a field-dictionary path
 * (NewMechanism) and a reflection path over PropertyInfo, and GetColumns limits the work to
 * columns declared in the table's metadata.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.Core;
using System.Xml.Linq;
using System.Linq;
using CylaLia.ProcessForce.API.Core.Structures;
using System.Reflection;

using CylaLia.Core.DI.Database;
using CylaLia.Core.UI;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using System.Globalization;
using CylaLia.ProcessForce.API.Core.InternalShema;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    /// <summary>
    /// Adds bean-to-table and table-to-bean copying on top of the shared DataTableDbDataSourceTools
    /// base, converting in both directions through string cell values.
    /// </summary>
    class DataTableDbDataSourceToolsDI : CylaLia.Core.UI.Tools.DataTableDbDataSourceTools
    {
        /// <summary>
        /// Public entry for filling a DataTable from beans; each bean becomes one table row, in the
        /// sequence's order.
        /// </summary>
        public static void CopyToDataTable<T>(DataTable table, IEnumerable<T> itemsToCopy) where T : IUDOChildBean
        {

            // Only the first item decides between the 2.0 and 1.0 paths, so all items must share
            // one base UDO. An empty sequence loads an empty table.
            if (!itemsToCopy.Any())
            {
                // PrepareDocument with no rows still emits the DataTable and Rows elements, so the
                // load leaves the table with zero rows instead of being skipped.
                table.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, PrepareDocument(table.UniqueID, new List<List<Tuple<string, string>>>()).ToString());
                return;
            }
            // The casts expect every T to be a ChildBeans whose BaseUdo is a UDOBean.
            if (((itemsToCopy.First() as ChildBeans).BaseUdo as UDOBean).NewMechanism) CopyToDataTableUdo2_0<T>(table, itemsToCopy);
            else CopyToDataTableUdo1_0<T>(table, itemsToCopy);
        }


        /// <summary>
        /// Reverse of CopyToDataTable: writes table cells back onto existing beans matched by
        /// U_LineNum. Unlike CopyToDataTable there is no empty check, so an empty itemsToCopy makes
        /// First() throw InvalidOperationException.
        /// </summary>
        public static void CopyDataTableToUDOChilds<T>(DataTable table, IEnumerable<T> itemsToCopy) where T : IUDOChildBean
        {
            if (((itemsToCopy.First() as ChildBeans).BaseUdo as UDOBean).NewMechanism) CopyDataTableToUdo2_0<T>(table, itemsToCopy);
            else CopyDataTableToUdo1_0<T>(table, itemsToCopy);


        }

        /// <summary>
        /// Field-dictionary read path: parses the table's data XML and builds a
        /// column-to-typed-value map per row, then pushes it onto the matching bean.
        /// </summary>
        private static void CopyDataTableToUdo2_0<T>(DataTable table, IEnumerable<T> items) where T : IUDOChildBean
        {
            var columns = GetColumns(table);
            string xmlString = table.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly);
            var xmlDoc = XDocument.Parse(xmlString);
            // Types come from the child registered on the base UDO whose class equals the first
            // bean's, while the values are later written into each item's own FieldDictionary.
            FieldDictionary ListOfProperties = GetListOfProperties2(items.First() as ChildBeans);
            // Each Cells element is one table row; its Cell children hold a ColumnUid and a Value.
            var rows = xmlDoc.Descendants().Where(p => p.Name.LocalName == "Cells");

            // The UDF name list comes from the first bean only and serves as the UDF whitelist for
            // every row.
            var definedUdfs = (items.First() as ChildBeans).UDFItems.getUDFNames();
            foreach (var row in rows)
            {
                var cells = row.Descendants().Where(p => p.Name.LocalName == "Cell");
                // Add on this dictionary throws ArgumentException if a row carries the same
                // ColumnUid twice.
                Dictionary<string, object> rowRow = new Dictionary<string, object>();

                foreach (var cell in cells)
                {
                    var uid = cell.Descendants().First(p => p.Name.LocalName == "ColumnUid").Value;
                    var value = cell.Descendants().First(p => p.Name.LocalName == "Value").Value;
                    var prop = ListOfProperties.Values.FirstOrDefault(p => p.Name == uid); 
                    if (prop != null)
                    {
                        if (prop.TypeOfProperty == typeof(DateTime))
                        {
                            // "00000000" is the empty-date text that the writers emit; any other
                            // text must be exactly eight digits in yyyyMMdd form or ParseExact
                            // throws.
                            if (value == "00000000")
                                rowRow.Add(uid, DateTime.MinValue);
                            else
                            {
                                DateTime date = DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture);
                                rowRow.Add(uid, date as object);
                            }

                        }
                        else
                        {
                            if (prop.TypeOfProperty.IsEnum)
                            {
                                // The EnumType attribute is read from the enum type itself, and
                                // attr[0] assumes it is present; its getValue maps the cell text
                                // to the number that Enum.ToObject turns into the enum member.
                                var attr = prop.TypeOfProperty.GetCustomAttributes(typeof(EnumType), false);
                                var attr1 = (EnumType)attr[0];
                                var newValue = Convert.ChangeType(Enum.ToObject(prop.TypeOfProperty,attr1.getValue(value)), prop.TypeOfProperty);
                                rowRow.Add(uid, newValue);
                            }
                            else
                            {
                                // Invariant culture keeps the decimal point as '.', matching how
                                // the writers format numbers.
                                var newValue = Convert.ChangeType(value as object, prop.TypeOfProperty, CultureInfo.InvariantCulture);

                                rowRow.Add(uid, newValue);
                            }
                        }
                    }
                    else if (definedUdfs.Contains(uid))
                    {
                        // Cells that are neither a known field nor a defined UDF are dropped from
                        // the row map.
                        var newValue = Convert.ChangeType(value as object, items.First().UDFItems.Item(uid).GetValueType(), CultureInfo.InvariantCulture);
                        rowRow.Add(uid, newValue);
                    }
                }
                // Casting through dynamic makes this a runtime conversion rather than an unbox, so
                // a boxed value of another numeric type still becomes an int. A row without a
                // U_LineNum entry throws KeyNotFoundException.
                int linenum = (int)(dynamic)rowRow["U_LineNum"];
                // Rows whose line number matches no bean are ignored; beans with no matching row
                // keep their values. If line numbers repeat, only the first such bean is updated.
                var item = items.FirstOrDefault(p => p.U_LineNum == linenum);
                if (item != null)
                {
                    // U_LineNum is used as the key and is never written back, so it stays
                    // unchanged on the bean.
                    foreach (var property in rowRow.Where(p => p.Key != "U_LineNum"))
                    {
                        var toChange = ((item as ChildBeans).FieldDictionary.Values.FirstOrDefault(p => p.Name == property.Key));
                        if (toChange != null)
                        {
                            toChange.Value = property.Value;
                        }
                        else if (definedUdfs.Contains(property.Key))
                        {
                            item.UDFItems.Item(property.Key).Value = property.Value;
                        }
                    }
                }


            }


        }

        /// <summary>
        /// Returns the Uid of every Column in the table's metadata XML, in the order the XML lists
        /// them.
        /// </summary>
        private static List<String> GetColumns(DataTable table)
        {
            var tableXml = table.SerializeAsXML(BoDataTableXmlSelect.dxs_MetaData);
            var xmlDoc = XDocument.Parse(tableXml);
            return xmlDoc.Descendants().Where(p => p.Name.LocalName == "Column").Select(p => p.Attribute("Uid").Value).ToList();
        }


        /// <summary>
        /// Reflection path: finds the child entry on the base UDO whose instance type equals this
        /// bean's type. It then looks up that child's table name as the ChildDictionary key whose
        /// value equals the child key, and returns the PropertyInfo list from the UDORepresentation
        /// for that table. It returns null when no child type matches.
        /// </summary>
        private static PropertyInfo[] GetListOfProperties(ChildBeans bean)
        {
            var baseUdo = bean.BaseUdo as UDOBean;
            Type beanType = bean.GetType();
            UDOInfo item = UDORepresentation.GetRepresentationProvider(bean.Token).GetRepresentation(bean.Token,baseUdo.UDOCode, baseUdo);

            foreach (var child in ((bean.BaseUdo as UDOBean).Childs))
            {
                if (child.Value.GetType() == beanType)
                {
                    var tableName = ((bean.BaseUdo as UDOBean).ChildDictionary).FirstOrDefault(p => p.Value == child.Key).Key;

                    return item.Childs[tableName].Properties;
                }
            }

            return null;
        }

        /// <summary>
        /// Same child lookup as GetListOfProperties but returns the registered child's
        /// FieldDictionary directly, with no representation lookup; null when no child type
        /// matches.
        /// </summary>
        private static FieldDictionary GetListOfProperties2(ChildBeans bean)
        {
            var baseUdo = bean.BaseUdo as UDOBean;
            Type beanType = bean.GetType();

            foreach (var child in ((bean.BaseUdo as UDOBean).Childs))
            {
                if (child.Value.GetType() == beanType)
                {
                    return (bean.BaseUdo as UDOBean).Childs[child.Key].FieldDictionary;

                }
            }

            return null;
        }

        /// <summary>
        /// Reflection write path: each row holds the mapped properties, then the defined UDFs, then
        /// a filler value for every remaining table column, so each row has a cell for every
        /// column.
        /// </summary>
        private static void CopyToDataTableUdo1_0<T>(DataTable table, IEnumerable<T> itemsToCopy) where T : IUDOChildBean
        {
            var dtColumns = GetColumns(table);
            List<List<Tuple<string, string>>> lovSapToAdd = new List<List<Tuple<string, string>>>();
            var properties = GetListOfProperties(itemsToCopy.First() as ChildBeans);
            // Table columns that match no property name; the UDF loop and the filler loop below
            // split these between them.
            var undefinedProperties = dtColumns.Where(p => !properties.Any(l => l.Name == p));
            foreach (var item in itemsToCopy)
            {
                List<Tuple<string, string>> row = new List<Tuple<string, string>>();

                foreach (var p in properties.Where(p => dtColumns.Contains(p.Name)))
                {
                    var stringValue = "";
                    var attributes = p.GetCustomAttributes(false);
                    // Properties without custom attributes are formatted by CLR type; properties
                    // with attributes are formatted by their first attribute only.
                    if (attributes.Count() == 0)
                    {
                        if (p.PropertyType == typeof(double))
                        {
                            double value = (double)p.GetValue(item, null);
                            // Up to nine decimals with no trailing zeros, e.g. 2.0 becomes "2",
                            // 1.5 stays "1.5", and 0.1234567891 becomes "0.123456789".
                            stringValue = string.Format(CultureInfo.InvariantCulture, "{0:0.#########}", value);
                        }
                        else if (p.PropertyType == typeof(DateTime))
                        {
                            DateTime? value = (DateTime?)p.GetValue(item, null);
                            // DateTime.MinValue and MaxValue both stand for an empty date and are
                            // written as "00000000"; the read paths map that text to MinValue.
                            if (value == DateTime.MinValue || value == DateTime.MaxValue) { stringValue = "00000000"; }
                            else
                                stringValue = value.Value.ToString("yyyyMMdd");
                        }
                        else
                            stringValue = (string)Convert.ChangeType(p.GetValue(item, null), typeof(string), CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // Any attribute type other than EnumType, TimeSpanType or TimeType falls
                        // through to the plain invariant string conversion.
                        var attribute = attributes[0];
                        var type = attribute.GetType();
                        if (type == typeof(EnumType))
                            stringValue = ((EnumType)attribute).getString((int)p.GetValue(item, null));
                        else if (type == typeof(TimeSpanType))
                            stringValue = ((TimeSpanType)attribute).Convert((TimeSpan)p.GetValue(item, null)).ToString();
                        else if (type == typeof(TimeType))
                            stringValue = ((TimeType)attribute).ConvertToStringXML((DateTime)p.GetValue(item, null));
                        else
                            stringValue = ((string)Convert.ChangeType(p.GetValue(item, null), typeof(string), CultureInfo.InvariantCulture));
                    }

                    Tuple<string, string> tuple = new Tuple<string, string>(p.Name, stringValue);
                    row.Add(tuple);
                }

                // UDF names come from the first bean, but the values are read from the current
                // item.
                var udfColumns = (itemsToCopy.First() as ChildBeans).UDFItems.getUDFNames();
                foreach (var column in udfColumns.Where(p => dtColumns.Contains(p)))
                {
                    var udfValue = "";
                    var valeType = item.UDFItems.Item(column).GetValueType();
                    if (valeType == typeof(DateTime))
                    {
                        DateTime? value = item.UDFItems.Item(column).Value;
                        if (value == DateTime.MinValue || value == DateTime.MaxValue) { udfValue = "00000000"; }
                        else
                            udfValue = value.Value.ToString("yyyyMMdd");
                    }
                    else
                        udfValue = Convert.ChangeType(item.UDFItems.Item(column).Value, typeof(string), CultureInfo.InvariantCulture) as String;
                    Tuple<string, string> tuple = new Tuple<string, string>(column, udfValue);
                    row.Add(tuple);
                }
                foreach (var column in undefinedProperties.Where(p => !udfColumns.Contains(p)))
                {
                    // Columns that are neither properties nor UDFs still get a cell: an empty
                    // string for text columns and "0" for every other column type.
                    Tuple<string, string> tuple = new Tuple<string, string>(column, table.Columns.Item(column).Type == BoFieldsType.ft_Text ? "" : "0");
                    row.Add(tuple);
                }

                lovSapToAdd.Add(row);
            }
            // The whole batch is built in memory and loaded in a single LoadSerializedXML call
            // after all beans are converted.
            XDocument dataSourceXDocument = PrepareDocument(table.UniqueID, lovSapToAdd);

            var sXML = dataSourceXDocument.ToString();
            table.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, sXML);
        }

        /// <summary>
        /// Reflection read path. It mirrors CopyDataTableToUdo2_0 but looks up PropertyInfo objects
        /// and writes them with SetValue on each item, instead of updating FieldDictionary entries.
        /// </summary>
        private static void CopyDataTableToUdo1_0<T>(DataTable table, IEnumerable<T> items) where T : IUDOChildBean
        {
            var columns = GetColumns(table);
            string xmlString = table.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly);
            var xmlDoc = XDocument.Parse(xmlString);
            var ListOfProperties = GetListOfProperties(items.First() as ChildBeans);
            var rows = xmlDoc.Descendants().Where(p => p.Name.LocalName == "Cells");

            var definedUdfs = (items.First() as ChildBeans).UDFItems.getUDFNames();
            foreach (var row in rows)
            {
                var cells = row.Descendants().Where(p => p.Name.LocalName == "Cell");
                Dictionary<string, object> rowRow = new Dictionary<string, object>();

                foreach (var cell in cells)
                {
                    var uid = cell.Descendants().First(p => p.Name.LocalName == "ColumnUid").Value;
                    var value = cell.Descendants().First(p => p.Name.LocalName == "Value").Value;
                    var prop = ListOfProperties.FirstOrDefault(p => p.Name == uid);
                    if (prop != default(PropertyInfo))
                    {
                        if (prop.PropertyType == typeof(DateTime))
                        {
                            if (value == "00000000")
                                rowRow.Add(uid, DateTime.MinValue);
                            else
                            {
                                DateTime date = DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture);
                                rowRow.Add(uid, date as object);
                            }
                        }
                        else
                        {
                            // No enum branch here, so an enum property goes through
                            // Convert.ChangeType with its enum type.
                            var newValue = Convert.ChangeType(value as object, prop.PropertyType, CultureInfo.InvariantCulture);
                            rowRow.Add(uid, newValue);
                        }
                    }
                    else if (definedUdfs.Contains(uid))
                    {
                        var newValue = Convert.ChangeType(value as object, items.First().UDFItems.Item(uid).GetValueType(), CultureInfo.InvariantCulture);
                        rowRow.Add(uid, newValue);
                    }
                }
                // Same runtime int conversion and U_LineNum requirement as in the field-dictionary
                // path.
                int linenum = (int)(dynamic)rowRow["U_LineNum"];
                var item = items.FirstOrDefault(p => p.U_LineNum == linenum);
                if (item != null)
                {
                    foreach (var property in rowRow.Where(p => p.Key != "U_LineNum"))
                    {
                        var toChange = ListOfProperties.FirstOrDefault(p => p.Name == property.Key);
                        if (toChange != default(PropertyInfo))
                        {
                            // SetValue writes onto the matched bean through the PropertyInfo taken
                            // from the representation of the first bean's child type.
                            toChange.SetValue(item, property.Value, null);

                        }
                        else if (definedUdfs.Contains(property.Key))
                        {
                            item.UDFItems.Item(property.Key).Value = property.Value;
                        }
                    }
                }


            }


        }


        /// <summary>
        /// Field-dictionary write path: each bean contributes only the fields whose names are table
        /// columns. Text conversion is left to ExchangeDIDataManager.GetFieldValueDataTable, and no
        /// UDF or filler cells are added.
        /// </summary>
        private static void CopyToDataTableUdo2_0<T>(DataTable table, IEnumerable<T> itemsToCopy) where T : IUDOChildBean
        {
            var dtColumns = GetColumns(table);
            List<List<Tuple<string, string>>> lovSapToAdd = new List<List<Tuple<string, string>>>();

            foreach (var item in itemsToCopy)
            {
                var currItem = item as ChildBeans;
                List<Tuple<string, string>> row = new List<Tuple<string, string>>();

                foreach (var field in currItem.FieldDictionary.Values.Where(p => dtColumns.Contains(p.Name)))
                {
                    var value = CylaLia.ProcessForce.API.Core.Structures.ExchangeDIDataManager.GetFieldValueDataTable(field);

                    Tuple<string, string> tuple = new Tuple<string, string>(field.Name, value);
                    row.Add(tuple);
                }

                lovSapToAdd.Add(row);
            }
            XDocument dataSourceXDocument = PrepareDocument(table.UniqueID, lovSapToAdd);

            var sXML = dataSourceXDocument.ToString();
            table.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, sXML);
        }

        /// <summary>
        /// Builds the DataTable XML that LoadSerializedXML expects: DataTable Uid, then Rows, with
        /// one Row and Cells per inner list and one Cell (ColumnUid, Value) per tuple, in list
        /// order.
        /// </summary>
        private static XDocument PrepareDocument(string TableUID, List<List<Tuple<string, string>>> data)
        {
            XDocument dataSourceXDocument = new XDocument();

            XElement dataSource = new XElement("DataTable", new XAttribute("Uid", TableUID));
            XElement rows = new XElement("Rows");
            dataSource.Add(rows);

            dataSourceXDocument.Add(dataSource);
            foreach (var row in data)
            {
                XElement dataRow = new XElement("Row");
                XElement cells = new XElement("Cells");
                dataRow.Add(cells);
                foreach (var cell in row)
                {
                    XElement uidCell = new XElement("Cell");
                    XElement uidSingleCell = new XElement("ColumnUid");
                    XElement valueCell = new XElement("Value");
                    // Both children are attached before their text is set; the text assignments
                    // that follow still land in the document because the elements are the same
                    // objects.
                    uidCell.Add(new[] { uidSingleCell, valueCell });
                    uidSingleCell.Value = cell.Item1;
                    valueCell.Value = cell.Item2;
                    cells.Add(uidCell);
                }
                rows.Add(dataRow);
            }

            return dataSourceXDocument;


        }


    }
}
