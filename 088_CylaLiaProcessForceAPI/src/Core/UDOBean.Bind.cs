/*
 * Copies a UDO bean's child rows into an SAP Business One UI form, one child table at a time. Each
 * kept bean row becomes one record in the form's DB data source, built from its U_ properties and
 * then its UDF values, all turned into strings. If the table's matrix has dynamic fields, each
 * row's extra values go through user data sources and are pushed into the matrix line by line.
 * Otherwise the whole matrix is reloaded from the data source. Surplus records and matrix rows are
 * trimmed afterwards, so the form ends up matching the bean.
 */
using CylaLia.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Data;

using DataTable = System.Data.DataTable;
using Type = System.Type;
using CylaLia.ProcessForce.API.Core.InternalShema;
using System.Runtime.CompilerServices;
using System.Text;
using CylaLia.Core.UI.Tools.Converters;
using SAPbobsCOM;
using PostSharp.Aspects.Internals;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        #region Binding UDO - Form

        /// <summary>
        /// When removeEmptyRows is true, rows that are not filled are skipped without advancing
        /// sboRow, so the kept rows close up. For example, with three bean rows where the middle
        /// one is empty, bean rows 0 and 2 land in data source records 0 and 1, and the trim at the
        /// end leaves a size of 2.
        /// </summary>
        public void Bind(SAPbouiCOM.Form frm, bool removeEmptyRows)
        {
            CheckSboItems(frm);

            SAPbouiCOM.Items formItems = frm.Items;

            udoinformation.Childs.ToList().ForEach(item =>
            {
                // The data source ID is "@" followed by the child table key, and the matrix item
                // ID is the dictionary value; that same value also selects the ChildBeans
                // collection in Childs.
                SAPbouiCOM.DBDataSource child = frm.DataSources.DBDataSources.Item("@" + item.Key);
                UDOChildInfo childInfo = udoinformation.Childs[item.Key];
                child.Offset = 0;
                SAPbouiCOM.Matrix matrix = null;
                bool sboMatrixExist = true;
                // A missing item throws, and that is taken to mean no matrix. An item that exists
                // but is not a matrix is also treated as no matrix.
                try
                {
                    if (formItems.Item(item.Value).Type == SAPbouiCOM.BoFormItemTypes.it_MATRIX)
                    {
                        matrix = formItems.Item(item.Value).Specific as SAPbouiCOM.Matrix;
                    }
                }
                catch
                {
                    sboMatrixExist = false;
                }
                if (matrix == null)
                    sboMatrixExist = false;

                ChildBeans childBeans = Childs[item.Value];
                // This flag chooses between two paths for filling the matrix: line-by-line
                // SetLineData with user data sources, or a whole-matrix LoadFromDataSource.
                var countDynFields = childBeans.List_DynamicFields.Count > 0;

                int sboRow = 0;
                // Caches user data sources by ID for this child table, so each one is fetched from
                // the form only once across all rows.
                Dictionary<string, SAPbouiCOM.UserDataSource> dictUds = new Dictionary<string, SAPbouiCOM.UserDataSource>();
                // i walks the bean rows and sboRow walks the data source records; the two differ
                // only when empty rows are skipped.
                for (int i = 0; i < childBeans.Count; i++)
                {
                    childBeans.SetCurrentLine(i);
                    ChildBeans currentChild = childBeans.CurrentChild as ChildBeans;
                    bool filled = currentChild.IsRowFilled();
                    // A record is inserted whenever sboRow reaches the last existing record. With
                    // Size 1 and sboRow 0, 0 <= 0 holds and a record is inserted at position 1.
                    // The data source therefore keeps a spare record past the one being written,
                    // and the trim after the loop removes it.
                    if (removeEmptyRows && !filled)
                        continue;
                    //Insert row IF NEEDED 
                    if (child.Size - 1 <= sboRow)
                        child.InsertRecord(child.Size == 0 ? 0 : child.Size);
                    for (int j = 0; j < childInfo.UsedProperties.Count; j++)
                    {

                        PropertyInfo prop = childInfo.UsedProperties[j];
                        Type propType = prop.PropertyType;
                        string propName = prop.Name;
                        // Only properties whose names begin with U_ are written here; all others
                        // are ignored.
                        if (!propName.StartsWith("U_"))
                            continue;
                        // DefaultValueAttribute is filtered out so a property carrying only that
                        // attribute is still treated as plain. When other attributes remain, only
                        // the first one decides the conversion.
                        object[] attribs = prop.GetCustomAttributes(false).Where(p => p.GetType() != typeof(DefaultValueAttribute)).ToArray();
                        if (attribs.Count() == 0)
                        {
                            // Plain properties: a null or empty string becomes empty, a double
                            // goes through DoubleConverter, and an int uses ToString. A property
                            // of any other type is not written.
                            if (prop.PropertyType == typeof(string))
                            {
                                string value = (string)prop.GetValue(currentChild, null);
                                child.SetValue(propName, sboRow, string.IsNullOrEmpty(value) ? string.Empty : value);
                            }
                            else if (prop.PropertyType == typeof(double))
                            {
                                double value = (double)prop.GetValue(currentChild, null);
                                string converted = DoubleConverter.Converter.Convert(value);
                                child.SetValue(propName, sboRow, converted);
                            }
                            else if (prop.PropertyType == typeof(System.DateTime))
                            {
                                DateTime value = (DateTime)prop.GetValue(currentChild, null);
                                // Year 1 already covers MinValue. Any such date, or MaxValue, is
                                // written as an empty string instead of a yyyyMMdd date.
                                if (value.Year == 1 || value == System.DateTime.MinValue || value == System.DateTime.MaxValue)
                                {
                                    child.SetValue(propName, sboRow, "");
                                }
                                else
                                {
                                    child.SetValue(propName, sboRow, value.ToString("yyyyMMdd"));
                                }
                            }
                            else if (prop.PropertyType == typeof(int))
                            {
                                child.SetValue(propName, sboRow, prop.GetValue(currentChild, null).ToString());
                            }
                        }
                        else
                        {

                            Type attribType = attribs[0].GetType();
                            object value = prop.GetValue(currentChild, null);
                            if (attribType == typeof(CylaLia.Core.DI.Attributes.EnumType))
                            {
                                int val = (int)prop.GetValue(currentChild, null);
                                // The enum value is cast to int and mapped to its stored string by
                                // the EnumType attribute.
                                child.SetValue(propName, sboRow, ((CylaLia.Core.DI.Attributes.EnumType)attribs[0]).getString((int)value));
                            }
                            else if (attribType == typeof(CylaLia.Core.DI.Attributes.TimeSpanType))
                            {
                                child.SetValue(propName, sboRow, ((CylaLia.Core.DI.Attributes.TimeSpanType)attribs[0]).Convert((System.TimeSpan)value).ToString());
                            }
                            else if (attribType == typeof(CylaLia.Core.DI.Attributes.TimeType))
                            {
                                CylaLia.Core.DI.Attributes.TimeType type = (CylaLia.Core.DI.Attributes.TimeType)attribs[0];
                                // The same TimeType conversion is used for both branches; unfilled
                                // rows pass true as the extra argument.
                                if (filled)
                                    child.SetValue(propName, sboRow, type.ConvertToInt((DateTime)value).ToString());
                                else
                                    child.SetValue(propName, sboRow, type.ConvertToInt((DateTime)value, true).ToString());
                            }
                        }
                    }
                    // UDF values are written after the properties and use the same string
                    // conversions. A DateTime UDF flagged as time is converted by
                    // TimeType.StaticConvertToInt before the empty-date check is reached.
                    string[] udfs = currentChild.UDFItems.getUDFNames();
                    for (int j = 0; j < udfs.Count(); j++)
                    {
                        IUDFItem udfItem = currentChild.UDFItems.Item(udfs[j]);
                        if (udfItem.GetValueType() == typeof(string))
                        {
                            child.SetValue(udfItem.Name, sboRow, udfItem.Value);
                        }
                        else if (udfItem.GetValueType() == typeof(double))
                        {
                            double value = udfItem.Value;
                            string converted = DoubleConverter.Converter.Convert(value);
                            child.SetValue(udfItem.Name, sboRow, converted);
                        }
                        else if (udfItem.GetValueType() == typeof(System.DateTime))
                        {
                            DateTime value = udfItem.Value;
                            if (((UDFItem)udfItem).time)
                            {
                                child.SetValue(udfItem.Name, sboRow, CylaLia.Core.DI.Attributes.TimeType.StaticConvertToInt(value));
                            }
                            else if (value.Year == 1 || value == System.DateTime.MinValue || value == System.DateTime.MaxValue)
                            {
                                child.SetValue(udfItem.Name, sboRow, "");
                            }
                            else
                            {
                                child.SetValue(udfItem.Name, sboRow, value.ToString("yyyyMMdd"));
                            }
                        }
                        else if (udfItem.GetValueType() == typeof(int))
                        {
                            child.SetValue(udfItem.Name, sboRow, udfItem.Value.ToString());
                        }
                    }
                    currentChild.RaiseEvents = true;
                    // The dynamic-field path points the data source Offset at this record while
                    // filling the matrix line. A matrix row is added when the matrix is exactly
                    // one row short.
                    if (sboMatrixExist && countDynFields)
                    {
                        try
                        {
                            child.Offset = sboRow;
                            if (matrix.RowCount == sboRow)
                            {
                                matrix.AddRow(1, sboRow);
                            }
                            foreach (var dyn in childBeans.List_DynamicFields)
                            {
                                // Properties are looked up by dyn.Key in the full Properties list
                                // rather than UsedProperties. dyn.Value is the user data source
                                // ID, and entries with no matching property are skipped.
                                PropertyInfo prop = childInfo.Properties.FirstOrDefault(p => p.Name == dyn.Key);
                                if (prop == null)
                                    continue;
                                SAPbouiCOM.UserDataSource uds;
                                if (dictUds.ContainsKey(dyn.Value))
                                {
                                    uds = dictUds[dyn.Value];
                                }
                                else
                                {
                                    uds = frm.DataSources.UserDataSources.Item(dyn.Value);
                                    dictUds.Add(dyn.Value, uds);
                                }
                                string value = string.Empty;
                                Type type = prop.PropertyType;
                                if (type == typeof(DateTime))
                                    value = ((DateTime)prop.GetValue(currentChild, null)).ToString("yyyyMMdd");
                                else if (type == typeof(double) || type == typeof(Double))
                                {
                                    double v = (double)prop.GetValue(currentChild, null);
                                    value = DoubleConverter.Converter.Convert(v);
                                }
                                else
                                {
                                    // Any other type is written with ToString, and null becomes an
                                    // empty string.
                                    object v = prop.GetValue(currentChild, null);
                                    if (v == null)
                                        value = string.Empty;
                                    else
                                        value = v.ToString();
                                }
                                uds.ValueEx = value;
                            }
                            // SetLineData takes a 1-based row number, hence sboRow + 1.
                            matrix.SetLineData(sboRow + 1);
                        }
                        finally
                        {
                            // Offset is restored to 0 even if filling the line throws, so later
                            // SetValue calls by row index are not shifted.
                            child.Offset = 0;
                        }
                    }
                    else if (sboMatrixExist && !countDynFields)
                        matrix.LoadFromDataSource();
                    sboRow++;
                }
                // Deletes matrix rows from the end (DeleteRow is 1-based) until only the bound
                // rows remain.
                if (sboMatrixExist && countDynFields)
                    while (matrix.RowCount > sboRow)
                        matrix.DeleteRow(matrix.RowCount);
                // Removing at index sboRow repeatedly drops every record past the last written
                // row, including the spare record left by insertion.
                while (child.Size > sboRow)
                    child.RemoveRecord(sboRow);
                if (sboMatrixExist && !countDynFields)
                    matrix.LoadFromDataSource();
                // This runs once per child table, after its rows are bound.
                childBeans.MasterBean.ClearMasterLineNum();
            });

        }
        #endregion

    }

}
