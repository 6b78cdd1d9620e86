/*
 * Copies data between an SAP Business One form's DB data sources and this bean. LoadFromFormOld
 * reads the header data source and one data source per child table, and turns each trimmed raw
 * string into a typed value. It picks the conversion by the property's CLR type or by its first
 * converter attribute, and fills properties, UDF items and child lines with RaiseEvents switched
 * off. The two LoadToForm overloads check the form's business object type and make each child
 * collection end with an unfilled row. They then call BeforeLoadToForm and hand the writing to
 * LoadToFromBodyNew or LoadToFormBodyNewMethodology.
 */
using System;
using System.Linq;
using System.Text;
using SAPbouiCOM;
using System.Reflection;
using System.Globalization;
using CylaLia.Core;
using CylaLia.Core.UI.Tools.Converters;
using CylaLia.Core.DI.Attributes;

using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// Fills this bean from the form: header fields only when itemstoLoad contains "header",
        /// child lines always, whatever itemstoLoad holds.
        /// </summary>
        public virtual void LoadFromFormOld(Form frm, string[] itemstoLoad)
        {
            // This is set before the type check, so LoadedFromUI stays true even when the check
            // below throws.
            LoadedFromUI = true;
            // This check is outside the try, so the UDOException reaches the caller directly and
            // is not shown on the status bar by the catch below.
            if (!frm.BusinessObject.Type.Equals(UDOCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("mwi33"), UDOCode);
            }
            try
            {
                // Events stay off while values are assigned; the finally block turns them back on
                // on every exit path.
                RaiseEvents = false;

                // The header table's data source is looked up under "@" plus the table name, the
                // SAP naming for user tables.
                DBDataSource header = frm.DataSources.DBDataSources.Item("@" + TableName);
                Type objType = GetType();
                BoFormMode formMode = frm.Mode;
                // Only add mode maps to Add; every other form mode, such as find or OK, maps to
                // Update.
                if (formMode.Equals(BoFormMode.fm_ADD_MODE))
                {
                    SupportedMethod = SupporteMethod.Add;
                }
                else
                {
                    SupportedMethod = SupporteMethod.Update;
                }
                // An empty header data source (Size 0) skips all header properties and header
                // UDFs.
                if (header.Size > 0 && itemstoLoad.Contains("header"))
                {
                    for (int i = 0; i < udoinformation.usedProperties.Count; i++)
                    {
                        PropertyInfo p = udoinformation.usedProperties[i];
                        String attname = p.Name;

                        // Read-only properties are skipped, so computed properties are never set
                        // from the form.
                        if (p.CanWrite == false) continue;
                        // The header always has a single record, so row 0 is read.
                        String val = header.GetValue(attname, 0).Trim();
                        Type t = p.PropertyType;
                        object[] attributes = p.GetCustomAttributes(false);
                        // Properties with no attributes are converted by CLR type; otherwise only
                        // the first attribute decides the conversion.
                        if (attributes.Count() == 0)
                        {
                            if (p.PropertyType == typeof(double))
                            {
                                double v = DoubleConverter.Converter.Convert(val); p.SetValue(this, v, null);
                            }
                            else if (p.PropertyType == typeof(DateTime))
                            {
                                // An empty string sets the property to null instead of trying to
                                // parse it.
                                if (String.IsNullOrEmpty(val)) p.SetValue(this, null, null); else
                                {
                                    // Non-empty dates must be exactly eight digits in yyyyMMdd
                                    // order; any other shape makes ParseExact throw, and the
                                    // exception is wrapped by the catch below.
                                    DateTime d = DateTime.ParseExact(val, "yyyyMMdd", null);
                                    p.SetValue(this, d, null);
                                }
                            }
                            else if (p.PropertyType == typeof(int))
                            {
                                // An empty int field becomes "0" before conversion, so a blank
                                // cell yields 0 instead of a format error; the invariant culture
                                // keeps parsing independent of the user's locale.
                                p.SetValue(this, Convert.ChangeType((String.IsNullOrEmpty(val) ? "0" : val), p.PropertyType, CultureInfo.InvariantCulture), null);
                            }
                            else
                            {
                                // All other property types get the trimmed string as it is.
                                p.SetValue(this, val, null);
                            }
                        }
                        else
                        {
                            // If the first attribute is none of these three converter types, the
                            // property keeps its current value.
                            Type objectType = attributes[0].GetType();
                            if (objectType == typeof(EnumType))
                            {
                                p.SetValue(this, (attributes[0] as EnumType).getValue(val), null);
                            }
                            else if (objectType == typeof(TimeSpanType))
                            {
                                // The stored value is an integer, and an empty one is treated as 0
                                // before TimeSpanType.Convert runs.
                                p.SetValue(this, (attributes[0] as TimeSpanType).Convert(Convert.ToInt32(String.IsNullOrEmpty(val) ? "0" : val)), null);
                            }
                            else if (objectType == typeof(TimeType))
                            {
                                TimeType tt = attributes[0] as TimeType;
                                p.SetValue(this, tt.ConvertToDateTime(val), null);
                            }
                        }
                    }
                    // Header UDF items are read by their own names from the same header row, with
                    // the same blank-to-default rules as properties.
                    foreach (var item in (_IUDFItems as UDFItems).Items)
                    {
                        UDFItem theAttribute = (UDFItem)item.Value;
                        string val = header.GetValue(theAttribute.Name, 0).Trim();
                        // UDFs whose value type is not Int32, DateTime, Double or String are left
                        // unchanged.
                        if (theAttribute.GetValueType() == typeof(Int32))
                        {
                            theAttribute.Value = Convert.ChangeType((String.IsNullOrEmpty(val) ? "0" : val), typeof(Int32), CultureInfo.InvariantCulture);
                        }
                        else if (theAttribute.GetValueType() == typeof(DateTime))
                        {
                            // Time UDFs are stored as integers and converted by TimeType; date
                            // UDFs are parsed as yyyyMMdd.
                            if (theAttribute.time)
                            {
                                if (String.IsNullOrEmpty(val))
                                {
                                    // Unlike the DateTime properties above, which become null, an
                                    // empty UDF date or time becomes DateTime.MinValue.
                                    theAttribute.Value = DateTime.MinValue;
                                }
                                else
                                {
                                    theAttribute.Value = TimeType.StaticConvertToDateTime(Convert.ToInt32(val));
                                }
                            }
                            else
                            {
                                if (String.IsNullOrEmpty(val))
                                {
                                    theAttribute.Value = DateTime.MinValue;
                                }
                                else
                                {
                                    DateTime d = DateTime.ParseExact(val, "yyyyMMdd", null);
                                    theAttribute.Value = d;
                                }
                            }
                        }
                        else if (theAttribute.GetValueType() == typeof(Double))
                        {
                            double v = DoubleConverter.Converter.Convert(val);
                            theAttribute.Value = v;
                        }
                        else if (theAttribute.GetValueType() == typeof(String))
                        {
                            theAttribute.Value = val;
                        }

                    }
                }

                // Each entry maps a child table name (Key) to the form item id (Value) that also
                // indexes Childs.
                foreach (var child in ChildDictionary)
                {
                    UDOChildInfo udo_child_info = udoinformation.Childs[child.Key];
                    DBDataSource lines = frm.DataSources.DBDataSources.Item("@" + child.Key);
                    // Resetting Offset puts the data source on its first record before the rows
                    // are read by index.
                    lines.Offset = 0;

                    Matrix matrix = null;
                    // A missing item makes Item throw; the empty catch leaves matrix null so the
                    // data source is read as it stands.
                    try
                    {
                        if (frm.Items.Item(child.Value).Type == BoFormItemTypes.it_MATRIX) matrix = frm.Items.Item(child.Value).Specific as Matrix;
                    }
                    catch
                    {

                    }
                    if (matrix != null)
                    {
                        // Flushing copies edits still held in the matrix cells into the data
                        // source, so the rows read below match the screen.
                        matrix.FlushToDataSource();
                    }

                    ChildBeans child_dataset = Childs[child.Value];
                    child_dataset.GetType();
                    // One bean line per data source row: with 3 rows, row 0 goes to the existing
                    // child and rows 1 and 2 each call Add first. With 0 rows, the child is left
                    // untouched.
                    for (Int32 i = 0; i < lines.Size; i++)
                    {
                        object actual_line_dataset = null;
                        if (i == 0)
                        {
                            // if first row - we already have one generic child
                            actual_line_dataset = child_dataset;
                        }
                        else
                        {
                            child_dataset.Add();
                            // CurrentChild is taken right after Add as the line just appended.
                            actual_line_dataset = child_dataset.CurrentChild;
                        }
                        (actual_line_dataset as ChildBeans).RaiseEvents = false;
                        // Only writable properties whose names start with "U_" are loaded for
                        // lines.
                        foreach (PropertyInfo p in udo_child_info.UsedProperties.Where(p => p.Name.StartsWith("U_") && p.CanWrite))
                        {
                            String attname = p.Name;
                            String val = lines.GetValue(attname, i).Trim();
                            if (attname == "U_LineNum")
                            {
                                // LineNum is never left at 0: an empty or "0" value becomes 1, and
                                // the other conversion rules are skipped for this property.
                                p.SetValue(actual_line_dataset, Convert.ChangeType((String.IsNullOrEmpty(val) || val == "0" ? "1" : val), p.PropertyType, CultureInfo.InvariantCulture), null); continue;
                            }
                            object[] attributes = p.GetCustomAttributes(false);
                            if (attributes.Count() == 0)
                            {
                                if (p.PropertyType == typeof(double))
                                {
                                    double v = DoubleConverter.Converter.Convert(val); p.SetValue(actual_line_dataset, v, null);
                                }
                                else if (p.PropertyType == typeof(DateTime))
                                {
                                    if (String.IsNullOrEmpty(val)) p.SetValue(actual_line_dataset, null, null); else
                                    {
                                        DateTime d = DateTime.ParseExact(val, "yyyyMMdd", null);
                                        p.SetValue(actual_line_dataset, d, null);
                                    }
                                }
                                else if (p.PropertyType == typeof(Int32))
                                {
                                    p.SetValue(actual_line_dataset, Convert.ChangeType((String.IsNullOrEmpty(val) ? "0" : val), p.PropertyType, CultureInfo.InvariantCulture), null);
                                }
                                else
                                {
                                    p.SetValue(actual_line_dataset, val, null);
                                }
                            }
                            else
                            {
                                Type objectType = attributes[0].GetType();
                                if (objectType == typeof(EnumType))
                                {
                                    p.SetValue(actual_line_dataset, (attributes[0] as EnumType).getValue(val), null);
                                }
                                else if (objectType == typeof(TimeSpanType))
                                {
                                    p.SetValue(actual_line_dataset, (attributes[0] as TimeSpanType).Convert(Convert.ToInt32(String.IsNullOrEmpty(val) ? "0" : val)), null);
                                }
                                else if (objectType == typeof(TimeType))
                                {
                                    TimeType tt = attributes[0] as TimeType;
                                    p.SetValue(actual_line_dataset, tt.ConvertToDateTime(val), null);
                                }
                            }
                        }


                        // Each line's own UDF items are read from row i, following the same type
                        // rules as the header UDFs.
                        foreach (var item in ((UDFItems)(actual_line_dataset as ChildBeans)._UDFItems).Items)
                        {
                            UDFItem theAttribute = (UDFItem)item.Value;
                            string val = lines.GetValue(theAttribute.Name, i).Trim();
                            if (theAttribute.GetValueType() == typeof(Int32))
                            {
                                theAttribute.Value = Convert.ChangeType((String.IsNullOrEmpty(val) ? "0" : val), typeof(Int32), CultureInfo.InvariantCulture);
                            }
                            else if (theAttribute.GetValueType() == typeof(DateTime))
                            {
                                if (theAttribute.time)
                                {
                                    if (String.IsNullOrEmpty(val))
                                    {
                                        // As in the header, a blank time becomes
                                        // DateTime.MinValue.
                                        theAttribute.Value = DateTime.MinValue;
                                    }
                                    else
                                    {
                                        theAttribute.Value = TimeType.StaticConvertToDateTime(Convert.ToInt32(val));
                                    }
                                }
                                else
                                {
                                    if (String.IsNullOrEmpty(val))
                                    {
                                        theAttribute.Value = DateTime.MinValue;
                                    }
                                    else
                                    {
                                        DateTime d = DateTime.ParseExact(val, "yyyyMMdd", null);
                                        theAttribute.Value = d;
                                    }
                                }
                            }
                            else if (theAttribute.GetValueType() == typeof(Double))
                            {
                                double v = DoubleConverter.Converter.Convert(val);
                                theAttribute.Value = v;
                            }
                            else if (theAttribute.GetValueType() == typeof(String))
                            {
                                theAttribute.Value = val;
                            }
                        }

                        (actual_line_dataset as ChildBeans).RaiseEvents = true;
                    }
                }
            }
            catch (Exception e)
            {
                // The exact type comparison means only a plain UDOException goes to _Error and the
                // status bar and is swallowed; any other exception, including a subclass, is
                // rethrown wrapped with the same message.
                if (e.GetType() == typeof(UDOException))
                {
                    _Error = e.Message;
                    ConnectionHolder.Application.StatusBar.SetText(_Error, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
                }
                else
                {
                    throw new System.Exception(e.Message, e);
                }
            }
            finally
            {
                // The bean's events are back on even when loading failed; each child line turns
                // its own events back on only after it loads without error.
                RaiseEvents = true;
            }

        }
        /// <summary>
        /// Same preconditions as the overload without LoadOnlyUpdatedRows. This one always uses
        /// LoadToFromBodyNew, whatever NewMechanism is, and does not call AfterLoadToForm.
        /// </summary>
        public virtual void LoadToForm(Form frm, string[] itemstoLoad, Boolean LoadOnlyUpdatedRows)
        {
            LoadedFromUI = true;
            // The type check is outside the try, so its UDOException is not passed through the
            // catch.
            if (!frm.BusinessObject.Type.Equals(UDOCode))
            {
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("mwi33"), UDOCode);
            }
            try
            {
                // A blank row is appended to each child whose last line is filled, so the form
                // shows an empty line for new entry. This indexes Count - 1, so each child
                // collection must hold at least one line.
                foreach (var child in ChildDictionary.Values)
                {
                    if ((Childs[child].Childs[Childs[child].Count - 1] as ChildBeans).IsRowFilled())
                    {
                        Childs[child].Add();
                    }
                }

                // BeforeLoadToForm runs while events are still on, so changes it makes can still
                // raise events.
                BeforeLoadToForm(frm);
                RaiseEvents = false;
                LoadToFromBodyNew(frm, itemstoLoad, false);
            }
            catch (Exception e)
            {
                // The exception is rethrown as it is, without wrapping.
                throw e;
            }
            finally
            {
                RaiseEvents = true;
            }
        }
        /// <summary>
        /// Writes the bean to the form, choosing the body method by NewMechanism and ending with
        /// AfterLoadToForm.
        /// </summary>
        public virtual void LoadToForm(Form frm, string[] itemstoLoad)
        {
            LoadedFromUI = true;
            if (!frm.BusinessObject.Type.Equals(UDOCode))
            {
                // Raised outside the try, so callers receive a UDOException and not the wrapped
                // Exception below.
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("mwi33"), UDOCode);
            }
            try
            {
                foreach (var child in ChildDictionary.Values)
                {
                    // The last line is checked before loading, so at most one blank row is added
                    // per child on each call.
                    if ((Childs[child].Childs[Childs[child].Count - 1] as ChildBeans).IsRowFilled())
                    {
                        Childs[child].Add();
                    }
                }

                // As in the other overload, this hook runs before events are switched off.
                BeforeLoadToForm(frm);
                RaiseEvents = false;
                if (NewMechanism)
                    LoadToFormBodyNewMethodology(frm, itemstoLoad, false);
                else
                    LoadToFromBodyNew(frm, itemstoLoad, false);
                // AfterLoadToForm runs only when the body load succeeded, and events are still off
                // while it runs.
                AfterLoadToForm(frm, itemstoLoad);
            }
            catch (Exception e)
            {
                // Every failure inside the try reaches the caller as a plain Exception that wraps
                // the original, so callers must read InnerException to find a UDOException.
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Events are switched back on even when loading or AfterLoadToForm failed.
                RaiseEvents = true;
            }

        }
    }
}
