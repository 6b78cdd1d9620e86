/*
 * Copies one child table's rows from the owning UDO bean into an SAP Business One form's DB data
 * source and, when a matrix shows them, into that matrix. Each child bean's writable U_ properties
 * and its UDF items are turned into the string forms the data source takes. Rows go in by a packed
 * index, so rows skipped as empty leave no gaps. With dynamic fields, each matrix line is set
 * through user data sources and SetLineData; otherwise the matrix reloads from the data source.
 * Surplus lines and records past the last written row are then removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core.InternalShema;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        private sealed partial class ChildLoadContext
        {
            /// <summary>
            /// The pair's Key names the child table, used both for the "@"-prefixed DB data source
            /// and the UDO child metadata. Its Value is the form item id, also used as the key into
            /// the owner's child collections.
            /// </summary>
            internal void LoadChildRows(KeyValuePair<string, string> item)
            {
                // Only items listed in ItemsToLoad are touched; for any other item the form and
                // beans stay unchanged.
                if (ItemsToLoad.Contains(item.Value))
                {
                    DBDataSource _d = this.Form.DataSources.DBDataSources.Item("@" + item.Key);
                    UDOChildInfo info = this.Owner.udoinformation.Childs[item.Key];
                    // Offset is reset so writes by explicit row index are not affected by a cursor
                    // left elsewhere.
                    _d.Offset = 0;
                    SAPbouiCOM.Matrix x = null;
                    bool isMatrix = true;
                    // A failing item lookup is taken to mean there is no such control, so only the
                    // data source is filled and all matrix steps are skipped.
                    try
                    {
                        if (this.Form.Items.Item(item.Value).Type == BoFormItemTypes.it_MATRIX)
                        {
                            x = this.Form.Items.Item(item.Value).Specific as SAPbouiCOM.Matrix;
                        }
                    }
                    catch
                    {
                        isMatrix = false;
                    }
                    // The same item id selects the bean collection whose lines are copied.
                    ChildBeans beansCollection = this.Owner.Childs[item.Value];
                    int index = 0;
                    // Dynamic fields are extra values kept in user data sources rather than the DB
                    // data source, so their presence switches the matrix to line-by-line filling.
                    bool containsets = beansCollection.List_DynamicFields.Count > 0;
                    for (int b = 0; b < beansCollection.Count; b++)
                    {
                        // Moving the collection's current line makes CurrentChild return bean b.
                        beansCollection.SetCurrentLine(b);
                        ChildBeans currentChild = beansCollection.CurrentChild as ChildBeans;
                        bool isRowFilled = currentChild.IsRowFilled();
                        // When removeEmptyRows is set, unfilled beans are skipped and index does
                        // not advance, so later rows close the gap.
                        var skip = !isRowFilled && removeEmptyRows;
                        if (skip)
                        {
                            continue;
                        }

                        // Grows the data source until it has a record beyond index. Trace: Size 0
                        // and index 0 gives an insert at 0 and Size 1; Size 1 and index 1 gives an
                        // insert at 0 and Size 2. Any extra records are trimmed after the loop.
                        if (_d.Size - 1 <= index)
                        {
                            _d.InsertRecord(_d.Size == 0 ? 0 : _d.Size - 1);
                        }
                        for (int i = 0; i < info.UsedProperties.Count; i++)
                        {
                            PropertyInfo p = info.UsedProperties[i];
                            Type propType = p.PropertyType;
                            string propName = p.Name;

                            // Only writable properties whose names start with U_ map to columns of
                            // the child table.
                            if (propName.StartsWith("U_") && p.CanWrite)
                            {
                                // DefaultValueAttribute is ignored, so a property with only that
                                // attribute still takes the plain type conversion path below.
                                object[] attr = p.GetCustomAttributes(false).Where(pp => pp.GetType() != typeof(System.ComponentModel.DefaultValueAttribute)).ToArray();
                                // Without a type attribute, the CLR type decides the format.
                                // Properties of any type other than string, double, DateTime or
                                // int are not written.
                                if (attr.Count() == 0)
                                {
                                    if (p.PropertyType == typeof(string))
                                    {
                                        string strval = (string)p.GetValue(currentChild, null);
                                        // A null string is written as an empty string.
                                        _d.SetValue(propName, index, String.IsNullOrEmpty(strval) ? String.Empty : strval);
                                    }
                                    else if (p.PropertyType == typeof(double))
                                    {
                                        double dblval = (double)p.GetValue(currentChild, null);
                                        // Doubles go through the shared converter so the text
                                        // matches the format the SAP UI expects.
                                        var dblwithSap = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(dblval);
                                        _d.SetValue(propName, index, dblwithSap);
                                    }
                                    else if (p.PropertyType == typeof(DateTime))
                                    {
                                        DateTime dattim = (DateTime)p.GetValue(currentChild, null);
                                        // Year 1 (which includes MinValue) and MaxValue are
                                        // treated as no date and written as an empty string. Any
                                        // other date is written as yyyyMMdd, for example
                                        // 2024-03-05 becomes 20240305.
                                        if (dattim.Year > 1 && dattim != DateTime.MinValue && dattim != DateTime.MaxValue)
                                        {
                                            _d.SetValue(propName, index, dattim.ToString("yyyyMMdd"));
                                        }
                                        else
                                        {
                                            _d.SetValue(propName, index, "");
                                        }
                                    }
                                    else if (p.PropertyType == typeof(int))
                                    {
                                        _d.SetValue(propName, index, ((int)p.GetValue(currentChild, null)).ToString());
                                    }
                                }
                                else
                                {
                                    // Only the first remaining attribute chooses the conversion:
                                    // an enum mapped to its string, a TimeSpan, or a time stored
                                    // as an integer.
                                    Type dataType = attr[0].GetType();
                                    object valueObj = p.GetValue(currentChild, null);

                                    if (dataType == typeof(EnumType))
                                    {
                                        int value = (int)p.GetValue(currentChild, null);
                                        _d.SetValue(propName, index, (attr[0] as EnumType).getString((int)valueObj));
                                    }
                                    else if (dataType == typeof(TimeSpanType))
                                    {
                                        _d.SetValue(propName, index, (attr[0] as TimeSpanType).Convert((TimeSpan)valueObj).ToString());
                                    }
                                    else if (dataType == typeof(TimeType))
                                    {
                                        TimeType timeTypeObj = attr[0] as TimeType;
                                        // For a row that is not filled, the time converter is
                                        // called with its extra flag set to true.
                                        if (isRowFilled)
                                        {
                                            _d.SetValue(propName, index, timeTypeObj.ConvertToInt((DateTime)valueObj).ToString());
                                        }
                                        else
                                        {
                                            _d.SetValue(propName, index, timeTypeObj.ConvertToInt((DateTime)valueObj, true).ToString());
                                        }
                                    }
                                }
                            }
                        }

                        // UDF items are written by their own names, using the same formatting
                        // rules as the properties above.
                        string[] udffields = currentChild.UDFItems.getUDFNames();
                        for (int u = 0; u < udffields.Count(); u++)
                        {
                            CylaLia.ProcessForce.API.Core.IUDFItem udfvalues = currentChild.UDFItems.Item(udffields[u]);
                            if (udfvalues.GetValueType() == typeof(string))
                            {
                                _d.SetValue(udfvalues.Name, index, udfvalues.Value);
                            }
                            else if (udfvalues.GetValueType() == typeof(double))
                            {
                                double dblval = udfvalues.Value;
                                var dblwithSap = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(dblval);
                                _d.SetValue(udfvalues.Name, index, dblwithSap);
                            }
                            else if (udfvalues.GetValueType() == typeof(DateTime))
                            {
                                DateTime dattim = udfvalues.Value;
                                // A DateTime UDF flagged as a time is stored as an integer time
                                // value instead of a yyyyMMdd date.
                                if (((UDFItem)udfvalues).time)
                                {
                                    _d.SetValue(udfvalues.Name, index, TimeType.StaticConvertToInt(dattim));
                                }
                                else if (dattim.Year > 1 && dattim != DateTime.MinValue && dattim != DateTime.MaxValue)
                                {
                                    _d.SetValue(udfvalues.Name, index, dattim.ToString("yyyyMMdd"));
                                }
                                else
                                {
                                    _d.SetValue(udfvalues.Name, index, "");
                                }
                            }
                            else if (udfvalues.GetValueType() == typeof(int))
                            {
                                _d.SetValue(udfvalues.Name, index, (udfvalues.Value).ToString());
                            }
                        }

                        // Events are switched back on for the bean once its values are in the data
                        // source.
                        currentChild.RaiseEvents = true;
                        if (isMatrix && containsets)
                        {
                            try
                            {
                                // SetLineData reads the data source at its current Offset, so the
                                // offset is moved to this row first.
                                _d.Offset = index;
                                // When the matrix has exactly index lines, one line is added so
                                // that line index + 1 exists.
                                if (x.RowCount == index)
                                {
                                    (x as SAPbouiCOM.IMatrix).AddRow(1, index);
                                }
                                // Each dynamic field pairs a bean property name (Key) with a user
                                // data source id (Value). The property's value is formatted and
                                // placed there before the line is set.
                                foreach (KeyValuePair<string, string> dyn in beansCollection.List_DynamicFields)
                                {
                                    System.Reflection.PropertyInfo property = info.Properties.First(p => p.Name == dyn.Key);
                                    if (property != null)
                                    {
                                        SAPbouiCOM.UserDataSource uds = this.Form.DataSources.UserDataSources.Item(dyn.Value);
                                        string value = String.Empty;
                                        Type pt = property.PropertyType;
                                        if (pt == typeof(DateTime))
                                        {
                                            DateTime dt = (DateTime)property.GetValue(currentChild, null);
                                            // Only MinValue and MaxValue count as empty here,
                                            // unlike the year check used for the data source.
                                            if (dt == DateTime.MinValue || dt == DateTime.MaxValue)
                                                value = "";
                                            else
                                                value = dt.ToString("yyyyMMdd");
                                        }
                                        else if (pt == typeof(double) || pt == typeof(double))
                                        {
                                            double binvalue = (double)property.GetValue(currentChild, null);
                                            value = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(binvalue);
                                        }
                                        else
                                        {
                                            object v = property.GetValue(currentChild, null);
                                            if (v == null)
                                                value = String.Empty;
                                            else
                                                value = v.ToString();
                                        }

                                        // ValueEx takes the already formatted string value.
                                        uds.ValueEx = value;
                                    }
                                }
                                // The grid line number is one-based and taken from index, the
                                // packed row position.
                                x.SetLineData(index + 1);
                            }
                            finally
                            {
                                // The finally block restores offset 0 even if filling this line
                                // throws, so later writes by explicit index are not thrown off.
                                _d.Offset = 0;
                            }

                        }
                        else if (isMatrix && !containsets)
                        {
                            // Without dynamic fields, the whole matrix is reloaded from the data
                            // source after each written row.
                            x.LoadFromDataSource();
                        }


                        // index counts rows written, not beans visited, so it ends equal to the
                        // number of rows written.
                        index++;
                    }
                    // Matrix rows are one-based, so deleting row RowCount always removes the last
                    // line until only index lines remain.
                    if (isMatrix && containsets)
                    {
                        while (x.RowCount > index)
                        {
                            x.DeleteRow(x.RowCount);
                        }
                    }

                    // Removing at position index repeatedly drops every record after the last
                    // written row, including records added earlier by the insert step.
                    while (_d.Size > index)
                    {
                        _d.RemoveRecord(index);
                    }
                    // Clears the master bean's line number once the child rows are loaded.
                    beansCollection.MasterBean.ClearMasterLineNum();

                }
            }
        }
    }
}
