/*
 * Copies what an SAP Business One UI form currently shows into this UDO bean: header fields come
 * from the form's DB data source for the bean's own table, and each child table's rows go into
 * child beans, with their user-defined fields. LoadFromForm first checks that the form's business
 * object type equals UDOCode, then dispatches on NewMechanism to either the older routine in this
 * file or LoadFromFormNew. The older routine turns change events off while loading and sets the
 * supported method from the form mode. It converts each raw string by the property type or by the
 * property's first custom attribute. A UDOException is reported on the status bar instead of
 * reaching the caller, and any other exception is wrapped and rethrown.
 */
#region Using
using CylaLia.Core.Connection;
using static CylaLia.Core.UI.Tools.Converters.DoubleConverter;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

#endregion Using

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// Fills the bean in place without clearing existing child rows: row 0 of each child table
        /// reuses the existing child bean, and each further row is appended through InternalAdd.
        /// </summary>
        private void LoadFromFormOld(Form frm)
        {
            try
            {
                // Property setters run during loading should not trigger change handling; the
                // finally block sets this back to true on both success and failure.
                RaiseEvents = false;
                var ds = frm.DataSources.DBDataSources;
                var items = frm.Items;
                // The header data source is named "@" plus TableName, and the same naming is used
                // for child tables further down.
                var h = ds.Item("@" + TableName);

                // Add mode maps to Add; every other form mode maps to Update.
                if (frm.Mode.Equals(BoFormMode.fm_ADD_MODE))
                {
                    SupportedMethod = SupporteMethod.Add;
                }
                else
                {
                    SupportedMethod = SupporteMethod.Update;
                }

                // With an empty header data source, header properties, dynamic fields and header
                // UDFs are all skipped, but child tables are still read.
                if (h.Size > 0)
                {
                    for (int i = 0; i < udoinformation.usedProperties.Count; i++)
                    {
                        var item = udoinformation.usedProperties[i];
                        string name = item.Name;
                        // Read-only properties are skipped; a writable one is read from the column
                        // with the same name as the property, at row 0.
                        if (!item.CanWrite)
                        {
                            continue;
                        }
                        string value = string.Empty;
                        // Locks on the data source object itself, so reads are serialized with any
                        // other code that locks the same object.
                        lock (h)
                        {
                            value = h.GetValue(name, 0).Trim();
                        }

                        // Only the first attribute decides the conversion; a property whose first
                        // attribute is none of the three handled types is left unchanged.
                        var s = item.GetCustomAttributes(false);

                        if (s.Count() == 0)
                        {
                            if (item.PropertyType == typeof(double))
                            {
                                double _value = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(value);
                                item.SetValue(this, _value, null);
                            }
                            else if (item.PropertyType == typeof(DateTime))
                            {
                                // An empty date becomes DateTime.MinValue; any other text must be
                                // exactly eight digits of year, month and day, or ParseExact
                                // throws and the outer catch wraps it.
                                if (value == string.Empty)
                                {
                                    item.SetValue(this, DateTime.MinValue, null);
                                }
                                else
                                {
                                    DateTime _value = DateTime.ParseExact(value, "yyyyMMdd", null);
                                    item.SetValue(this, _value, null);
                                }
                            }
                            else if (item.PropertyType == typeof(int))
                            {
                                // An empty int becomes 0 and is parsed with the invariant culture,
                                // so "12" gives 12 while text such as "1,2" throws.
                                item.SetValue(this, Convert.ChangeType((value == string.Empty ? "0" : value), item.PropertyType, CultureInfo.InvariantCulture), null);
                            }
                            else
                            {
                                // Any other property type receives the trimmed string as is.
                                item.SetValue(this, value, null);
                            }
                        }
                        else
                        {
                            Type type = s[0].GetType();
                            if (type == typeof(CylaLia.Core.DI.Attributes.EnumType))
                            {
                                item.SetValue(this, (s[0] as CylaLia.Core.DI.Attributes.EnumType).getValue(value), null);
                            }
                            else if (type == typeof(CylaLia.Core.DI.Attributes.TimeSpanType))
                            {
                                // TimeSpanType is given an int, with empty text counted as 0;
                                // non-numeric text makes Convert.ToInt32 throw.
                                item.SetValue(this, (s[0] as CylaLia.Core.DI.Attributes.TimeSpanType).Convert((Convert.ToInt32(value == string.Empty ? "0" : value))), null);
                            }
                            else if (type == typeof(CylaLia.Core.DI.Attributes.TimeType))
                            {
                                var _att = s[0] as CylaLia.Core.DI.Attributes.TimeType;
                                item.SetValue(this, _att.ConvertToDateTime(value), null);
                            }
                        }
                    }

                    // List_DynamicFields maps a property name (key) to a user data source name
                    // (value); this builds the reverse map from data source name to PropertyInfo,
                    // but only for writable properties in Allproperties.
                    string[] lst = List_DynamicFields.Keys.ToArray();
                    var Dynamicproperties = udoinformation.Allproperties.Where(p => p.CanWrite && lst.Contains(p.Name)).ToArray();
                    var Dynamicpropertiess = new Dictionary<string, PropertyInfo>();
                    foreach (var item in Dynamicproperties)
                    {
                        // Dictionary.Add throws if two properties map to the same data source
                        // name.
                        Dynamicpropertiess.Add(List_DynamicFields.FirstOrDefault(p => p.Key == item.Name).Value, item);
                    }

                    ReadDynamicPropertiesFromHeader(frm, Dynamicpropertiess);

                    // Header UDFs are read at row 0 from the column named by each item; an item
                    // whose value type is not int, DateTime, double or string keeps its prior
                    // value.
                    foreach (var iitem in (_IUDFItems as UDFItems).Items)
                    {
                        var item = ((UDFItem)iitem.Value);
                        var value = string.Empty;
                        lock (h)
                        {
                            value = h.GetValue(item.Name, 0).Trim();
                        }

                        if (item.GetValueType() == typeof(int))
                        {
                            item.Value = Convert.ChangeType(String.IsNullOrEmpty(value) ? "0" : value, typeof(int), CultureInfo.InvariantCulture);
                        }
                        else if (item.GetValueType() == typeof(DateTime))
                        {
                            // With the time flag set, the column holds an integer that
                            // TimeType.StaticConvertToDateTime turns into a DateTime, instead of a
                            // date string.
                            if (item.time)
                            {
                                if (string.IsNullOrEmpty(value))
                                {
                                    item.Value = DateTime.MinValue;
                                }
                                else
                                {
                                    item.Value = CylaLia.Core.DI.Attributes.TimeType.StaticConvertToDateTime(Convert.ToInt32(value));
                                }
                            }
                            else if (string.IsNullOrEmpty(value))
                            {
                                item.Value = DateTime.MinValue;
                            }
                            else
                            {
                                DateTime d = DateTime.ParseExact(value, "yyyyMMdd", null);
                                item.Value = d;
                            }
                        }
                        else if (item.GetValueType() == typeof(double))
                        {
                            double d = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(value);
                            item.Value = d;
                        }
                        else if (item.GetValueType() == typeof(string))
                        {
                            item.Value = value;
                        }
                    }
                }

                // Each key is a child table name, used both for the "@" data source and for
                // udoinformation.Childs; each value is a form item ID, used both to find the
                // matrix and to index Childs.
                foreach (var item in ChildDictionary)
                {
                    var udoChildInfo = udoinformation.Childs[item.Key];
                    DBDataSource da = null;
                    lock (ds)
                    {
                        da = ds.Item("@" + item.Key);
                    }

                    // Reset so that the offset-based reads below start at the first row.
                    da.Offset = 0;
                    Matrix g = null;
                    Dictionary<string, PropertyInfo> ds2 = null;

                    ChildBeans bean = Childs[item.Value];
                    // If the item lookup throws or the item is not a matrix, g stays null, so
                    // dynamic fields are skipped for this child while its table columns are still
                    // read.
                    try
                    {
                        lock (items)
                        {
                            if (items.Item(item.Value).Type == BoFormItemTypes.it_MATRIX)
                                g = items.Item(item.Value).Specific as Matrix;
                        }
                    }
                    catch { }
                    if (g != null)
                    {
                        // Pushes the matrix's edited cells into its bound data sources, so da.Size
                        // and the values read below match what the user sees.
                        g.FlushToDataSource();
                        string[] alludsnamesFromUdo = bean.List_DynamicFields.Keys.ToArray();

                        var allDynamicProperties = udoChildInfo.Properties.Where(p => p.CanWrite && alludsnamesFromUdo.Contains(p.Name));
                        // When no dynamic properties match, ds2 stays null and the per-row dynamic
                        // step is skipped.
                        if (allDynamicProperties.Count() > 0)
                        {
                            ds2 = new Dictionary<string, PropertyInfo>();
                            foreach (var propitem in allDynamicProperties)
                            {
                                var _propname = bean.List_DynamicFields.FirstOrDefault(p => p.Key == propitem.Name).Value;
                                ds2.Add(_propname, propitem);
                            }
                        }
                    }

                    // One bean per data source row. With a size of 3, row 0 fills the existing
                    // bean, and rows 1 and 2 each call InternalAdd and fill CurrentChild. With a
                    // size of 0, nothing is read and the bean is untouched.
                    var offset = da.Size;
                    for (int j = 0; j < offset; j++)
                    {
                        ChildBeans _bclone;
                        if (j == 0)
                        {
                            _bclone = bean;
                        }
                        else
                        {
                            bean.InternalAdd();
                            _bclone = bean.CurrentChild as ChildBeans;
                        }

                        _bclone.RaiseEvents = false;
                        if (ds2 != null)
                        {
                            // Moves the data source to row j while that row's dynamic values are
                            // read; it is set back to 0 afterwards and before any throw.
                            da.Offset = j;
                            if (g.RowCount > j)
                            {
                                // Matrix rows are 1-based while data source rows are 0-based, so
                                // row j is line j+1. This loads that line into the form's user
                                // data sources, which the dynamic properties are read from, and is
                                // skipped when the matrix has fewer rows.
                                g.GetLineData(j + 1);
                            }
                            foreach (KeyValuePair<string, PropertyInfo> item3 in ds2)
                            {
                                try
                                {
                                    string value = frm.DataSources.UserDataSources.Item(item3.Key).Value.Trim();
                                    // No format provider is given here, so the conversion uses the
                                    // current culture, unlike the invariant int parsing elsewhere.
                                    item3.Value.SetValue(_bclone, Convert.ChangeType(value, item3.Value.PropertyType), null);
                                }
                                catch (Exception x)
                                {
                                    da.Offset = 0;
                                    // The outer catch shows this message on the status bar, so
                                    // loading stops partway without an exception reaching the
                                    // caller.
                                    throw new UDOException(string.Format("Reading UDs Failed  form Table{0}, uds {1}", da.TableName, item3.Key), x);
                                }
                            }
                            da.Offset = 0;
                        }

                        // Only writable properties whose names start with "U_" are read, each at
                        // row j through GetValue(name, j) instead of through Offset.
                        foreach (var cItem in udoChildInfo.UsedProperties.Where(p => p.Name.StartsWith("U_") && p.CanWrite))
                        {
                            string name = cItem.Name;
                            string value = da.GetValue(name, j).Trim();
                            if (name == "U_LineNum")
                            {
                                // An empty or "0" line number becomes 1, so the stored line is
                                // never 0; "5" stays 5.
                                cItem.SetValue(_bclone, Convert.ChangeType((string.IsNullOrEmpty(value) || value == "0") ? "1" : value, cItem.PropertyType, CultureInfo.InvariantCulture), null);
                                continue;
                            }

                            var s = cItem.GetCustomAttributes(false);

                            if (s.Count() == 0)
                            {
                                if (cItem.PropertyType == typeof(double))
                                {
                                    double _value = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(value);
                                    cItem.SetValue(_bclone, _value, null);
                                }
                                else if (cItem.PropertyType == typeof(DateTime))
                                {
                                    if (value == string.Empty)
                                    {
                                        // An empty child date is set to null, whereas an empty
                                        // header date becomes DateTime.MinValue.
                                        cItem.SetValue(_bclone, null, null);
                                    }
                                    else
                                    {
                                        DateTime _value = DateTime.ParseExact(value, "yyyyMMdd", null);
                                        cItem.SetValue(_bclone, _value, null);
                                    }
                                }
                                else if (cItem.PropertyType == typeof(int))
                                {
                                    cItem.SetValue(_bclone, Convert.ChangeType((value == string.Empty ? "0" : value), cItem.PropertyType, CultureInfo.InvariantCulture), null);
                                }
                                else
                                {
                                    cItem.SetValue(_bclone, value, null);
                                }
                            }
                            else
                            {
                                Type type = s[0].GetType();
                                if (type == typeof(CylaLia.Core.DI.Attributes.EnumType))
                                {
                                    cItem.SetValue(_bclone, (s[0] as CylaLia.Core.DI.Attributes.EnumType).getValue(value), null);
                                }
                                else if (type == typeof(CylaLia.Core.DI.Attributes.TimeSpanType))
                                {
                                    cItem.SetValue(_bclone, (s[0] as CylaLia.Core.DI.Attributes.TimeSpanType).Convert((Convert.ToInt32(value == string.Empty ? "0" : value))), null);
                                }
                                else if (type == typeof(CylaLia.Core.DI.Attributes.TimeType))
                                {
                                    var _att = s[0] as CylaLia.Core.DI.Attributes.TimeType;
                                    cItem.SetValue(_bclone, _att.ConvertToDateTime(value), null);
                                }
                            }
                        }

                        // Child UDFs are read from row j with the same conversions as the header
                        // UDFs above.
                        foreach (var iItem in ((_bclone.UDFItems as UDFItems).Items))
                        {
                            var cItem = ((UDFItem)iItem.Value);
                            string name = cItem.Name;
                            string value = da.GetValue(name, j).Trim();

                            if (cItem.GetValueType() == typeof(int))
                            {
                                cItem.Value = Convert.ChangeType(String.IsNullOrEmpty(value) ? "0" : value, typeof(int), CultureInfo.InvariantCulture);
                            }
                            else if (cItem.GetValueType() == typeof(DateTime))
                            {
                                if (cItem.time)
                                {
                                    if (string.IsNullOrEmpty(value))
                                    {
                                        cItem.Value = DateTime.MinValue;
                                    }
                                    else
                                    {
                                        cItem.Value = CylaLia.Core.DI.Attributes.TimeType.StaticConvertToDateTime(Convert.ToInt32(value));
                                    }
                                }
                                else if (string.IsNullOrEmpty(value))
                                {
                                    cItem.Value = DateTime.MinValue;
                                }
                                else
                                {
                                    DateTime d = DateTime.ParseExact(value, "yyyyMMdd", null);
                                    cItem.Value = d;
                                }
                            }
                            else if (cItem.GetValueType() == typeof(double))
                            {
                                double d = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(value);
                                cItem.Value = d;
                            }
                            else if (cItem.GetValueType() == typeof(string))
                            {
                                cItem.Value = value;
                            }
                        }

                        // Events are turned back on for each child bean once its row is fully
                        // read.
                        _bclone.RaiseEvents = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exact type match, so a subclass of UDOException takes the rethrow branch
                // instead of the status bar.
                if (ex.GetType() == typeof(UDOException))
                {
                    this._Error = ex.Message;
                    // The message is kept in _Error and shown as a medium-duration error on the
                    // status bar; the caller gets no exception.
                    ConnectionHolder.Application.StatusBar.SetText(this._Error, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
                }
                else
                {
                    // The original exception is kept as the inner exception, and its message is
                    // reused.
                    throw new Exception(ex.Message, ex);
                }
            }
            finally
            {
                RaiseEvents = true;
            }
        }

        /// <summary>
        /// ForceGetAllFields is passed only to the new mechanism. LoadedFromUI is set before the
        /// type check, so it stays true even when that check throws.
        /// </summary>
        public void LoadFromForm(Form frm, bool ForceGetAllFields)
        {
            LoadedFromUI = true;
            // The form must belong to this UDO; otherwise a UDOException carrying a translated
            // message and UDOCode is thrown before anything is read.
            if (!frm.BusinessObject.Type.Equals(UDOCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("mwi33"), UDOCode);
            }
            if (!NewMechanism) LoadFromFormOld(frm);
            else LoadFromFormNew(frm, ForceGetAllFields);
        }
    }
}
