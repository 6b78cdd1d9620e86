/*
 * Copies the values held by a form's data sources into this bean and its child beans. Header
 * properties and user-defined fields are read from row 0 of the form's DB data source named "@"
 * plus TableName. Each child collection is then filled row by row from its own "@" data source,
 * and matrix-bound dynamic fields are read through the form's user data sources. Each text value
 * is converted by the property's type, or by the first custom attribute on the property. A
 * UDOException stops the load and is shown on the status bar; any other exception is wrapped and
 * rethrown.
 */
namespace CylaLia.ProcessForce.API.Core
{
    using CylaLia.Core.UI.Disposable.DataSources;
    using CylaLia.ProcessForce.API.Core.InternalShema;
    using CylaLia.ProcessForce.API.Tools;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;

    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// Called with a form whose data sources already hold the record. On return,
        /// SupportedMethod, the header properties, the UDF items and the child beans reflect that
        /// data, unless a UDOException cut the load short.
        /// </summary>
        private void LoadFromFormOld(CylaLia.Core.UI.Disposable.Form.DisposableForm form)
        {
            try
            {
                // Event raising stays off while properties are set one by one, and the finally
                // block turns it back on even when the load fails.
                this.RaiseEvents = false;
                CylaLia.Core.UI.Disposable.DataSources.DisposableDbDataSources dBDataSources = form.DataSources.DBDataSources;
                CylaLia.Core.UI.Disposable.Form.DisposableItems items = form.Items;
                CylaLia.Core.UI.Disposable.DataSources.DisposableDbDataSource disposableDbDataSource = dBDataSources.Item(string.Concat("@", this.TableName));
                // Only add mode selects Add. Every other form mode, such as OK or update, selects
                // Update.
                if (form.Mode.Equals(SAPbouiCOM.BoFormMode.fm_ADD_MODE))
                {
                    this.SupportedMethod = SupporteMethod.Add;
                }
                else
                {
                    this.SupportedMethod = SupporteMethod.Update;
                }
                // An empty header data source skips the header properties and header UDFs. The
                // child tables below are still read.
                if (disposableDbDataSource.Size > 0)
                {
                    // Each writable used property is filled from the data source column of the
                    // same name, always at row 0.
                    for (int i = 0; i < this.udoinformation.usedProperties.Count<PropertyInfo>(); i++)
                    {
                        System.Reflection.PropertyInfo propertyInfo = this.udoinformation.usedProperties[i];
                        string name = propertyInfo.Name;
                        if (propertyInfo.CanWrite)
                        {
                            string str = string.Empty;
                            CylaLia.Core.UI.Disposable.DataSources.DisposableDbDataSource value = disposableDbDataSource;
                            bool flag = false;
                            try
                            {
                                // This is the lockTaken form of Monitor.Enter: the lock is
                                // released in finally only if it was actually acquired, so an
                                // exception while entering leaves no orphaned lock.
                                System.Threading.Monitor.Enter(value, ref flag);
                                str = disposableDbDataSource.GetValue(name, 0).Trim();
                            }
                            finally
                            {
                                if (flag)
                                {
                                    System.Threading.Monitor.Exit(value);
                                }
                            }
                            object[] customAttributes = propertyInfo.GetCustomAttributes(false);
                            // Properties without attributes are converted by their CLR type. Any
                            // type other than double, DateTime or int receives the trimmed string
                            // as it is.
                            if (customAttributes.Count<object>() == 0)
                            {
                                if (propertyInfo.PropertyType == typeof(double))
                                {
                                    double num = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(str);
                                    propertyInfo.SetValue(this, num, null);
                                }
                                else if (propertyInfo.PropertyType == typeof(System.DateTime))
                                {
                                    // An empty date column becomes DateTime.MinValue. Otherwise
                                    // the text must match yyyyMMdd exactly, or ParseExact throws
                                    // and the outer catch wraps the error.
                                    if (string.IsNullOrEmpty(str))
                                    {
                                        propertyInfo.SetValue(this, System.DateTime.MinValue, null);
                                    }
                                    else
                                    {
                                        System.DateTime dateTime = System.DateTime.ParseExact(str, "yyyyMMdd", null);
                                        propertyInfo.SetValue(this, dateTime, null);
                                    }
                                }
                                else if (propertyInfo.PropertyType == typeof(int))
                                {
                                    // Empty text is treated as "0", so a blank integer column
                                    // yields 0 rather than a parse failure. The invariant culture
                                    // keeps parsing independent of the user's locale.
                                    propertyInfo.SetValue(this, System.Convert.ChangeType((string.IsNullOrEmpty(str) ? "0" : str), propertyInfo.PropertyType, CultureInfo.InvariantCulture), null);
                                }
                                else
                                {
                                    propertyInfo.SetValue(this, str, null);
                                }
                            }
                            else
                            {
                                // Only the first custom attribute is inspected. If it is none of
                                // the three handled types, the property is left unchanged.
                                System.Type type = customAttributes[0].GetType();
                                if (type == typeof(CylaLia.Core.DI.Attributes.EnumType))
                                {
                                    propertyInfo.SetValue(this, (customAttributes[0] as CylaLia.Core.DI.Attributes.EnumType).getValue(str), null);
                                }
                                else if (type == typeof(CylaLia.Core.DI.Attributes.TimeSpanType))
                                {
                                    // The stored column is an integer passed to the attribute's
                                    // Convert. Blank is treated as 0, while non-numeric text makes
                                    // ToInt32 throw.
                                    propertyInfo.SetValue(this, (customAttributes[0] as CylaLia.Core.DI.Attributes.TimeSpanType).Convert(System.Convert.ToInt32(string.IsNullOrEmpty(str) ? "0" : str)), null);
                                }
                                else if (type == typeof(CylaLia.Core.DI.Attributes.TimeType))
                                {
                                    CylaLia.Core.DI.Attributes.TimeType timeType = customAttributes[0] as CylaLia.Core.DI.Attributes.TimeType;
                                    propertyInfo.SetValue(this, timeType.ConvertToDateTime(str), null);
                                }
                            }
                        }
                    }
                    // The dynamic field map's keys are property names. Its values become the keys
                    // of the map handed to ReadDynamicPropertiesFromHeader, which points to the
                    // matching PropertyInfo.
                    string[] lst = List_DynamicFields.Keys.ToArray<string>();
                    // Only writable properties whose names appear as map keys are kept, so a map
                    // entry without a matching property is skipped.
                    var proplist = udoinformation.Allproperties.Where(p => p.CanWrite && lst.Contains(p.Name)).ToArray();
                    var Dic_DynamicFields_PropertyInfo = new Dictionary<string, PropertyInfo>();
                    var dynamicProperties = proplist.Select(p => new
                    {
                        key = List_DynamicFields.FirstOrDefault(o => o.Key == p.Name).Value,
                        value = p,
                    }).ToArray();
                    foreach (var item in dynamicProperties)
                    {
                        // Dictionary.Add throws when two dynamic fields share the same value, so
                        // those values must be unique.
                        Dic_DynamicFields_PropertyInfo.Add(item.key, item.value);
                    }

                    this.ReadDynamicPropertiesFromHeader(form, Dic_DynamicFields_PropertyInfo);

                    // Each header UDF is read from the column named by the UDF at row 0, with the
                    // same locking as the properties above.
                    foreach (var item in (_IUDFItems as UDFItems).Items)
                    {
                        UDFItem _udfitem = (UDFItem)item.Value;

                        string str = string.Empty;
                        CylaLia.Core.UI.Disposable.DataSources.DisposableDbDataSource value = disposableDbDataSource;
                        bool flag = false;
                        try
                        {
                            System.Threading.Monitor.Enter(value, ref flag);
                            str = disposableDbDataSource.GetValue(_udfitem.Name, 0).Trim();
                        }
                        finally
                        {
                            if (flag)
                            {
                                System.Threading.Monitor.Exit(value);
                            }
                        }

                        // The UDF's declared value type picks the conversion. A type other than
                        // int, DateTime, double or string leaves Value as it was.
                        if (_udfitem.GetValueType() == typeof(int))
                        {
                            _udfitem.Value = System.Convert.ChangeType((string.IsNullOrEmpty(str) ? "0" : str), typeof(int), CultureInfo.InvariantCulture);
                        }

                        else if (_udfitem.GetValueType() == typeof(System.DateTime))
                        {
                            // UDFs flagged as time hold an integer that StaticConvertToDateTime
                            // turns into a DateTime. Plain date UDFs use the yyyyMMdd text form
                            // instead. Both map an empty column to MinValue.
                            if (_udfitem.time)
                            {
                                if (string.IsNullOrEmpty(str))
                                {
                                    _udfitem.Value = System.DateTime.MinValue;
                                }
                                else
                                {
                                    _udfitem.Value = CylaLia.Core.DI.Attributes.TimeType.StaticConvertToDateTime(System.Convert.ToInt32(str));
                                }
                            }
                            else if (string.IsNullOrEmpty(str))
                            {
                                _udfitem.Value = System.DateTime.MinValue;
                            }
                            else
                            {
                                System.DateTime dateTime = System.DateTime.ParseExact(str, "yyyyMMdd", null);
                                _udfitem.Value = dateTime;
                            }
                        }
                        else if (_udfitem.GetValueType() == typeof(double))
                        {
                            double num = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(str);
                            _udfitem.Value = num;
                        }
                        else if (_udfitem.GetValueType() == typeof(string))
                        {
                            _udfitem.Value = str;
                        }
                    }
                }
                // ChildDictionary keys name the child table (read from "@" plus the key). Its
                // values name both the form item that shows the rows and the entry in Childs that
                // receives them.
                foreach (KeyValuePair<string, string> child in this.ChildDictionary)
                {
                    var childinfo = udoinformation.Childs[child.Key];
                    CylaLia.Core.UI.Disposable.DataSources.DisposableDbDataSource disposableDbDataSource1 = null;
                    object obj = dBDataSources;
                    bool flag1 = false;
                    try
                    {
                        System.Threading.Monitor.Enter(obj, ref flag1);
                        // Access to the shared DBDataSources collection is taken under the same
                        // lock pattern as the header values.
                        disposableDbDataSource1 = (dBDataSources).Item(string.Concat("@", child.Key));
                    }
                    finally
                    {
                        if (flag1)
                        {
                            System.Threading.Monitor.Exit(obj);
                        }
                    }
                    // Offset is reset to row 0 before any row is read, so the row loop starts from
                    // a known position.
                    disposableDbDataSource1.Offset = 0;
                    CylaLia.Core.UI.Disposable.Controls.DisposableMatrix disposableMatrix = null;
                    Dictionary<string, PropertyInfo> Mathrix_Dynamic_dictPropertyInfo = null;
                    var item = Childs[child.Value];
                    // Any exception while looking up the form item is swallowed. The matrix then
                    // stays null and the dynamic fields for this child are skipped, while the
                    // plain row values are still read.
                    try
                    {
                        object obj1 = items;
                        bool flag2 = false;
                        try
                        {
                            System.Threading.Monitor.Enter(obj1, ref flag2);
                            // Only an item of matrix type is used. Other item types leave
                            // disposableMatrix null.
                            if ((items).Item(child.Value).Type == SAPbouiCOM.BoFormItemTypes.it_MATRIX)
                            {
                                disposableMatrix = (items).Item(child.Value).Specific as CylaLia.Core.UI.Disposable.Controls.DisposableMatrix;
                            }
                        }
                        finally
                        {
                            if (flag2)
                            {
                                System.Threading.Monitor.Exit(obj1);
                            }
                        }
                    }
                    catch
                    {
                    }


                    if (disposableMatrix != null)
                    {
                        // The matrix is flushed before the data source size is read and its rows
                        // are copied below, so the row loop sees what this call leaves in the data
                        // source.
                        disposableMatrix.FlushToDataSource();
                        var all = item.List_DynamicFields.Keys.ToArray();

                        var proplistDynamic = childinfo.Properties
                            .Where(p => p.CanWrite && all.Contains(p.Name));
                        // The dynamic map is built only if at least one writable child property
                        // matches a dynamic field name. Otherwise it stays null and the per-row
                        // dynamic read is skipped.
                        if (proplistDynamic.Count() > 0)
                        {
                            Mathrix_Dynamic_dictPropertyInfo = new Dictionary<string, PropertyInfo>();
                            foreach (var propitem in proplistDynamic)
                            {

                                // The key is the user data source name tied to the property, and
                                // it is later passed to UserDataSources.Item for each row.
                                string key = item.List_DynamicFields.FirstOrDefault(p => p.Key == propitem.Name).Value;

                                Mathrix_Dynamic_dictPropertyInfo.Add(key, propitem);
                            }
                        }

                    }
                    // One child bean per data source row. For example, a Size of 3 fills the
                    // existing first child at row 0, then adds two new children for rows 1 and 2.
                    int num2 = disposableDbDataSource1.Size;
                    for (int j = 0; j < num2; j++)
                    {
                        ChildBeans childBean;
                        if (j == 0)
                        {
                            childBean = item;
                        }
                        else
                        {
                            // Add appends a new child, and CurrentChild is taken to be that new
                            // child, which is filled for row j.
                            item.Add();
                            childBean = item.CurrentChild as ChildBeans;
                        }


                        // Events on each child are off only while its row is copied, and are
                        // turned back on at the end of that row.
                        childBean.RaiseEvents = false;
                        if (Mathrix_Dynamic_dictPropertyInfo != null)
                        {

                            // Data source rows are 0-based and matrix lines are 1-based, so row j
                            // loads line j+1. A matrix with fewer lines skips GetLineData, and the
                            // user data sources keep whatever they held before.
                            disposableDbDataSource1.Offset = j;
                            if (disposableMatrix.RowCount > j)
                            {
                                disposableMatrix.GetLineData(j + 1);
                            }
                            foreach (var dynamicprop in Mathrix_Dynamic_dictPropertyInfo)
                            {
                                try
                                {
                                    // The text is converted with the invariant culture, as
                                    // used for ints elsewhere.
                                    var strValue = form.DataSources.UserDataSources.Item(dynamicprop.Key).ValueEx.Trim();
                                    // The user data source text is converted to the property type
                                    // with ChangeType. Any failure is rethrown as a UDOException
                                    // naming the table and the data source.
                                    dynamicprop.Value.SetValue(childBean, Convert.ChangeType(strValue, dynamicprop.Value.PropertyType, CultureInfo.InvariantCulture), null);

                                }
                                catch (Exception ex)
                                {
                                    // The offset is reset before throwing, so the data source is
                                    // not left pointing at the failed row.
                                    disposableDbDataSource1.Offset = 0;
                                    throw new UDOException($"Reading UDs Failed  form Table{disposableDbDataSource1.TableName}, uds {dynamicprop.Key}", ex);
                                }
                            }
                            disposableDbDataSource1.Offset = 0;
                        }

                        // Only writable properties whose names start with "U_" are copied from the
                        // child data source, and they are read at row j.
                        foreach (System.Reflection.PropertyInfo current in 
                            childinfo.UsedProperties.Where(p=>p.Name.StartsWith("U_") && p.CanWrite))
                        {
                            
                            string name1 = current.Name;
                            string str1 = disposableDbDataSource1.GetValue(name1, j).Trim();

                            if (name1 == "U_LineNum")
                            {
                                // A blank or zero line number is stored as 1. For example, "" and
                                // "0" both give 1, while "4" stays 4.
                                current.SetValue(childBean, Convert.ChangeType((string.IsNullOrEmpty(str1) || str1 == "0" ? "1" : str1), current.PropertyType, CultureInfo.InvariantCulture), null);
                            }
                            else
                            {
                                object[] customAttributes = current.GetCustomAttributes(false);
                                if (customAttributes.Count<object>() == 0)
                                {
                                    if (current.PropertyType == typeof(double))
                                    {
                                        double num3 = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(str1);
                                        current.SetValue(childBean, num3, null);
                                    }
                                    else if (current.PropertyType == typeof(System.DateTime))
                                    {
                                        if (string.IsNullOrEmpty(str1))
                                        {
                                            // An empty date column passes null to SetValue here,
                                            // whereas the header branch stores DateTime.MinValue.
                                            current.SetValue(childBean, null, null);
                                        }
                                        else
                                        {
                                            System.DateTime dateTime1 = System.DateTime.ParseExact(str1, "yyyyMMdd", null);
                                            current.SetValue(childBean, dateTime1, null);
                                        }
                                    }
                                    else if (current.PropertyType == typeof(int))
                                    {
                                        current.SetValue(childBean, Convert.ChangeType((string.IsNullOrEmpty(str1) ? "0" : str1), current.PropertyType, CultureInfo.InvariantCulture), null);
                                    }
                                    else
                                    {
                                        current.SetValue(childBean, str1, null);
                                    }
                                }
                                else
                                {
                                    System.Type type = customAttributes[0].GetType();
                                    if (type == typeof(CylaLia.Core.DI.Attributes.EnumType))
                                    {
                                        current.SetValue(childBean, (customAttributes[0] as CylaLia.Core.DI.Attributes.EnumType).getValue(str1), null);
                                    }
                                    else if (type == typeof(CylaLia.Core.DI.Attributes.TimeSpanType))
                                    {
                                        current.SetValue(childBean, (customAttributes[0] as CylaLia.Core.DI.Attributes.TimeSpanType).Convert(System.Convert.ToInt32(string.IsNullOrEmpty(str1) ? "0" : str1)), null);
                                    }
                                    else if (type == typeof(CylaLia.Core.DI.Attributes.TimeType))
                                    {
                                        CylaLia.Core.DI.Attributes.TimeType timeType1 = customAttributes[0] as CylaLia.Core.DI.Attributes.TimeType;
                                        current.SetValue(childBean, timeType1.ConvertToDateTime(str1), null);
                                    }
                                }
                            }
                        }
                        // Child UDFs follow the same type rules as the header UDFs, but are read
                        // at row j and without taking a lock.
                        foreach (var item1 in (childBean.UDFItems as UDFItems).Items)
                        {
                            UDFItem _udfitem = (UDFItem)item1.Value;

                            string str = string.Empty;
                            str = disposableDbDataSource1.GetValue(_udfitem.Name, j).Trim();



                            if (_udfitem.GetValueType() == typeof(int))
                            {
                                _udfitem.Value = System.Convert.ChangeType((string.IsNullOrEmpty(str) ? "0" : str), typeof(int), CultureInfo.InvariantCulture);
                            }

                            else if (_udfitem.GetValueType() == typeof(System.DateTime))
                            {
                                if (_udfitem.time)
                                {
                                    if (string.IsNullOrEmpty(str))
                                    {
                                        _udfitem.Value = System.DateTime.MinValue;
                                    }
                                    else
                                    {
                                        _udfitem.Value = CylaLia.Core.DI.Attributes.TimeType.StaticConvertToDateTime(System.Convert.ToInt32(str));
                                    }
                                }
                                else if (string.IsNullOrEmpty(str))
                                {
                                    _udfitem.Value = System.DateTime.MinValue;
                                }
                                else
                                {
                                    System.DateTime dateTime = System.DateTime.ParseExact(str, "yyyyMMdd", null);
                                    _udfitem.Value = dateTime;
                                }
                            }
                            else if (_udfitem.GetValueType() == typeof(double))
                            {
                                double num = CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.Convert(str);
                                _udfitem.Value = num;
                            }
                            else if (_udfitem.GetValueType() == typeof(string))
                            {
                                _udfitem.Value = str;
                            }
                        }
                        childBean.RaiseEvents = true;
                    }

                }
            }
            catch (System.Exception ex)

            {
                // Only the exact UDOException type is handled here: its message is kept in _Error
                // and shown on the status bar, and the load ends without rethrowing. Subclasses
                // and all other exceptions take the wrapping branch.
                if (ex.GetType() == typeof(UDOException))
                {
                    this._Error = ex.Message;
                    CylaLia.Core.Connection.ConnectionHolder.Application.StatusBar.SetText(this._Error, SAPbouiCOM.BoMessageTime.bmt_Medium, SAPbouiCOM.BoStatusBarMessageType.smt_Error);
                }
                else
                {
                    // The new exception keeps the original message and carries the original
                    // exception as its inner exception.
                    throw new System.Exception(ex.Message, ex);
                }
            }
            finally
            {
                // Runs on success, on a handled UDOException and on a rethrow alike, so header
                // events are always re-enabled.
                this.RaiseEvents = true;
            }
        }
    }
}
