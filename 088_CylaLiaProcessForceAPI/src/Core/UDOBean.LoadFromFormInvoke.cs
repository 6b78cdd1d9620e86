/*
 * Copies an SAP Business One UI form into this UDO bean: header fields, dynamic header fields,
 * header user-defined fields and every row of each child table. LoadFromFormInvoke checks the
 * form's business object and turns events off. It picks Add or Update from the form mode and hands
 * each header property and header UDF to a started task that calls one of the two SetValue
 * overloads, while it reads child rows itself on the calling thread. Child tables come from
 * ChildDictionary, whose key names the DB data source table and whose value is used both as the
 * form item ID and as the index into Childs. The outer finally waits for every task before events
 * come back on, so no header setter runs with events enabled.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.UI;
using SAPbobsCOM;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Reflection;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core.InternalShema;
using System.Collections.Concurrent;
using CylaLia.Core.DI.Attributes;
using DotNetDateTime = System.DateTime;
using System.Threading.Tasks;
using System.Globalization;
using CylaLia.Core.UI.Tools.Converters;
namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// Reads in a fixed order: header properties and UDFs (queued as tasks), dynamic header
        /// fields, then child rows. A UDOException from any step is stored in _Error and shown on
        /// the status bar instead of propagating, while any other exception is wrapped in a new
        /// Exception and rethrown.
        /// </summary>
        public virtual void LoadFromFormInvoke(SAPbouiCOM.Form frm)
        {
            var tasks = new List<Task>();
            // Set before the type check, so it is already true when the method throws for a form
            // of another business object.
            LoadedFromUI = true;
            if (!frm.BusinessObject.Type.Equals(UDOCode))
                throw new UDOException(Translation.GetTranslatedMessage("mwi33"), UDOCode);
            try
            {
                // Bean events stay off while values are written and are restored only in the outer
                // finally, after all tasks have finished.
                RaiseEvents = false;

                DBDataSources dbdatasources = frm.DataSources.DBDataSources;
                SAPbouiCOM.Items items = frm.Items;
                // The header table's data source is named by prefixing the table name with @; row
                // 0 is read as the header record.
                DBDataSource dbdsH = dbdatasources.Item("@" + this.TableName);

                SAPbouiCOM.BoFormMode formMode = frm.Mode;
                // Any mode other than add mode is treated as an update.
                if (formMode.Equals(BoFormMode.fm_ADD_MODE))
                {
                    SupportedMethod = SupporteMethod.Add;
                }
                else
                {
                    SupportedMethod = SupporteMethod.Update;
                }

                foreach (PropertyInfo pinfo in udoinformation.usedProperties)
                {
                    string name = pinfo.Name;
                    if (pinfo.CanWrite)
                    {
                        // The value is read here and captured, so the task only converts and
                        // assigns and does not touch the data source.
                        string val =  dbdsH.GetValue(name, 0).Trim();
                        // Each writable property gets its own started task, running alongside the
                        // rest of this method until the finally block waits for it.
                        var t = new Task(() => SetValue(pinfo, val));
                        tasks.Add(t);
                        t.Start();
                    }
                }
                //--------------UDS----------------------

                var alludsnamesFromUdo = List_DynamicFields.Keys.ToArray();
                var lstpropinfo = udoinformation.Allproperties.Where(p => p.CanWrite && alludsnamesFromUdo.Contains(p.Name)).ToArray();

                var found_uds = new Dictionary<string, PropertyInfo>();
                foreach (var item in lstpropinfo)
                {
                    // Keyed by the value stored for the property's name in List_DynamicFields and
                    // pointing at that property; Add throws if two properties map to the same
                    // value.
                    found_uds.Add(List_DynamicFields.FirstOrDefault(p => { return p.Key == item.Name; }).Value, item);
                }
                ReadDynamicPropertiesFromHeader(frm, found_uds);
                //---------------UDFs--------------------
                var udfs = _IUDFItems.getUDFNames();
                foreach (string udfName in udfs)
                {
                    // As with header properties, the read happens on this thread and only
                    // SetValue(string, string) runs in the task.
                    string val = dbdsH.GetValue(udfName, 0).Trim();
                    
                        var t = new Task(() => SetValue(udfName, val));
                        tasks.Add(t);
                        t.Start();
                }
                //---------------Childs------------------------
                foreach (KeyValuePair<string, string> child in ChildDictionary)
                {
                    // The child table's metadata supplies the property lists used for every row
                    // below.
                    UDOChildInfo child_UDOChildInfo = udoinformation.Childs[child.Key];

                    SAPbouiCOM.DBDataSource dbdsC = null;
                    // Access to the form's data source collection and item collection is wrapped
                    // in lock statements on those objects.
                    lock (dbdatasources)
                    {
                        dbdsC = dbdatasources.Item("@" + child.Key);
                    }

                    // Rewinds to the first row before the matrix is flushed and the size is read.
                    dbdsC.Offset = 0;
                    SAPbouiCOM.Matrix mtx = null;
                    IDictionary<string, PropertyInfo> found_RuntimeUds = null;

                    var childBean = Childs[child.Value];
                    Type childBeanType = childBean.GetType();

                    try
                    {
                        lock (items)
                        {
                            // Only a matrix item gets dynamic-field handling; any exception from
                            // the lookup is swallowed and leaves mtx null.
                            if (items.Item(child.Value).Type == BoFormItemTypes.it_MATRIX)
                                mtx = items.Item(child.Value).Specific as SAPbouiCOM.Matrix;
                        }
                    }
                    catch
                    {
                    }

                    if (mtx != null)
                    {
                        // Pushes values edited in the matrix into the DB data source so the row
                        // reads below see them.
                        mtx.FlushToDataSource();
                        

                        var alludsnamesFromUdoC = childBean.List_DynamicFields.Keys.ToArray();
                        var lstpropinfoC = child_UDOChildInfo.Properties.Where(p => p.CanWrite && alludsnamesFromUdoC.Contains(p.Name));
                        // found_RuntimeUds stays null unless a matrix exists and at least one
                        // writable child property matches a dynamic field name, which skips the
                        // per-row user data source step.
                        if (lstpropinfoC.Count() > 0)
                        {
                            found_RuntimeUds = new Dictionary<string, PropertyInfo>();
                            foreach (PropertyInfo propitem in lstpropinfoC)
                            {
                                var t = childBean.List_DynamicFields.FirstOrDefault(p =>
                                {
                                    return p.Key == propitem.Name;
                                }).Value;
                                // The key is the mapped dynamic field value, later used as the
                                // user data source name; the value is the property to set on each
                                // row's bean.
                                found_RuntimeUds.Add(t, propitem);
                            }
                        }
                    }

                    var size = dbdsC.Size;
                    for (int i = 0; i < size; i++)
                    {
                        ChildBeans iChild;
                        // Row 0 fills the existing child bean and each later row calls Add and
                        // fills CurrentChild; for a Size of 3 that is the existing bean plus two
                        // Add calls, and a Size of 0 leaves the existing bean untouched.
                        if (i == 0)
                            iChild = childBean;
                        else
                        {
                            childBean.Add();
                            iChild = childBean.CurrentChild as ChildBeans;
                        }

                        iChild.RaiseEvents = false;
                        try
                        {
                        if (found_RuntimeUds != null)
                        {
                            // Matrix rows are 1-based, so GetLineData(i + 1) loads data row i into
                            // the user data sources bound to the columns, which are then read by
                            // name.
                            dbdsC.Offset = i;
                            if (mtx.RowCount > i)//for add forms this was crushing
                            {
                                mtx.GetLineData(i + 1);
                            }
                            foreach (KeyValuePair<string, PropertyInfo> ruds in found_RuntimeUds)
                            {
                                try
                                {
                                    string val = frm.DataSources.UserDataSources.Item(ruds.Key).Value.Trim();
                                    // A conversion failure resets the offset and becomes a
                                    // UDOException naming the table and field, which the outer
                                    // catch shows on the status bar.
                                    ruds.Value.SetValue(iChild, Convert.ChangeType(val, ruds.Value.PropertyType), null);
                                }
                                catch (Exception e)
                                {
                                    dbdsC.Offset = 0;
                                    throw new UDOException(string.Format("Reading UDs Failed  form Table{0}, uds {1}", dbdsC.TableName, ruds.Key), e);
                                }
                            }
                            // The offset goes back to 0 after each row so later reads start from
                            // the first row.
                            dbdsC.Offset = 0;
                        }

                        // Only writable properties whose names start with U_ are read, each from
                        // the column of the same name at row i.
                        var listOfProperties = child_UDOChildInfo.UsedProperties.Where(p => p.Name.StartsWith("U_") && p.CanWrite);
                        foreach (PropertyInfo propinfo in listOfProperties)
                        {
                            string key = propinfo.Name;
                            string val = dbdsC.GetValue(key, i).Trim();

                            if (key == "U_LineNum")
                            {
                                // An empty or zero line number becomes 1: "" or "0" gives 1, "7"
                                // gives 7, parsed with the invariant culture.
                                propinfo.SetValue(iChild, Convert.ChangeType(string.IsNullOrEmpty(val) || val == "0" ? "1" : val, propinfo.PropertyType, CultureInfo.InvariantCulture), null);
                                continue;
                            }
                                
                            // Only the first custom attribute decides the conversion; a property
                            // whose first attribute is not EnumType, TimeSpanType or TimeType is
                            // left unset.
                            object[] attributes = propinfo.GetCustomAttributes(false);


                            var attrCount =  attributes.Count();

                            if (attrCount == 0)
                            {
                                // Without attributes the property type decides: doubles go through
                                // DoubleConverter, dates are parsed as yyyyMMdd with null passed
                                // for a blank, ints treat a blank as 0, and any other type
                                // receives the raw string.
                                if (propinfo.PropertyType == typeof(double))
                                {

                                    var converted = DoubleConverter.Converter.Convert(val);
                                    propinfo.SetValue(iChild, converted, null);
                                }
                                else if (propinfo.PropertyType == typeof(DotNetDateTime))
                                {
                                    if (String.IsNullOrEmpty(val))
                                        propinfo.SetValue(iChild, null, null);
                                    else
                                    {
                                        // A null provider means the current culture; any text not
                                        // in yyyyMMdd layout throws a FormatException.
                                        DotNetDateTime tmp = DotNetDateTime.ParseExact(val, "yyyyMMdd", null);
                                        propinfo.SetValue(iChild, tmp, null);
                                    }
                                }
                                else if (propinfo.PropertyType == typeof(int))
                                {
                                    propinfo.SetValue(iChild, Convert.ChangeType(string.IsNullOrEmpty(val) ? "0" : val, propinfo.PropertyType, System.Globalization.CultureInfo.InvariantCulture), null);
                                }
                                else
                                {
                                    propinfo.SetValue(iChild, val, null);
                                }
                            }
                            else
                            {
                                var attributeType = attributes[0].GetType();
                                if (attributeType == typeof(EnumType))
                                {
                                    propinfo.SetValue(iChild, (attributes[0] as EnumType).getValue(val), null);
                                }
                                else if (attributeType == typeof(TimeSpanType))
                                {
                                    // A blank is treated as 0 before Convert.ToInt32, so a blank
                                    // duration becomes TimeSpanType.Convert(0).
                                    propinfo.SetValue(iChild, (attributes[0] as TimeSpanType).Convert(Convert.ToInt32(string.IsNullOrEmpty(val) ? "0" : val)), null);
                                }
                                else if (attributeType == typeof(TimeType))
                                {
                                    TimeType timeAttribute = attributes[0] as TimeType;

                                    propinfo.SetValue(iChild, timeAttribute.ConvertToDateTime(val), null);
                                }
                            }
                        }

                        //setting UDF
                        foreach (KeyValuePair<string, IUDFItem> t in (iChild._UDFItems as UDFItems).Items)
                        {
                            // Each UDF of this row's bean is read from the column of its name at
                            // row i and converted by its value type; types other than int,
                            // DateTime, double and string leave the item unchanged.
                            UDFItem item = (UDFItem)t.Value;
                            string val = dbdsC.GetValue((item.Name), i).Trim();
                            if (item.GetValueType() == typeof(int))
                            {
                                item.Value = Convert.ChangeType(string.IsNullOrEmpty(val) ? "0" : val, typeof(int), CultureInfo.InvariantCulture);
                            }
                            else if (item.GetValueType() == typeof(DateTime))
                            {
                                // Time UDFs are stored as integers: a blank becomes
                                // DateTime.MinValue, otherwise Convert.ToInt32 feeds
                                // TimeType.StaticConvertToDateTime.
                                if (item.time)
                                {
                                    if (string.IsNullOrEmpty(val))
                                    {
                                        item.Value = DateTime.MinValue;
                                    }
                                    else
                                    {
                                        item.Value = TimeType.StaticConvertToDateTime(Convert.ToInt32(val));
                                    }
                                }
                                else
                                {
                                    if (string.IsNullOrEmpty(val))
                                    {
                                        item.Value = DateTime.MinValue;
                                    }
                                    else
                                    {
                                        // Date UDFs parse yyyyMMdd with the current culture, and a
                                        // blank becomes DateTime.MinValue.
                                        DateTime tmp = DateTime.ParseExact(val, "yyyyMMdd",System.Globalization.CultureInfo.CurrentCulture);
                                        item.Value = tmp;
                                    }
                                }
                            }
                            else if (item.GetValueType() == typeof(double))
                            {
                                double val_double = DoubleConverter.Converter.Convert(val);
                                item.Value = val_double;
                            }
                            else if (item.GetValueType() == typeof(string))
                            {
                                item.Value = val;
                            }
                        }

                        }
                        finally
                        {
                            // Events are turned back on whether or not the row was read without
                            // an exception.
                            iChild.RaiseEvents = true;
                        }
                        
                    }
                }
            }
            catch (Exception e)
            {
                // The type test is an exact match, so a class derived from UDOException takes the
                // rethrow branch.
                if (e.GetType() == typeof(UDOException))
                {
                    _Error = e.Message;
                    // After the message is stored and shown for a medium period, the method
                    // returns normally, leaving whatever was already read in place.
                    ConnectionHolder.Application.StatusBar.SetText(_Error, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
                }
                else
                    throw new Exception(e.Message, e);
            }
            finally
            {
                // Every started task must finish before events are enabled, so setters running in
                // tasks never see RaiseEvents set to true.
                Task.WaitAll(tasks.ToArray());
                RaiseEvents = true;
            }
        }

        private void SetValue(string fieldName,string v)
        {
           // Runs on a task thread for header UDFs. Int values treat a blank as 0 with the
           // invariant culture, DateTime values are time integers or yyyyMMdd dates with a blank
           // giving DateTime.MinValue, doubles go through DoubleConverter and strings are stored
           // as is; any other type leaves the item unchanged.
           IUDFItem UDF = this.UDFItems.Item(fieldName);
            UDFItem ita = (UDFItem)UDF;
            if (ita.GetValueType() == typeof(int))
            {
                ita.Value = Convert.ChangeType(string.IsNullOrEmpty(v) ? "0" : v, typeof(int), CultureInfo.InvariantCulture);
            }
            else if (ita.GetValueType() == typeof(DateTime))
            {
                if (ita.time)
                {
                    if (string.IsNullOrEmpty(v))
                        ita.Value = DateTime.MinValue;
                    else
                        ita.Value = TimeType.StaticConvertToDateTime(Convert.ToInt32(v));
                }
                else
                {
                    if (string.IsNullOrEmpty(v))
                        ita.Value = DateTime.MinValue;
                    else
                    {
                        DateTime tmp = DateTime.ParseExact(v, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                        ita.Value = tmp;
                    }
                }
            }
            else if (ita.GetValueType() == typeof(double))
            {
                    double val = DoubleConverter.Converter.Convert(v);
                    ita.Value = val;

            }
            else if (ita.GetValueType() == typeof(string))
            {
                ita.Value = v;
            }
        }

        /// <summary>
        /// Header counterpart of the child-row conversion in LoadFromFormInvoke, writing to this
        /// bean from a task thread; unlike that code, a blank plain DateTime becomes
        /// DateTime.MinValue rather than null.
        /// </summary>
        private void SetValue(PropertyInfo pinfo, string v)
        {
            Type t = pinfo.PropertyType;

            // Only the first attribute is consulted; one that is not EnumType, TimeSpanType or
            // TimeType leaves the property unchanged.
            object[] attributes = pinfo.GetCustomAttributes(false);
            var attrCount = attributes.Count();

            if (attrCount == 0)
            {
                if (pinfo.PropertyType == typeof(double))
                {
                    var val = DoubleConverter.Converter.Convert(v);

                    pinfo.SetValue(this, val, null);
                }
                else if (pinfo.PropertyType == typeof(DotNetDateTime))
                {
                    if (String.IsNullOrEmpty(v))
                        pinfo.SetValue(this, DateTime.MinValue, null);
                    else
                    {
                        var tmp = DotNetDateTime.ParseExact(v, "yyyyMMdd", null);
                        pinfo.SetValue(this, tmp, null);
                    }
                }
                else if (pinfo.PropertyType == typeof(int))
                {
                    // A blank becomes 0 before conversion, and digits are parsed with the
                    // invariant culture.
                    pinfo.SetValue(this, Convert.ChangeType(string.IsNullOrEmpty(v) ? "0" : v, pinfo.PropertyType, System.Globalization.CultureInfo.InvariantCulture), null);
                }
                else
                {
                    pinfo.SetValue(this, v, null);
                }
            }
            else
            {
                var attributeType = attributes[0].GetType();
                if (attributeType == typeof(EnumType))
                {
                    pinfo.SetValue(this, (attributes[0] as EnumType).getValue(v), null);
                }
                else if (attributeType == typeof(TimeSpanType))
                {
                    // A blank becomes 0 before Convert.ToInt32, as in the child-row path.
                    pinfo.SetValue(this, (attributes[0] as TimeSpanType).Convert(Convert.ToInt32(string.IsNullOrEmpty(v) ? "0" : v)), null);
                }
                else if (attributeType == typeof(TimeType))
                {
                    TimeType timeAttribute = attributes[0] as TimeType;

                    pinfo.SetValue(this, timeAttribute.ConvertToDateTime(v), null);
                }
            }
        }


        /// <summary>
        /// Does nothing in this class; being virtual, a derived bean can override it to fill the
        /// form's user data sources.
        /// </summary>
        public virtual void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            
        }
        /// <summary>
        /// Empty virtual hook with no behaviour here; derived beans may override it.
        /// </summary>
        public virtual void AfterLoadToFormAltefDataLoad(SAPbouiCOM.Form frm)
        {
            
        }
    }
}
