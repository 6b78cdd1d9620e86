/*
 * Copies a bean's header properties, user-defined fields and dynamic fields into an SAP Business
 * One UI form's data sources, then writes each child collection into its table's data source and,
 * where the form item is a matrix, into that matrix. Header values go to record 0 of the
 * DBDataSource named "@" plus TableName, while child rows go to consecutive records counted by a
 * running line index. A value's string form is chosen by its first custom attribute if it has one,
 * otherwise by its CLR type. Both parallel loops cap the degree of parallelism at 1, so no two
 * iterations ever run at once. After the rows are written, extra records and matrix rows beyond
 * the last one written are removed.
 */
using CylaLia.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.UI.Tools.Converters;
using CylaLia.ProcessForce.API.Core.InternalShema;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;



namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// When removeEmptyRows is true, child rows whose IsRowFilled returns false are skipped and
        /// leave no record; when false, every child row is written.
        /// </summary>
        protected void LoadToFromBodyNew(SAPbouiCOM.Form frm, bool removeEmptyRows)
        {
            SAPbouiCOM.Form frm2 = frm;
            DateTime now = DateTime.Now;
            // The header table's data source id is the table name with an "@" prefix, for example
            // "@ABC" for TableName "ABC"; Item is called with that id.
            SAPbouiCOM.DBDataSource dBDataSource = frm2.DataSources.DBDataSources.Item("@" + this.TableName);
            Parallel.For(0, this.udoinformation.usedProperties.Count, new ParallelOptions { MaxDegreeOfParallelism = 1 }, delegate (int i)
            {
                PropertyInfo pi = this.udoinformation.usedProperties[i];
                Type type = pi.PropertyType;
                string pname = pi.Name;
                // DefaultValueAttribute is filtered out so it never decides the format; of the
                // attributes that remain, only the first is ever consulted.
                object[] custom_properties = (pi.GetCustomAttributes(false).Where((object p) => p.GetType() != typeof(System.ComponentModel.DefaultValueAttribute))).ToArray();
                // With no converter attribute the CLR type picks the format; properties of any
                // type other than string, double, DateTime or int write nothing.
                if (custom_properties.Count() == 0)
                {
                    if (pi.PropertyType == typeof(string))
                    {
                        dBDataSource.SetValue(pname, 0, (string)pi.GetValue(this, null));
                    }
                    else if (pi.PropertyType == typeof(double))
                    {
                        double numberToConvert = (double)pi.GetValue(this, null);
                        // Doubles pass through DoubleConverter so the data source receives that
                        // converter's string form rather than the default ToString output.
                        string nrString = DoubleConverter.Converter.Convert(numberToConvert);
                        dBDataSource.SetValue(pname, 0, nrString);
                    }
                    else if (pi.PropertyType == typeof(DateTime))
                    {
                        DateTime d = (DateTime)pi.GetValue(this, null);
                        // A year of 1 covers default(DateTime); that value, MinValue and MaxValue
                        // are all written as an empty string so the field stays blank, and any
                        // other date becomes eight digits: year, month, day.
                        if (d.Year == 1 || d == DateTime.MinValue || d == DateTime.MaxValue)
                        {
                            dBDataSource.SetValue(pname, 0, "");
                        }
                        else
                        {
                            dBDataSource.SetValue(pname, 0, d.ToString("yyyyMMdd"));
                        }
                    }
                    else if (pi.PropertyType == typeof(int))
                    {
                        dBDataSource.SetValue(pname, 0, pi.GetValue(this, null).ToString());
                    }
                }
                else
                {
                    // The attribute's own type, not the property type, selects the converter;
                    // attributes of other types leave the field unwritten.
                    Type type2 = custom_properties[0].GetType();
                    Object value = pi.GetValue(this, null);
                    if (type2 == typeof(EnumType))
                    {
                        int enumValue = (int)pi.GetValue(this, null);
                        // The property is unboxed to int and passed to EnumType.getString, whose
                        // returned string is what the data source stores.
                        dBDataSource.SetValue(pname, 0, (custom_properties[0] as EnumType).getString((int)value));
                    }
                    else if (type2 == typeof(TimeSpanType))
                    {
                        // The TimeSpan is turned into a value by the attribute's Convert method,
                        // and that value's ToString result is written.
                        dBDataSource.SetValue(pname, 0, (custom_properties[0] as TimeSpanType).Convert((TimeSpan)value).ToString());
                    }
                    else if (type2 == typeof(TimeType))
                    {
                        TimeType tp = custom_properties[0] as TimeType;
                        dBDataSource.SetValue(pname, 0, tp.ConvertToInt((DateTime)value).ToString());
                    }
                }
            });
            // The list of UDF names comes from udoinformation, but each item and its value are
            // fetched from _IUDFItems, so both must know the same names.
            string[] UDFNames = this.udoinformation.udfItems.getUDFNames();
            for (int i = 0; i < UDFNames.Count(); i++)
            {
                IUDFItem udfI = _IUDFItems.Item(UDFNames[i]);
                if (udfI.GetValueType() == typeof(string))
                {
                    dBDataSource.SetValue(udfI.Name, 0, udfI.Value);
                }
                else if (udfI.GetValueType() == typeof(double))
                {
                    double numberToConvert = udfI.Value;
                    string nrString = DoubleConverter.Converter.Convert(numberToConvert);
                    dBDataSource.SetValue(udfI.Name, 0, nrString);
                }
                else if (udfI.GetValueType() == typeof(DateTime))
                {
                    // A null date is treated as MinValue, which the date branch below writes as an
                    // empty string.
                    DateTime d = (udfI.Value == null ? DateTime.MinValue : udfI.Value);
                    // The cast to UDFItem reads its time flag; when set, the value is stored as a
                    // TimeType integer instead of a date string.
                    if (((UDFItem)udfI).time)
                    {
                        dBDataSource.SetValue(udfI.Name, 0, TimeType.StaticConvertToInt(d).ToString());
                    }
                    else
                    {
                        if (d.Year == 1 || d == DateTime.MinValue || d == DateTime.MaxValue)
                        {
                            dBDataSource.SetValue(udfI.Name, 0, "");
                        }
                        else
                        {
                            dBDataSource.SetValue(udfI.Name, 0, d.ToString("yyyyMMdd"));
                        }
                    }
                }
                else if (udfI.GetValueType() == typeof(int))
                {
                    dBDataSource.SetValue(udfI.Name, 0, udfI.Value.ToString());
                }
            }
            // In List_DynamicFields each key names a property of this bean and each value names
            // the UserDataSource that receives its text.
            SAPbouiCOM.UserDataSources uds = frm2.DataSources.UserDataSources;
            using (Dictionary<string, string>.Enumerator enumerator = List_DynamicFields.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, string> item = enumerator.Current;
                    // First throws InvalidOperationException when no property in Allproperties has
                    // the key's name, which ends the whole load.
                    PropertyInfo propertyInfo = this.udoinformation.Allproperties.First((PropertyInfo p) => p.Name == item.Key);
                    propertyInfo.GetValue(this, null);
                    string text = string.Empty;
                    Type propertyType = propertyInfo.PropertyType;
                    // Dates here are formatted without the blank check used above, so
                    // default(DateTime) is written as "00010101".
                    if (propertyType == typeof(DateTime))
                    {
                        DateTime dateTime = (DateTime)propertyInfo.GetValue(this, null);
                        text = dateTime.ToString("yyyyMMdd");
                    }
                    else if (propertyType == typeof(double) || propertyType == typeof(double))
                    {
                        double arg = (double)propertyInfo.GetValue(this, null);
                        text = DoubleConverter.Converter.Convert(arg);
                    }
                    else
                    {
                        // All other types use ToString, with null mapped to an empty string.
                        object value = propertyInfo.GetValue(this, null);
                        if (value == null)
                        {
                            text = string.Empty;
                        }
                        else
                        {
                            text = value.ToString();
                        }
                    }
                    uds.Item(item.Value).ValueEx = text;
                }
            }
            SAPbouiCOM.Items formItems = frm2.Items;
            // ChildDictionary pairs each child table name (Key) with a form item id (Value); each
            // pair is loaded completely before the next.
            Parallel.ForEach(ChildDictionary, new ParallelOptions { MaxDegreeOfParallelism = 1 }, delegate (KeyValuePair<string, string> item)
            {
                SAPbouiCOM.DBDataSource childDataSource = frm2.DataSources.DBDataSources.Item("@" + item.Key);
                UDOChildInfo UDOChild = this.udoinformation.Childs[item.Key];
                // Offset is reset to record 0 before writing so positioning left from an earlier
                // pass does not carry over.
                childDataSource.Offset = 0;
                SAPbouiCOM.Matrix m = null;
                bool isMatrix = true;
                // Item throws when the form has no item with that id; the catch then marks the
                // child as having no matrix, and its rows still go to the data source.
                try
                {
                    if (formItems.Item(item.Value).Type == SAPbouiCOM.BoFormItemTypes.it_MATRIX)
                    {
                        m = (formItems.Item(item.Value).Specific) as SAPbouiCOM.Matrix;
                    }
                }
                catch
                {
                    isMatrix = false;
                }
                // An item of another type leaves m null, so it is handled the same way as a
                // missing item.
                isMatrix = isMatrix && m != null;
                // Childs is keyed by the form item id, while udoinformation.Childs above is keyed
                // by the table name.
                ChildBeans childBeans = Childs[item.Value];
                // With dynamic fields the matrix is filled one line at a time via SetLineData;
                // without them it is reloaded wholesale with LoadFromDataSource.
                bool FillDynamicFields = childBeans.List_DynamicFields.Count > 0;
                // GridLine counts records actually written and can lag rowIter; with
                // removeEmptyRows and rows 0 filled, 1 empty, 2 filled, those rows land on records
                // 0 and 1.
                int GridLine = 0;
                Dictionary<string, SAPbouiCOM.UserDataSource> DynamicFieldsDictionary = new Dictionary<string, SAPbouiCOM.UserDataSource>();
                for (int rowIter = 0; rowIter < childBeans.Count; rowIter++)
                {
                    // SetCurrentLine moves CurrentChild to the row being read, so it must come
                    // before the cast that follows.
                    childBeans.SetCurrentLine(rowIter);
                    ChildBeans childBeans2 = childBeans.CurrentChild as ChildBeans;
                    bool isRowFilled = childBeans2.IsRowFilled();
                    if (isRowFilled || !removeEmptyRows)
                    {
                        // This keeps one spare record past the line being written: with Size 1 and
                        // GridLine 0, 0 <= 0 inserts at 1, making Size 2; with Size 0 the insert
                        // goes at index 0. The spare is removed by the trim after the loop.
                        if (childDataSource.Size - 1 <= GridLine)
                        {
                            childDataSource.InsertRecord((childDataSource.Size == 0) ? 0 : childDataSource.Size);
                        }
                        for (int i = 0; i < UDOChild.UsedProperties.Count; i++)
                        {
                            PropertyInfo propertyInfo = UDOChild.UsedProperties[i];
                            Type type = propertyInfo.PropertyType;
                            string text = propertyInfo.Name;
                            // Only properties whose names start with "U_" are copied for child
                            // rows; the rest are ignored here.
                            if (text.StartsWith("U_"))
                            {
                                object[] array = (from p in propertyInfo.GetCustomAttributes(false)
                                                  where p.GetType() != typeof(System.ComponentModel.DefaultValueAttribute)
                                                  select p).ToArray<object>();
                                if (array.Count() == 0)
                                {
                                    if (propertyInfo.PropertyType == typeof(string))
                                    {
                                        string text2 = (string)propertyInfo.GetValue(childBeans2, null);
                                        childDataSource.SetValue(text, GridLine, string.IsNullOrEmpty(text2) ? string.Empty : text2);
                                    }
                                    else if (propertyInfo.PropertyType == typeof(double))
                                    {
                                        double arg = (double)propertyInfo.GetValue(childBeans2, null);
                                        string value = DoubleConverter.Converter.Convert(arg);
                                        childDataSource.SetValue(text, GridLine, value);
                                    }
                                    else if (propertyInfo.PropertyType == typeof(DateTime))
                                    {
                                        DateTime dateTime = (DateTime)propertyInfo.GetValue(childBeans2, null);
                                        if (dateTime.Year == 1 || dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue)
                                        {
                                            childDataSource.SetValue(text, GridLine, "");
                                        }
                                        else
                                        {
                                            childDataSource.SetValue(text, GridLine, dateTime.ToString("yyyyMMdd"));
                                        }
                                    }
                                    else if (propertyInfo.PropertyType == typeof(int))
                                    {
                                        childDataSource.SetValue(text, GridLine, propertyInfo.GetValue(childBeans2, null).ToString());
                                    }
                                }
                                else
                                {
                                    Type type2 = array[0].GetType();
                                    Object value = propertyInfo.GetValue(childBeans2, null);
                                    if (type2 == typeof(EnumType))
                                    {
                                        int enumValue = (int)propertyInfo.GetValue(childBeans2, null);
                                        childDataSource.SetValue(text, GridLine, (array[0] as EnumType).getString((int)value));
                                    }
                                    else if (type2 == typeof(TimeSpanType))
                                    {
                                        childDataSource.SetValue(text, GridLine, (array[0] as TimeSpanType).Convert((TimeSpan)value).ToString());
                                    }
                                    else if (type2 == typeof(TimeType))
                                    {
                                        TimeType timeType = array[0] as TimeType;
                                        // The same TimeType converter is called with an extra true
                                        // argument for rows that are not filled, which reach this
                                        // point only when removeEmptyRows is false.
                                        if (isRowFilled)
                                        {
                                            childDataSource.SetValue(text, GridLine, timeType.ConvertToInt((DateTime)value).ToString());
                                        }
                                        else
                                        {
                                            childDataSource.SetValue(text, GridLine, timeType.ConvertToInt((DateTime)value, true).ToString());
                                        }
                                    }
                                }
                            }
                        }
                        // Each child row carries its own UDF items, written into the same record
                        // index as its properties.
                        string[] uDFNames = childBeans2.UDFItems.getUDFNames();
                        for (int j = 0; j < uDFNames.Count<string>(); j++)
                        {
                            IUDFItem iudfitem = childBeans2.UDFItems.Item(uDFNames[j]);
                            if (iudfitem.GetValueType() == typeof(string))
                            {
                                childDataSource.SetValue(iudfitem.Name, GridLine, iudfitem.Value);
                            }
                            else if (iudfitem.GetValueType() == typeof(double))
                            {
                                double numberToConvert2 = iudfitem.Value;
                                string value = DoubleConverter.Converter.Convert(numberToConvert2);
                                childDataSource.SetValue(iudfitem.Name, GridLine, value);
                            }
                            else if (iudfitem.GetValueType() == typeof(DateTime))
                            {
                                DateTime d = (iudfitem.Value == null ? DateTime.MinValue : iudfitem.Value);
                                if (((UDFItem)iudfitem).time)
                                {
                                    childDataSource.SetValue(iudfitem.Name, GridLine, TimeType.StaticConvertToInt(d).ToString());
                                }
                                else if (d.Year == 1 || d == DateTime.MinValue || d == DateTime.MaxValue)
                                {
                                    childDataSource.SetValue(iudfitem.Name, GridLine, "");
                                }
                                else
                                {
                                    childDataSource.SetValue(iudfitem.Name, GridLine, d.ToString("yyyyMMdd"));
                                }
                            }
                            else if (iudfitem.GetValueType() == typeof(int))
                            {
                                childDataSource.SetValue(iudfitem.Name, GridLine, iudfitem.Value.ToString());
                            }
                        }
                        // Event raising on the child row is switched on only after its values have
                        // been written into the data source.
                        childBeans2.RaiseEvents = true;
                        if (isMatrix && FillDynamicFields)
                        {
                            try
                            {
                                // The data source offset is moved to the current record so the
                                // matrix line takes its values from it; the finally block puts it
                                // back to 0 even if a matrix call throws.
                                childDataSource.Offset = GridLine;
                                // A matrix row is added only when the matrix has exactly GridLine
                                // rows, that is, when the line about to be set does not exist yet.
                                if (m.RowCount == GridLine)
                                {
                                    m.AddRow(1, GridLine);
                                }
                                using (Dictionary<string, string>.Enumerator enumerator2 = childBeans.List_DynamicFields.GetEnumerator())
                                {
                                    while (enumerator2.MoveNext())
                                    {
                                        KeyValuePair<string, string> child_field = enumerator2.Current;
                                        // Unlike the header's First, FirstOrDefault lets dynamic
                                        // fields without a matching child property be skipped
                                        // without throwing.
                                        PropertyInfo propertyInfo2 = UDOChild.Properties.FirstOrDefault((PropertyInfo p) => p.Name == child_field.Key);
                                        if (!(propertyInfo2 == null))
                                        {
                                            SAPbouiCOM.UserDataSource uds2;
                                            // UserDataSource objects are cached by id across all
                                            // rows of this child, so each id is looked up on the
                                            // form once.
                                            if (DynamicFieldsDictionary.ContainsKey(child_field.Value))
                                            {
                                                uds2 = DynamicFieldsDictionary[child_field.Value];
                                            }
                                            else
                                            {
                                                uds2 = uds.Item(child_field.Value);
                                                DynamicFieldsDictionary.Add(child_field.Value, uds2);
                                            }
                                            string text3 = string.Empty;
                                            Type propertyType2 = propertyInfo2.PropertyType;
                                            if (propertyType2 == typeof(DateTime))
                                            {
                                                DateTime dateTime2 = (DateTime)propertyInfo2.GetValue(childBeans2, null);
                                                // As in the header, dates here are formatted with no
                                                // blank check.
                                                text3 = dateTime2.ToString("yyyyMMdd");
                                            }
                                            else if (propertyType2 == typeof(double) || propertyType2 == typeof(double))
                                            {
                                                double arg2 = (double)propertyInfo2.GetValue(childBeans2, null);
                                                text3 = DoubleConverter.Converter.Convert(arg2);
                                            }
                                            else
                                            {
                                                object value2 = propertyInfo2.GetValue(childBeans2, null);
                                                if (value2 == null)
                                                {
                                                    text3 = string.Empty;
                                                }
                                                else
                                                {
                                                    text3 = value2.ToString();
                                                }
                                            }
                                            uds2.ValueEx = text3;
                                        }
                                    }
                                }
                                // Matrix lines are 1-based while data source records are 0-based,
                                // hence GridLine + 1.
                                m.SetLineData(GridLine + 1);
                            }
                            finally
                            {
                                childDataSource.Offset = 0;
                            }
                        }
                        else if (isMatrix && !FillDynamicFields)
                        {
                            // Without dynamic fields the whole matrix is reloaded after each
                            // written row, and once more after the trim below.
                            m.LoadFromDataSource();
                        }
                        GridLine++;
                    }
                }
                if (isMatrix && FillDynamicFields)
                {
                    // Trailing matrix rows left from earlier content are deleted from the last row
                    // backwards until the row count equals the number of rows written.
                    while (m.RowCount > GridLine)
                    {
                        m.DeleteRow(m.RowCount);
                    }
                }
                // Removing at index GridLine repeatedly drops the spare record and any stale ones;
                // with GridLine 2 and Size 5, index 2 is removed three times, leaving Size 2.
                while (childDataSource.Size > GridLine)
                {
                    childDataSource.RemoveRecord(GridLine);
                }
                if (isMatrix && !FillDynamicFields)
                {
                    m.LoadFromDataSource();
                }
                // ClearMasterLineNum runs on the child collection's MasterBean once per child
                // table, after its rows and matrix are settled.
                childBeans.MasterBean.ClearMasterLineNum();
            });
        }
    }
}
