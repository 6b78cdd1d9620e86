/*
 * Moves rows in both directions between a SAPbouiCOM DataTable and a collection of UDO child
 * beans, using the table's XML serialization as the exchange format. Both public entry points look
 * at the first item's base UDO NewMechanism flag. When it is set, they use the 2_0 path, which
 * reads and writes FieldRepresentation entries in each bean's FieldDictionary. Otherwise they use
 * the 1_0 path, which uses PropertyInfo objects taken from the UDO schema representation. Filling
 * the table builds a list of column/value string pairs per item, turns it into DataTable XML in
 * PrepareDocument, and loads it as data only. Reading back parses the data XML, converts each cell
 * to its target type, and pairs rows with beans by U_LineNum.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Core.Structures;
using SAPbouiCOM;


namespace CylaLia.ProcessForce.API.UI.Tools
{
   /// <summary>
   /// Stateless static helpers layered on the base DataTableDbDataSourceTools; every member works
   /// only on its arguments.
   /// </summary>
   internal class DataTableDbDataSourceToolsDI : CylaLia.Core.UI.Tools.DataTableDbDataSourceTools
    {
       /// <summary>
       /// Fills the table from the beans. The sequence must not be empty, because First() throws on
       /// an empty sequence. The first item must be a ChildBeans whose BaseUdo is a UDOBean, or the
       /// chained as-casts produce null and the NewMechanism check throws. Only the first item
       /// decides the path for the whole collection.
       /// </summary>
       public static void CopyToDataTable<T>(DataTable table, IEnumerable<T> itemsToCopy) where T : IUDOChildBean
       {
           if ((((itemsToCopy.First() as ChildBeans).BaseUdo as UDOBean).NewMechanism))
               CopyToDataTableUdo2_0<T>(table, itemsToCopy);
           else
               CopyToDataTableUdo1_0<T>(table, itemsToCopy);
       }

       /// <summary>
       /// Writes table values back onto beans that already exist. Rows are matched to items, so no
       /// bean is added or removed. It has the same non-empty, first-item preconditions as
       /// CopyToDataTable.
       /// </summary>
       public static void CopyDataTableToUDOChilds<T>(DataTable table, IEnumerable<T> itemsToCopy) where T : IUDOChildBean
       {
           if ((((itemsToCopy.First() as ChildBeans).BaseUdo as UDOBean).NewMechanism))
               CopyDataTableToUdo2_0<T>(table, itemsToCopy);
           else
               CopyDataTableToUdo1_0<T>(table, itemsToCopy);
       }

       #region FromDataTable
        /// <summary>
        /// For each row it builds a name-to-converted-value map, finds the bean with the same
        /// U_LineNum, and assigns each mapped value to that bean's own field or UDF.
        /// </summary>
        private static void CopyDataTableToUdo2_0<T>(DataTable table, IEnumerable<T> items) where T : IUDOChildBean
        { 
            var dtColumns = GetColumns(table);
            // dxs_DataOnly yields Row/Cells/Cell elements, each Cell holding a ColumnUid and a
            // Value, the same shape PrepareDocument produces.
            var xmlData = table.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly);
            var serializedData = XDocument.Parse(xmlData);
            // This dictionary comes from the first bean and serves only as a catalogue of field
            // names and types; values are later set on the matched bean's own dictionary.
            var listOfProperties = GetListOfProperties2(items.First() as ChildBeans);

            // Each Cells element holds one row's cells. LocalName matching ignores any XML
            // namespace.
            var Rows = serializedData.Descendants().Where(p => p.Name.LocalName == "Cells");
            // UDF names are read once from the first item, so all items are expected to share the
            // same UDF set.
            var uds = items.First().UDFItems.getUDFNames();

            foreach (var row in Rows)
            {
                    var Cells = row.Descendants().Where(p => p.Name.LocalName == "Cell");
                    var Properties = new Dictionary<string, dynamic>();

                    foreach (var el in Cells)
                    {
                        var columnuid = el.Descendants().First(p => p.Name.LocalName == "ColumnUid").Value;
                        var value = el.Descendants().First(p => p.Name.LocalName == "Value").Value;

                        var itemToAdd = listOfProperties.Values.FirstOrDefault(p => p.Name == columnuid);

                        if (itemToAdd != null)
                        {
                            if (itemToAdd.TypeOfProperty == typeof(DateTime))
                            {
                                // "00000000" is the empty-date marker written by the fill side for
                                // MinValue and MaxValue. It is read back as MinValue, so a
                                // MaxValue date returns as MinValue after a round trip.
                                if (value == "00000000")
                                    Properties.Add(columnuid, DateTime.MinValue);
                                else
                                {
                                    // Non-empty dates must be exactly eight digits in yyyyMMdd
                                    // form, or ParseExact throws FormatException.
                                    var currentValue = DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture);
                                    Properties.Add(columnuid, currentValue);
                                }
                            }
                            else if (itemToAdd.TypeOfProperty.IsEnum)
                            {
                                // The enum type must carry an EnumType attribute, or attributes[0]
                                // throws. getValue maps the stored cell string to a numeric value,
                                // which Enum.ToObject turns into the enum member.
                                object[] attributes = itemToAdd.TypeOfProperty.GetCustomAttributes(typeof(EnumType), false);
                                EnumType concreteAttribute = (EnumType)attributes[0];
                                object currentValue = Convert.ChangeType(Enum.ToObject(itemToAdd.TypeOfProperty, concreteAttribute.getValue(value)),
                                    itemToAdd.TypeOfProperty);
                                Properties.Add(columnuid, currentValue);
                            }
                            else
                            {
                                // Invariant culture keeps parsing independent of the user's
                                // locale; for example "1.5" becomes 1.5 for a double even where
                                // the comma is the decimal separator.
                                var v = Convert.ChangeType(value, itemToAdd.TypeOfProperty, CultureInfo.InvariantCulture);
                                Properties.Add(columnuid, v);
                            } 
                        }
                        else if(uds.Contains(columnuid))
                        {
                            var v = Convert.ChangeType(value,items.First().UDFItems.Item(columnuid).GetValueType(), CultureInfo.InvariantCulture);
                            Properties.Add(columnuid, v);  
                        }
                    }

                    // Every row needs a U_LineNum column, or the indexer throws
                    // KeyNotFoundException. The converted value must be a boxed int for this cast
                    // to succeed.
                    int linenum = (int)Properties["U_LineNum"];

                    // Rows without a matching bean are skipped. If several beans share a line
                    // number, only the first one receives the values.
                    var foundItem = items.FirstOrDefault(p=>p.U_LineNum==linenum);
                    if (foundItem != null)
                    {
                        // U_LineNum is excluded because it only identifies the row and is not
                        // copied onto the bean.
                        foreach (KeyValuePair<string, dynamic> property in Properties.Where(p => p.Key != "U_LineNum"))
                        {
                            FieldRepresentation f= ((foundItem as ChildBeans).FieldDictionary.Values.FirstOrDefault(p=>p.Name==property.Key));
                            if (f != null)
                            {
                                f.Value = property.Value;
                            }
                            else if (uds.Contains(property.Key))
                            {
                                foundItem.UDFItems.Item(property.Key).Value = property.Value;
                            }                             
                        
                        }   
                    }                
            }
        }
        /// <summary>
        /// Returns the Uid of every Column element in the table's metadata XML, in serialized
        /// order.
        /// </summary>
        private static List<string> GetColumns(DataTable table)
        {
            var meta = XDocument.Parse(table.SerializeAsXML(BoDataTableXmlSelect.dxs_MetaData));
            return meta.Descendants().Where(p => p.Name.LocalName == "Column").Select(p => p.Attribute("Uid").Value).ToList();
        }
        /// <summary>
        /// Finds the child collection whose runtime type equals the bean's type and maps its key
        /// back through ChildDictionary by value to the schema key. It returns that schema child's
        /// properties, or null when no child matches.
        /// </summary>
        private static System.Reflection.PropertyInfo[] GetListOfProperties(ChildBeans bean)
        {
            var udo = (bean.BaseUdo as UDOBean);
            var t = bean.GetType();
            UDOInfo schema =UDORepresentation.GetRepresentationProvider(bean.Token).GetRepresentation(bean.Token, udo.UDOCode, udo);

            foreach (var item in udo.Childs)
            {
                if (item.Value.GetType() == t)
                {
                    var key = udo.ChildDictionary.FirstOrDefault(p => p.Value == item.Key).Key;
                    return schema.Childs[key].Properties;
                }
            }
            return null;

        }
        /// <summary>
        /// Uses the same runtime-type match as GetListOfProperties but returns the matching child's
        /// FieldDictionary instead of schema metadata. It returns null when nothing matches.
        /// </summary>
        private static FieldDictionary GetListOfProperties2(ChildBeans bean)
        {
            var udo = (bean.BaseUdo as UDOBean);
            var t = bean.GetType();
            foreach (var item in udo.Childs)
            {
                if (item.Value.GetType() == t)
                {
                    return udo.Childs[item.Key].FieldDictionary;
                }
            }
            return null;
        }

        /// <summary>
        /// Same row-matching flow as the 2_0 reader, but it sets values by reflection and has no
        /// separate enum branch.
        /// </summary>
        private static void CopyDataTableToUdo1_0<T>(DataTable table, IEnumerable<T> items) where T : IUDOChildBean
        {
            var dtColumns = GetColumns(table);
            var xmlData = table.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly);
            var serializedData = XDocument.Parse(xmlData);
            // The property array is reused both for converting cells and for finding the setter,
            // so the lookups match by name.
            var listOfProperties = GetListOfProperties(items.First() as ChildBeans);

            var Rows = serializedData.Descendants().Where(p => p.Name.LocalName == "Cells");
            var uds = items.First().UDFItems.getUDFNames();

            foreach (var row in Rows)
            {
                var Cells = row.Descendants().Where(p => p.Name.LocalName == "Cell");
                var Properties = new Dictionary<string, dynamic>();

                foreach (var el in Cells)
                {
                    var columnuid = el.Descendants().First(p => p.Name.LocalName == "ColumnUid").Value;
                    var value = el.Descendants().First(p => p.Name.LocalName == "Value").Value;

                    var itemToAdd = listOfProperties.FirstOrDefault(p => p.Name == columnuid);

                    if (itemToAdd != default(System.Reflection.PropertyInfo))
                    {
                        if (itemToAdd.PropertyType == typeof(DateTime))
                        {
                            if (value == "00000000")
                                Properties.Add(columnuid, DateTime.MinValue);
                            else
                            {
                                var currentValue = DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture);
                                Properties.Add(columnuid, currentValue);
                            }
                        }
                        else
                        {
                            var v = Convert.ChangeType(value, itemToAdd.PropertyType, CultureInfo.InvariantCulture);
                            Properties.Add(columnuid, v);
                        }
                    }
                    else if (uds.Contains(columnuid))
                    {
                        var v = Convert.ChangeType(value, items.First().UDFItems.Item(columnuid).GetValueType(), CultureInfo.InvariantCulture);
                        Properties.Add(columnuid, v);
                    }
                }

                int linenum = (int)Properties["U_LineNum"];

                var foundItem = items.FirstOrDefault(p => p.U_LineNum == linenum);
                if (foundItem != null)
                {
                    foreach (KeyValuePair<string, dynamic> property in Properties.Where(p => p.Key != "U_LineNum"))
                    {
                        var currentProperty = listOfProperties.FirstOrDefault(p => p.Name == property.Key);
                        if (currentProperty != default(System.Reflection.PropertyInfo))
                        {
                            // SetValue works because ChangeType has already produced a value of
                            // the property's exact type.
                            currentProperty.SetValue(foundItem, property.Value, null);
                        }
                        else if (uds.Contains(property.Key))
                        {
                            foundItem.UDFItems.Item(property.Key).Value = property.Value;
                        }                     
                    }
                }                
            }
        }
       #endregion
       #region FromListOfItems

        /// <summary>
        /// Builds one pair list per item, in three passes: schema properties that have a column,
        /// UDFs that have a column, and placeholders for the remaining columns.
        /// </summary>
        private static void CopyToDataTableUdo1_0<T>(DataTable table, IEnumerable<T> itemsToCopy) where T : IUDOChildBean
        {
            List<string> dtColumns = GetColumns(table);

            var dataColumns = new List<List<Tuple<string, string>>> { };

            var listOfProperties = GetListOfProperties((itemsToCopy.First() as ChildBeans));

            // Grid columns with no matching property get a placeholder cell in every row, except
            // UDF columns.
            var currentEnumsFields = dtColumns.Where(p => !listOfProperties.Any(l => l.Name == p));

            foreach (var item in itemsToCopy)
            {
                var properties = new List<Tuple<string, string>> { };
                // Only properties whose name matches a table column are written, in schema
                // property order.
                foreach (var property in listOfProperties.Where(p => dtColumns.Contains(p.Name)))
                {
                    string value = string.Empty;
                    var attributes = property.GetCustomAttributes(false);
                    // Properties without attributes are formatted by their CLR type. Otherwise
                    // only the first attribute is consulted to choose a converter.
                    if (attributes.Count() == 0)
                    {
                        if (property.PropertyType == typeof(double))
                        {
                            var valueToConvert = (double)property.GetValue(item, null);
                            // The "0.#########" format keeps up to nine decimals with no trailing
                            // zeros and a dot separator; for example 2.50 gives "2.5" and 1234.0
                            // gives "1234".
                            value = string.Format(CultureInfo.InvariantCulture,"{0:0.#########}",valueToConvert);
                        }
                        else if (property.PropertyType == typeof(DateTime))
                        {
                            DateTime currentValue = (DateTime)property.GetValue(item, null);
                            // Both sentinel dates become "00000000", which the reader turns back
                            // into MinValue.
                            if (currentValue == DateTime.MinValue || currentValue == DateTime.MaxValue)
                            {
                                value = "00000000";
                            }
                            else
                                value = currentValue.ToString("yyyyMMdd");
                        }
                        else
                            value = (string)Convert.ChangeType(property.GetValue(item, null), typeof(string), CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        object enumType = attributes[0];
                        var currentType = enumType.GetType();
                        if (currentType == typeof(EnumType))
                            value = ((EnumType)enumType).getString((int)property.GetValue(item, null));
                        else if (currentType == typeof(TimeSpanType))
                            value = ((TimeSpanType)enumType).Convert((TimeSpan)property.GetValue(item, null)).ToString();
                        else if (currentType == typeof(TimeType))
                            value = ((TimeType)enumType).ConvertToStringXML((DateTime)property.GetValue(item, null));
                        else
                            value = (string)Convert.ChangeType(property.GetValue(item, null), typeof(string), CultureInfo.InvariantCulture);
                    }


                    Tuple<string, string> tuple = new Tuple<string, string>(property.Name, value);
                    properties.Add(tuple);
                }

                // UDF names come from the first item, and each item's own values are then read by
                // those names.
                var udfs = (itemsToCopy.First() as ChildBeans).UDFItems.getUDFNames();

                foreach (var uds in udfs.Where(p => dtColumns.Contains(p)))
                {
                    string value = string.Empty;
                    // The value type is checked per item, so DateTime UDFs get the same yyyyMMdd
                    // and "00000000" treatment as properties.
                    Type currentType = item.UDFItems.Item(uds).GetValueType();
                    if (currentType == typeof(DateTime))
                    {
                        DateTime currentValue = (DateTime)item.UDFItems.Item(uds).Value;
                        if (currentValue == DateTime.MinValue || currentValue == DateTime.MaxValue)
                        {
                            value = "00000000";
                        }
                        else
                            value = currentValue.ToString("yyyyMMdd");
                    }
                    else
                        value = (string)Convert.ChangeType(item.UDFItems.Item(uds).Value, typeof(string), CultureInfo.InvariantCulture);

                    Tuple<string, string> tuple = new Tuple<string, string>(uds, value);
                    properties.Add(tuple);
                }

                // Text columns get an empty string and all other column types get "0". UDF names
                // are excluded because the pass above has already filled them.
                foreach (var enumField in currentEnumsFields.Where(p => !udfs.Contains(p)))
                {
                    Tuple<string, string> tuple = new Tuple<string, string>(
                        enumField,
                        table.Columns.Item(enumField).Type == BoFieldsType.ft_Text ? "" : "0"
                        );
                    properties.Add(tuple);
                }
                dataColumns.Add(properties);
            }


            // The built XML carries the table's own Uid so LoadSerializedXML accepts it as data
            // for this table.
            XDocument document = PrepareDocument(table.UniqueID, dataColumns);
            string xml = document.ToString();
            table.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, xml);
        }

        /// <summary>
        /// Value formatting is delegated entirely to ExchangeDIDataManager.GetFieldValueDataTable.
        /// Unlike the 1_0 path, there is no UDF pass and no placeholder for unmatched columns; only
        /// fields whose names match a column are written.
        /// </summary>
        private static void CopyToDataTableUdo2_0<T>(DataTable table, IEnumerable<T> itemsToCopy) where T : IUDOChildBean
        {

            List<string> dtColumns = GetColumns(table);

            var dataColumns = new List<List<Tuple<string, string>>> { };


            foreach (var item in itemsToCopy)
            {
                var childbean = item as ChildBeans;
                var properties = new List<Tuple<string, string>> { };

                foreach (var property in childbean.FieldDictionary.Values.Where(p => dtColumns.Contains(p.Name)))
                {
                    string value = ExchangeDIDataManager.GetFieldValueDataTable(property);
                    Tuple<string, string> tuple = new Tuple<string, string>(property.Name, value);
                    properties.Add(tuple);
                } 
                dataColumns.Add(properties);
            }

            XDocument document = PrepareDocument(table.UniqueID, dataColumns);
            string xml = document.ToString();
            table.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, xml);
        }
        /// <summary>
        /// Produces DataTable/Rows/Row/Cells/Cell XML, one Row per inner list in list order and one
        /// Cell per pair in pair order. An empty outer list gives a table with an empty Rows
        /// element.
        /// </summary>
        private static XDocument PrepareDocument(string TableUID, List<List<Tuple<string, string>>> data)
        {
            //<DataTable Uid='dataTable'><Rows><Row>
            //<Cells><Cell><ColumnUid>Code</ColumnUid><Value>Test</Value></Cell>
            XDocument document = new XDocument();
            XElement mainTable = new XElement("DataTable", new XAttribute("Uid", TableUID));
            XElement rows = new XElement("Rows");
            mainTable.Add(rows);
            document.Add(mainTable);
            foreach (var dataItemsPerRow in data)
            {
                XElement row = new XElement("Row");
                XElement cells = new XElement("Cells");
                row.Add(cells);
                foreach (var kvp in dataItemsPerRow)
                {
                    XElement cell = new XElement("Cell");
                    XElement columnUid = new XElement("ColumnUid");
                    XElement value = new XElement("Value");
                    // Assigning through Value stores the text as content, so characters such as &
                    // or < in a cell are escaped rather than parsed as markup.
                    cell.Add(columnUid, value);
                    columnUid.Value = kvp.Item1;
                    value.Value = kvp.Item2;
                    cells.Add(cell);
                }
                rows.Add(row);
            }

            return document;
        }
       #endregion
    }
}
