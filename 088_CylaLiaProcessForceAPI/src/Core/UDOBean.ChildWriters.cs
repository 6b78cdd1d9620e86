/*
 * Copies values held in a UDO bean and its child rows into the data sources of an SAP Business One
 * form, so the form shows what the objects contain. ChildRowWriter.WriteChildMatrix walks one
 * child collection row by row. It formats each user property and UDF value into the form's DB data
 * source for that child table, then either pushes that single row into the matrix or reloads the
 * whole matrix. ChildMatrixWriter.WriteHeaderField formats one header property of Owner into
 * record 0 of headerDataSource, so both fields must be assigned before it runs. Both writers share
 * formatting rules: doubles go through DoubleConverter, dates become yyyyMMdd with year-1,
 * MinValue and MaxValue written as empty, and properties carrying an EnumType, TimeSpanType or
 * TimeType attribute are converted by that attribute.
 */
using Attributes = CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Core
{
    using CylaLia.Core.UI.Disposable.Controls;
    using CylaLia.Core.UI.Disposable.DataSources;
    using CylaLia.Core.UI.Disposable.Form;
    using CylaLia.ProcessForce.API.Core.InternalShema;
    using SAPbobsCOM;
    using SAPbouiCOM;
    using SAPbouiCOM.Framework;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Root class for all UDO's.
    /// Contains methods for easily handling header and child elements.
    /// </summary>
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        private sealed partial class ChildRowWriter
        {
            /// <summary>
            /// Writes all rows of one child table into its data source and matrix.
            /// </summary>
            internal void WriteChildMatrix(KeyValuePair<string, string> item)
            {
                // item.Key names the child table and item.Value the form item; the DB data source
                // is found by the table name with an '@' prefix, e.g. key ABC gives '@ABC'.
                var childDataSource = frm.DataSources.DBDataSources.Item("@" + item.Key);
                var childInfo = ParentBean.udoinformation.Childs[item.Key];
                // The dynamic-field branch below moves Offset to each row and puts it back to 0 in
                // its finally block.
                childDataSource.Offset = 0;
                DisposableMatrix oMatrix = null;
                // Stays true only when the item is a matrix. A failed lookup or an item that is
                // not a matrix clears it, and then every matrix step below is bypassed.
                bool skip = true;
                try
                {
                    if (formItems.Item(item.Value).Type == SAPbouiCOM.BoFormItemTypes.it_MATRIX)
                    {
                        // The 'as' cast yields null when Specific is not a DisposableMatrix, which
                        // also clears skip on the next line.
                        oMatrix = (formItems.Item(item.Value).Specific as DisposableMatrix);
                    }
                    skip = oMatrix != null;
                }
                catch
                {
                    skip = false;
                }

                // ParentBean.Childs is keyed by the form item id (item.Value), while
                // udoinformation.Childs above is keyed by the table name (item.Key).
                ChildBeans childObjects = (ChildBeans)ParentBean.Childs[item.Value];
                // Dynamic fields map a child property name (Key) to a user data source id (Value);
                // when any exist, each row is pushed into the matrix on its own instead of
                // reloading the whole matrix.
                var hasDynamicFields = childObjects.List_DynamicFields.Count > 0;



                // Counts rows actually written; it is both the next data source record index and,
                // after the loop, the number of rows to keep. Rows left out as empty do not
                // advance it, so written rows stay contiguous.
                int currentDataSourceLine = 0;

                // Caches user data sources by id, so each is fetched from the form once per call
                // however many rows are written.
                Dictionary<string, DisposableUserDataSource> wdg = new Dictionary<string, DisposableUserDataSource>();

                for (int i = 0; i < childObjects.Count; ++i)
                {
                    // SetCurrentLine moves the collection's cursor so CurrentChild returns row i.
                    childObjects.SetCurrentLine(i);
                    ChildBeans child = childObjects.CurrentChild as ChildBeans;

                    bool hasData = child.IsRowFilled();


                    // With removeEmptyRows set, rows for which IsRowFilled is false are left out;
                    // otherwise every row is written, empty ones included.
                    if (hasData || !removeEmptyRows)
                    {
                        #region  insert/clear
                        if (childDataSource.Size - 1 <= currentDataSourceLine)
                        {
                            childDataSource.InsertRecord(childDataSource.Size == 0 ? 0 : childDataSource.Size);
                        }
                        #endregion

                        #region Filling Const Properties
                        // Only properties whose names start with U_ are written; each is formatted
                        // by its type, or by its first non-DefaultValue attribute when it has one.
                        for (int j = 0; j < childInfo.UsedProperties.Count; j++)
                        {
                            PropertyInfo p = childInfo.UsedProperties[j];
                            var type = p.PropertyType;
                            var name = p.Name;
                            if (!name.StartsWith("U_")) continue;
                            // DefaultValueAttribute is filtered out, so a property carrying only
                            // that attribute still goes through the plain type switch; otherwise
                            // only the first remaining attribute decides the format.
                            var xx = (p.GetCustomAttributes(false).Where(p2 => p2.GetType() != typeof(DefaultValueAttribute)).ToArray());
                            if (xx.Count() == 0)
                            {
                                if (p.PropertyType == typeof(string))
                                {
                                    string input = (string)p.GetValue(child, null);
                                    // A null string is written as empty.
                                    childDataSource.SetValue(name, currentDataSourceLine, string.IsNullOrEmpty(input) ? string.Empty : input);
                                }
                                else if (p.PropertyType == typeof(double))
                                {
                                    double input = (double)p.GetValue(child, null);

                                    string converted = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(input);
                                    childDataSource.SetValue(name, currentDataSourceLine, converted);
                                }
                                else if (p.PropertyType == typeof(DateTime))
                                {
                                    DateTime dateVal = (DateTime)p.GetValue(child, null);
                                    // Year 1 covers default(DateTime) at any time of day; such
                                    // dates and MaxValue are written as empty, others as eight
                                    // digits, year then month then day.
                                    if (dateVal.Year == 1 || dateVal == DateTime.MinValue || dateVal == DateTime.MaxValue)
                                    {
                                        childDataSource.SetValue(name, currentDataSourceLine, "");
                                    }
                                    else
                                    {
                                        childDataSource.SetValue(name, currentDataSourceLine, dateVal.ToString("yyyyMMdd"));
                                    }
                                }
                                else if (p.PropertyType == typeof(int))
                                {

                                    childDataSource.SetValue(name, currentDataSourceLine, p.GetValue(child, null).ToString());
                                }
                                else
                                {
                                    // Properties of other types, such as bool or decimal, are not
                                    // written.
                                    continue;
                                }
                            }
                            else
                            {
                                // Attribute types other than the three checked below write nothing
                                // for the property.
                                var type2 = xx[0].GetType();
                                var val = p.GetValue(child, null);
                                if (type2 == typeof(Attributes.EnumType))
                                {
                                    int v = (int)p.GetValue(child, null);
                                    childDataSource.SetValue(name, currentDataSourceLine, (xx[0] as Attributes.EnumType).getString((int)val));
                                }
                                else if (type2 == typeof(Attributes.TimeSpanType))
                                {
                                    childDataSource.SetValue(name, currentDataSourceLine, (xx[0] as Attributes.TimeSpanType).Convert((TimeSpan)val).ToString());
                                }
                                else if (type2 == typeof(Attributes.TimeType))
                                {
                                    var formatType = (xx[0] as Attributes.TimeType);
                                    // Rows that IsRowFilled reports as empty call ConvertToInt
                                    // with the extra true argument; filled rows use the
                                    // one-argument form.
                                    if (hasData)
                                    {
                                        childDataSource.SetValue(name, currentDataSourceLine, formatType.ConvertToInt((DateTime)val).ToString());
                                    }
                                    else
                                    {
                                        childDataSource.SetValue(name, currentDataSourceLine, formatType.ConvertToInt((DateTime)val,true).ToString());
                                    }
                                }
                            }
                        }

                        #endregion
                        #region Filling UDF Properties
                        // UDF values are formatted by their runtime value type; types other than
                        // string, double, DateTime and int are not written.
                        var udfNames = child.UDFItems.getUDFNames();
                        for (int index = 0; index < udfNames.Count(); index++)
                        {
                            var udfProperty = child.UDFItems.Item(udfNames[index]);
                            if (udfProperty.GetValueType() == typeof(string))
                            {
                                childDataSource.SetValue(udfProperty.Name, currentDataSourceLine, udfProperty.Value);
                            }
                            else if (udfProperty.GetValueType() == typeof(double))
                            {
                                double dVal = (double)udfProperty.Value;
                                string converted = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(dVal);
                                childDataSource.SetValue(udfProperty.Name, currentDataSourceLine, converted);
                            }
                            else if (udfProperty.GetValueType() == typeof(DateTime))
                            {
                                DateTime dateVal = (DateTime)udfProperty.Value;
                                // A DateTime UDF flagged as time goes through
                                // TimeType.StaticConvertToInt instead of the date format, and
                                // skips the empty-date check.
                                if (((UDFItem)udfProperty).time)
                                {
                                    childDataSource.SetValue(udfProperty.Name, currentDataSourceLine, CylaLia.Core.DI.Attributes.TimeType.StaticConvertToInt(dateVal));
                                }
                                else
                                {
                                    if (dateVal.Year == 1 || dateVal == DateTime.MinValue || dateVal == DateTime.MaxValue)
                                    {
                                        childDataSource.SetValue(udfProperty.Name, currentDataSourceLine, "");
                                    }
                                    else
                                    {
                                        childDataSource.SetValue(udfProperty.Name, currentDataSourceLine, dateVal.ToString("yyyyMMdd"));
                                    }
                                }
                            }
                            else if (udfProperty.GetValueType() == typeof(int))
                            {
                                childDataSource.SetValue(udfProperty.Name, currentDataSourceLine, Convert.ToString(udfProperty.Value));
                            }
                        }

                        #endregion

                        // Set only for rows that were written, not for rows left out as empty.
                        child.RaiseEvents = true;
                        // With a matrix and dynamic fields the row is pushed into the matrix
                        // alone; with a matrix but no dynamic fields the whole matrix is reloaded
                        // after each row; without a matrix only the data source is filled.
                        if (skip && hasDynamicFields)
                        {
                            try
                            {
                                // SetLineData reads the data source at its Offset, so Offset must
                                // point at this row before the call; finally restores 0 even if a
                                // step throws.
                                childDataSource.Offset = currentDataSourceLine;
                                if (oMatrix.RowCount == currentDataSourceLine) oMatrix.AddRow(1, currentDataSourceLine);
                                foreach (var dyn in childObjects.List_DynamicFields)
                                {
                                    // Looked up in Properties, not UsedProperties, so dynamic
                                    // fields may name properties not written above; names not
                                    // found are skipped.
                                    PropertyInfo ppp = childInfo.Properties.FirstOrDefault(p => p.Name == dyn.Key);
                                    if (ppp == null) continue;
                                    DisposableUserDataSource uds;
                                    if (wdg.ContainsKey(dyn.Value))
                                    {
                                        uds = wdg[dyn.Value];
                                    }
                                    else
                                    {
                                        // Dynamic values reach the matrix through form user data
                                        // sources whose ids come from the dynamic field map.
                                        uds = frm.DataSources.UserDataSources.Item(dyn.Value);
                                        wdg.Add(dyn.Value, uds);
                                    }
                                    string filled = string.Empty;
                                    var type = ppp.PropertyType;
                                    if (type == typeof(DateTime))
                                    {
                                        // Dates here are formatted without the year-1, MinValue
                                        // and MaxValue check used for the data source columns.
                                        filled = ((DateTime)ppp.GetValue(child, null)).ToString("yyyyMMdd");
                                    }
                                    else if (type == typeof(double) || type == typeof(double))
                                    {
                                        double input = (double)ppp.GetValue(child, null);

                                        filled = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(input);

                                    }
                                    else
                                    {
                                        var val = ppp.GetValue(child, null);
                                        // Null values of other types are written as empty.
                                        if (val == null)
                                            filled = String.Empty;
                                        else
                                            filled = val.ToString();
                                    }
                                    uds.ValueEx = filled;
                                }
                                // Matrix lines are 1-based, so record index currentDataSourceLine
                                // maps to line currentDataSourceLine + 1.
                                oMatrix.SetLineData(currentDataSourceLine + 1);
                            }
                            finally
                            {
                                childDataSource.Offset = 0;
                            }
                        }
                        else
                            if (skip && !hasDynamicFields)
                            oMatrix.LoadFromDataSource();
                        currentDataSourceLine++;
                    }
                }

                // Matrix rows left from an earlier load are deleted from the last one back until
                // the count matches the rows written; e.g. RowCount 5 with 3 written deletes rows
                // 5 and then 4.
                if (skip && hasDynamicFields)
                {
                    while (oMatrix.RowCount > currentDataSourceLine)
                    {
                        oMatrix.DeleteRow(oMatrix.RowCount);
                    }
                }
                // Records from index currentDataSourceLine onward are removed, including the spare
                // kept by the insert step, so the data source ends with exactly the written rows;
                // e.g. Size 4 with 3 written removes index 3 once, and with none written every
                // record is removed.
                while (childDataSource.Size > currentDataSourceLine)
                {
                    childDataSource.RemoveRecord(currentDataSourceLine);
                }



            }
        }

        private sealed partial class ChildMatrixWriter
        {
            /// <summary>
            /// The bean whose header properties WriteHeaderField reads.
            /// </summary>
            public UDOBean Owner;
            /// <summary>
            /// Target of WriteHeaderField; values always go to record 0.
            /// </summary>
            public DBDataSource headerDataSource;
            public SAPbouiCOM.Form SourceForm;
            public SAPbouiCOM.Items formItems;
            public bool removeEmptyRows;

            public ChildMatrixWriter()
            {
            }

            /// <summary>
            /// Writes the header property at the given index into the header data source.
            /// </summary>
            internal void WriteHeaderField(int i)
            {
                // i indexes Owner.udoinformation.usedProperties; unlike the child writer, names
                // are not filtered by a U_ prefix.
                PropertyInfo p = Owner.udoinformation.usedProperties[i];
                var type = p.PropertyType;
                var name = p.Name;
                var xx = (p.GetCustomAttributes(false).Where(p2 => p2.GetType() != typeof(DefaultValueAttribute)).ToArray());
                if (xx.Count() == 0)
                {
                    if (p.PropertyType == typeof(string))
                    {
                        // The string is passed as read, so a null value is not turned into an
                        // empty string here as it is for child rows.
                        headerDataSource.SetValue(name, 0, (string)p.GetValue(Owner, null));
                    }
                    else if (p.PropertyType == typeof(double))
                    {
                        double input = (double)p.GetValue(Owner, null);

                        string converted = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(input);
                        headerDataSource.SetValue(name, 0, converted);
                    }
                    else if (p.PropertyType == typeof(DateTime))
                    {
                        DateTime dt = (DateTime)p.GetValue(Owner, null);
                        if (dt.Year == 1 || dt == DateTime.MinValue || dt == DateTime.MaxValue)
                        {
                            headerDataSource.SetValue(name, 0, "");
                        }
                        else
                        {
                            headerDataSource.SetValue(name, 0, dt.ToString("yyyyMMdd"));
                        }
                    }
                    else if (p.PropertyType == typeof(int))
                    {
                        headerDataSource.SetValue(name, 0, p.GetValue(Owner, null).ToString());
                    }
                    else
                    {
                        // Other property types leave the header data source unchanged.
                        return;
                    }
                }
                else
                {
                    var type2 = xx[0].GetType();
                    var val = p.GetValue(Owner, null);
                    if (type2 == typeof(Attributes.EnumType))
                    {
                        int v = (int)p.GetValue(Owner, null);
                        headerDataSource.SetValue(name, 0, (xx[0] as Attributes.EnumType).getString((int)val));

                    }
                    else if (type2 == typeof(Attributes.TimeSpanType))
                    {
                        headerDataSource.SetValue(name, 0, (xx[0] as Attributes.TimeSpanType).Convert((TimeSpan)val).ToString());
                    }
                    else if (type2 == typeof(Attributes.TimeType))
                    {
                        var formatType = (xx[0] as Attributes.TimeType);
                        // Header time values always use the one-argument ConvertToInt, whatever
                        // the row's data.
                        headerDataSource.SetValue(name, 0, formatType.ConvertToInt((DateTime)val).ToString());
                    }
                }
            }
        }
    }
}
