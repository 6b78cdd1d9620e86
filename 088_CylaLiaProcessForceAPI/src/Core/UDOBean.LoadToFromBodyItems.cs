/*
 * Copies the values of this bean and its child beans into the data sources of an SAP Business One
 * UI form, so the form shows the bean's current state. When ItemsToLoad contains "header", header
 * properties and UDF items go into row 0 of the "@"+TableName data source, and dynamic fields go
 * into user data sources. Then each child table whose form item id is listed is rewritten row by
 * row into its own data source. Its matrix, if there is one, is refreshed either line by line or
 * by a full reload. Rows left over from an earlier load are then trimmed. Dates become eight-digit
 * year-month-day strings, doubles go through DoubleConverter, and attributed properties go through
 * their attribute's converter.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using SAPbouiCOM;
using CylaLia.Core.DI.Database;
using System.Xml.Serialization;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.UI.Tools.Converters;
using CylaLia.ProcessForce.API.Core.InternalShema;
using PostSharp.Patterns.Diagnostics;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean
    {
        /// <summary>
        /// ItemsToLoad selects what is written: "header" selects the header, and any other entry is
        /// matched against ChildDictionary values, which are form item ids. With removeEmptyRows
        /// set, child beans whose IsRowFilled is false are not written and do not take up a data
        /// source row.
        /// </summary>
        protected void LoadToFromBodyNew(Form frm, string[] ItemsToLoad, bool removeEmptyRows)
        {

            // System fields that are copied to the header besides the U_-prefixed user fields.
            string[] headerValues = "Code,DocNum,Series".Split(',');
            if (ItemsToLoad.Contains("header"))
            {
                SAPbouiCOM.DBDataSource headerDataSource = frm.DataSources.DBDataSources.Item("@" + this.TableName);
                for (int i = 0; i < udoinformation.usedProperties.Count; i++)
                {
                    PropertyInfo p = udoinformation.usedProperties[i];
                    Type pt = p.PropertyType;
                    string pn = p.Name;
                    // Properties in usedProperties that are neither U_-prefixed nor one of the
                    // three system names are not written to the form.
                    if (pn.StartsWith("U_") || (headerValues.Contains(pn)))
                    {
                        // DefaultValueAttribute is filtered out so that a property carrying only a
                        // default still takes the plain-type path. Any other attribute sends it to
                        // the converter path, where only the first remaining attribute is looked
                        // at.
                        object[] customObjects = p.GetCustomAttributes(false).Where(x => (x.GetType() != typeof(System.ComponentModel.DefaultValueAttribute))).ToArray(); //getcustom atributes
                        // A property with no converter attribute whose type is not string, double,
                        // DateTime or int matches no branch and is left unwritten.
                        if (customObjects.Count() == 0)
                        {
                            if (p.PropertyType == typeof(String))
                            {
                                String current = (String)p.GetValue(this, null);
                                // A null string is written as an empty field rather than passed
                                // through as null.
                                if (current == null) current = string.Empty;
                                headerDataSource.SetValue(pn, 0, current);
                            }
                            else if (p.PropertyType == typeof(double))
                            {
                                double current = (double)p.GetValue(this, null);
                                string converted = DoubleConverter.Converter.Convert(current);
                                headerDataSource.SetValue(pn, 0, converted);
                            }
                            else if (p.PropertyType == typeof(DateTime))
                            {
                                DateTime current = (DateTime)p.GetValue(this, null);
                                // Year 1 is the year of default(DateTime), so an unset date is
                                // written as an empty field instead of a year-0001 string.
                                if (current.Year == 1)
                                {
                                    headerDataSource.SetValue(pn, 0, "");
                                }//puste
                                else
                                    headerDataSource.SetValue(pn, 0, current.ToString("yyyyMMdd"));
                            }
                            else if (p.PropertyType == typeof(int))
                            {
                                headerDataSource.SetValue(pn, 0, p.GetValue(this, null).ToString());
                            }
                        }
                        else
                        {
                            // The attribute type picks the conversion; an attribute type other
                            // than the three handled here leaves the field unwritten.
                            Type type = customObjects[0].GetType();
                            object value = p.GetValue(this, null);
                            if (type == typeof(EnumType))
                            {
                                int intvalue = (int)p.GetValue(this, null);
                                // EnumType.getString maps the enum's integer value to the string
                                // stored in the field.
                                headerDataSource.SetValue(pn, 0, (customObjects[0] as EnumType).getString((int)value));

                            }
                            else if (type == typeof(TimeSpanType))
                            {
                                headerDataSource.SetValue(pn, 0, (customObjects[0] as TimeSpanType).Convert((TimeSpan)value).ToString());
                            }
                            else if (type == typeof(TimeType))
                            {
                                var timetype = (customObjects[0] as TimeType);
                                // TimeType turns the DateTime into its integer time form, which is
                                // written as text.
                                headerDataSource.SetValue(pn, 0, timetype.ConvertToInt((DateTime)value).ToString());
                            }
                        }
                    }
                }

                // The field names come from udoinformation.udfItems, while the values are read
                // from this bean's UDFItems collection, so each listed name has to be present in
                // both.
                string[] fnames = udoinformation.udfItems.getUDFNames();
                for (int i = 0; i < fnames.Count(); i++)
                {
                    var item = UDFItems.Item(fnames[i]);
                    if (item.GetValueType() == typeof(string))
                        headerDataSource.SetValue(item.Name, 0, item.Value);
                    else if (item.GetValueType() == typeof(double))
                    {
                        double converted = item.Value;
                        string st = DoubleConverter.Converter.Convert(converted);
                        headerDataSource.SetValue(item.Name, 0, st);
                    }
                    else if (item.GetValueType() == typeof(DateTime))
                    {
                        DateTime v = item.Value;
                        // Time-flagged UDFs are checked first and always written as integers, so
                        // the empty-date rule below never applies to them.
                        if ((item as UDFItem).time)
                            headerDataSource.SetValue(item.Name, 0, TimeType.StaticConvertToInt(v).ToString());
                        else if (v.Year == 1 || v == DateTime.MinValue || v == DateTime.MaxValue)
                            headerDataSource.SetValue(item.Name, 0, "");
                        else
                            headerDataSource.SetValue(item.Name, 0, v.ToString("yyyyMMdd"));
                    }
                    else if (item.GetValueType() == typeof(int))
                        headerDataSource.SetValue(item.Name, 0, item.Value.ToString());
                }

                // Dynamic fields are not bound to the DB data source. Each entry maps a bean
                // property name (Key) to a user data source id (Value).
                var usedUds = frm.DataSources.UserDataSources;

                foreach (var uds in List_DynamicFields)
                {
                    // First throws if a key names no property, so every dynamic-field key must
                    // match a property in Allproperties.
                    var prop = udoinformation.Allproperties.First(p => p.Name == uds.Key);

                    var value = prop.GetValue(this, null);

                    string convertedvalue = string.Empty;
                    if (prop.PropertyType == typeof(DateTime))
                    {
                        DateTime dt = (DateTime)prop.GetValue(this, null);
                        // Unlike the other date paths, this one has no empty-date check, so a
                        // default date is written as "00010101".
                        convertedvalue = dt.ToString("yyyyMMdd");
                    }
                    else if (prop.PropertyType == typeof(double) || prop.PropertyType == typeof(double))
                    {
                        double d = (double)prop.GetValue(this, null);
                        convertedvalue = DoubleConverter.Converter.Convert(d);
                    }
                    else
                    {
                        var v = prop.GetValue(this, null);
                        if (v == null)
                            convertedvalue = string.Empty;
                        else
                            convertedvalue = v.ToString();
                    }
                    usedUds.Item(uds.Value).ValueEx = convertedvalue;
                }
            }

            // ChildDictionary keys are child table names, used for "@"+Key and
            // udoinformation.Childs. Values are form item ids, also used as keys into Childs. This
            // loop runs whether or not the header was loaded.
            foreach (var item in ChildDictionary)
                {
                    if (ItemsToLoad.Contains(item.Value))
                    {
                        SAPbouiCOM.DBDataSource dbChildDataSource = frm.DataSources.DBDataSources.Item("@" + item.Key);
                        UDOChildInfo childinfo = udoinformation.Childs[item.Key];
                        dbChildDataSource.Offset = 0;
                        SAPbouiCOM.Matrix m = null;

                        bool hasMatrix = true;
                        // Items.Item throws when no form item has that id. That case, like a
                        // non-matrix item, still fills the data source but skips every matrix step
                        // below.
                        try
                        {
                            if (frm.Items.Item(item.Value).Type == BoFormItemTypes.it_MATRIX)
                            {
                                m = (frm.Items.Item(item.Value).Specific as SAPbouiCOM.Matrix);

                            }
                            else
                                hasMatrix = false;
                        }
                        catch
                        {
                            hasMatrix = false;
                        }
                        ChildBeans cbeans = Childs[item.Value];

                        // When a child has dynamic fields, the matrix is filled line by line
                        // through SetLineData, because those values live in user data sources
                        // rather than in the DB data source.
                        bool hasDynamicFields = cbeans.List_DynamicFields.Count > 0;

                        // count is the data source row for the next written bean, and equals the
                        // number of rows written so far. It falls behind i when empty rows are
                        // skipped: with beans 0, 1 and 2, bean 1 empty and removeEmptyRows set,
                        // bean 2 lands at row 1.
                        int count = 0;
                        for (int i = 0; i < cbeans.Count; i++)
                        {
                            // SetCurrentLine makes the i-th child the CurrentChild that is read
                            // below.
                            cbeans.SetCurrentLine(i);
                            ChildBeans cbean = cbeans.CurrentChild as ChildBeans;

                            var isRowFilled = cbean.IsRowFilled();
                            if ((!isRowFilled) && (removeEmptyRows))
                                continue;

                            // A record is inserted whenever fewer than two records remain at or
                            // after count, so one spare record always trails the written rows. For
                            // example, with Size 1 and count 0, 0 <= 0 inserts a record and Size
                            // becomes 2. The spare is removed by the trim loop after all beans are
                            // written.
                            if (dbChildDataSource.Size - 1 <= count)
                                dbChildDataSource.InsertRecord(dbChildDataSource.Size == 0 ? 0 : dbChildDataSource.Size - 1);

                            for (int j = 0; j < childinfo.UsedProperties.Count; j++)
                            {
                                PropertyInfo p = childinfo.UsedProperties[j];
                                Type pt = p.PropertyType;
                                string pn = p.Name;

                                // Child rows copy only writable U_-prefixed properties; the
                                // header's system fields are not copied here.
                                if (pn.StartsWith("U_") && p.CanWrite)
                                {

                                    object[] customObjects = p.GetCustomAttributes(false).Where(x => (x.GetType() != typeof(System.ComponentModel.DefaultValueAttribute))).ToArray(); //getcustom atributes
                                    if (customObjects.Count() == 0)
                                    {
                                        if (p.PropertyType == typeof(String))
                                        {
                                            String current = (String)p.GetValue(cbean, null);
                                            dbChildDataSource.SetValue(pn, count, String.IsNullOrEmpty(current) ? string.Empty : current);
                                        }
                                        else if (p.PropertyType == typeof(double))
                                        {
                                            double current = (double)p.GetValue(cbean, null);
                                            string converted = DoubleConverter.Converter.Convert(current);
                                            dbChildDataSource.SetValue(pn, count, converted);

                                        }
                                        else if (p.PropertyType == typeof(DateTime))
                                        {
                                            DateTime current = (DateTime)p.GetValue(cbean, null);
                                            // Besides year 1, MaxValue is also written as an empty
                                            // field for child dates.
                                            if (current.Year == 1 || current == DateTime.MinValue || current == DateTime.MaxValue)
                                            {
                                                dbChildDataSource.SetValue(pn, count, "");
                                            }//puste
                                            else
                                                dbChildDataSource.SetValue(pn, count, current.ToString("yyyyMMdd"));
                                        }
                                        else if (p.PropertyType == typeof(int))
                                        {

                                            dbChildDataSource.SetValue(pn, count, p.GetValue(cbean, null).ToString());
                                        }

                                    }
                                    else
                                    {
                                        Type type = customObjects[0].GetType();
                                        object value = p.GetValue(cbean, null);

                                        if (type == typeof(EnumType))
                                        {
                                            int intvalue = (int)p.GetValue(cbean, null);
                                            dbChildDataSource.SetValue(pn, count, (customObjects[0] as EnumType).getString((int)value));
                                        }
                                        else if (type == typeof(TimeSpanType))
                                        {
                                            dbChildDataSource.SetValue(pn, count, (customObjects[0] as TimeSpanType).Convert((TimeSpan)value).ToString());
                                        }
                                        else if (type == typeof(TimeType))
                                        {
                                            var timetype = (customObjects[0] as TimeType);
                                            // The unfilled branch can only be reached when
                                            // removeEmptyRows is false, because otherwise such
                                            // rows were skipped above. It passes true as
                                            // ConvertToInt's second argument.
                                            if (isRowFilled)
                                                dbChildDataSource.SetValue(pn, count, timetype.ConvertToInt((DateTime)value).ToString());
                                            else
                                                dbChildDataSource.SetValue(pn, count, timetype.ConvertToInt((DateTime)value, true).ToString());
                                        }
                                    }

                                }

                            }
                            // Child UDFs follow the same type rules as the header UDFs but are
                            // written at row count.
                            var fnames = cbean.UDFItems.getUDFNames();

                            for (int j = 0; j < fnames.Count(); j++)
                            {
                                var item1 = cbean.UDFItems.Item(fnames[j]);
                                if (item1.GetValueType() == typeof(string))
                                    dbChildDataSource.SetValue(item1.Name, count, item1.Value);
                                else if (item1.GetValueType() == typeof(double))
                                {
                                    double converted = item1.Value;
                                    string st = DoubleConverter.Converter.Convert(converted);
                                    dbChildDataSource.SetValue(item1.Name, count, st);
                                }
                                else if (item1.GetValueType() == typeof(DateTime))
                                {
                                    DateTime v = item1.Value;
                                    if ((item1 as UDFItem).time)
                                        dbChildDataSource.SetValue(item1.Name, count, TimeType.StaticConvertToInt(v).ToString());
                                    else
                                   if (v.Year == 1 || v == DateTime.MinValue || v == DateTime.MaxValue)
                                        dbChildDataSource.SetValue(item1.Name, count, "");
                                    else
                                        dbChildDataSource.SetValue(item1.Name, count, v.ToString("yyyyMMdd"));

                                }
                                else if (item1.GetValueType() == typeof(int))
                                    dbChildDataSource.SetValue(item1.Name, count, item1.Value.ToString());
                            }
                            // RaiseEvents is switched on for each bean once its row has been
                            // written to the form.
                            cbean.RaiseEvents = true;

                            if (hasMatrix && hasDynamicFields)
                            {
                                try
                                {
                                    // SetLineData reads the data source at its current Offset, so
                                    // the offset is moved to this row. The finally block puts it
                                    // back to 0 even if a COM call throws.
                                    dbChildDataSource.Offset = count;
                                    // When the matrix has exactly count rows, this row does not
                                    // exist yet, so one row is added before it is set.
                                    if (m.RowCount == count)
                                        m.AddRow(1, count);

                                    foreach (var dyn in cbeans.List_DynamicFields)
                                    {
                                        // Unlike the header, a dynamic field with no matching
                                        // child property is skipped instead of throwing.
                                        var prop = childinfo.Properties.FirstOrDefault(p => p.Name == dyn.Key);
                                        if (prop == null)
                                            continue;//czyli nie czatmy takiego propa
                                        UserDataSource uds = frm.DataSources.UserDataSources.Item(dyn.Value);

                                        string convertedvalue = string.Empty;
                                        Type propType = prop.PropertyType;
                                        if (propType == typeof(DateTime))
                                        {
                                            DateTime dt = (DateTime)prop.GetValue(cbean, null);
                                            // DateTime.MinValue has year 1, so this check blanks
                                            // unset dates as the other date paths do.
                                            if (dt == DateTime.MinValue || dt == DateTime.MaxValue)
                                                convertedvalue = "";
                                            else
                                                convertedvalue = dt.ToString("yyyyMMdd");

                                        }
                                        else if (propType == typeof(double) || propType == typeof(double))
                                        {
                                            double d = (double)prop.GetValue(cbean, null);
                                            convertedvalue = DoubleConverter.Converter.Convert(d);
                                        }
                                        else
                                        {
                                            var v = prop.GetValue(cbean, null);
                                            if (v == null)
                                                convertedvalue = string.Empty;
                                            else
                                                convertedvalue = v.ToString();
                                        }

                                        uds.ValueEx = convertedvalue;

                                    }

                                    // Matrix rows are 1-based while count is 0-based, so data
                                    // source row count is shown on matrix line count+1.
                                    m.SetLineData(count + 1);
                                }
                                finally
                                {
                                    dbChildDataSource.Offset = 0;
                                }

                            }
                            else if (hasMatrix && !hasDynamicFields)
                            {
                                // Without dynamic fields, the whole matrix is reloaded from the
                                // data source after each written row.
                                m.LoadFromDataSource();
                            }
                            count++;
                        }
                        // Matrix lines past the written rows, left from an earlier, longer load,
                        // are deleted from the bottom, one at a time.
                        if (hasMatrix && hasDynamicFields)
                            while (m.RowCount > count)
                            {
                                m.DeleteRow(m.RowCount);
                            }

                        // Removes every record from index count onward, including the spare kept
                        // by the insert step. For example, 3 rows written with Size 4 removes
                        // index 3. With no rows written, every record is removed.
                        while (dbChildDataSource.Size > count)
                        {
                            dbChildDataSource.RemoveRecord(count);
                        }
                        // A final reload makes the matrix match the trimmed data source, covering
                        // the case where no bean was written and the per-row reload never ran.
                        if (hasMatrix && !hasDynamicFields)
                            m.LoadFromDataSource();
                        // ClearMasterLineNum is called on the master bean once per loaded child
                        // table, after its rows are written.
                        cbeans.MasterBean.ClearMasterLineNum();
                    }

                }
        }
    }
}
