/*
 * Loads one UDO record by key through the company's general service, parses the returned
 * GeneralData as XML and copies each element's value onto the writable property or user-defined
 * field of the same name. Child tables listed in ChildDictionary are rebuilt row by row from their
 * "Collection" elements. Properties marked with TimeType, EnumType or TimeSpanType go through that
 * attribute's converter, and the rest use Convert.ChangeType with the invariant culture.
 * RaiseEvents is off while values are filled and turned back on afterwards. The COM objects
 * obtained along the way are passed to Memory.ReleaseComObject in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.BaseLayer.DI;
using System.Reflection;
using CylaLia.Core2.DI.Attributes;
using CylaLia.Core2.DI.Tools;
using System.Xml.Linq;
using PostSharp;
using PostSharp.Aspects;
using PostSharp.Reflection;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.Connection;

namespace CylaLia.Core2.Beans
{
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        /// <summary>
        /// Reads val as an HHMM clock value on today's date. For example, 1430 gives Floor(14.3) =
        /// 14 hours plus 1430 % 100 = 30 minutes, so the result is 14:30 today.
        /// </summary>
        DateTime ConvertToDateTime(int val)
        {
            DateTime dtToday = DateTime.Today;
            dtToday = dtToday.AddHours(Math.Floor((double)val / 100));
            DateTime dtResult = dtToday.AddMinutes(val % 100);
            return dtResult;
        }
        /// <summary>
        /// Returns 0 when the load finishes, and failures surface as exceptions. Document-type UDOs
        /// are looked up by DocEntry and all others by Code.
        /// </summary>
        public int GetByKeyXML(string key)
        {
            var company = ConnectionHolder.GetCompany(Token);
            var generalService = company.GetCompanyService().GetGeneralService(UDOCode);
            var para = (GeneralDataParams)generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
            try
            {
                if (DocumentType == UDOTypes.Document)
                {
                    para.SetProperty("DocEntry", key);
                }
                else
                {
                    para.SetProperty("Code", key);
                }
                // Switched off before any setter runs so the load is not reported as a user
                // change. It is switched back on only at the end of a load that completes.
                RaiseEvents = false;

                GeneralData genData = null;
                XDocument xml = null;
                try
                {
                    genData = generalService.GetByParams(para);
                    // The XML string is taken before the finally block releases genData, so the
                    // parsed XDocument stays usable after the release.
                    xml = XDocument.Parse(genData.ToXMLString());
                }
                finally
                {
                    // genData is still null here if GetByParams threw, and it is passed to the
                    // release call anyway.
                    Memory.ReleaseComObject(genData);
                }


                // Matching against XML element local names is by exact, case-sensitive property
                // name.
                PropertyInfo[] properties = GetType().GetProperties();
                var propertyNames = properties.Select(p => p.Name);
                var udfNames = UDFItems.getUDFNames();

                // The root element must be named TableName. Elements ending in "Collection" are
                // child tables and are handled in the next loop. A name that matches both a
                // property and a UDF goes to the property.
                foreach (var item in xml.Element(TableName).Elements().Where(p => !p.Name.LocalName.EndsWith("Collection")))
                {
                    if (propertyNames.Contains(item.Name.LocalName))
                    {
                        PropertyInfo o = properties.First(p => p.Name == item.Name.LocalName);
                        if (o.CanWrite)
                        {
                            var timeType = o.GetCustomAttributes(typeof(TimeType), false);
                            var enumType = o.GetCustomAttributes(typeof(EnumType), false);
                            var timeSpanType = o.GetCustomAttributes(typeof(TimeSpanType), false);

                            // A converter attribute is used only when exactly one instance of it
                            // is present, checked in the order time, enum, time span.
                            if (timeType.Count() == 1)
                            {
                                o.SetValue(this, (timeType[0] as TimeType).ConvertToDateTime(Convert.ToInt32(item.Value)), null);
                            }
                            else if (enumType.Count() == 1)
                            {
                                o.SetValue(this, (enumType[0] as EnumType).getValue(item.Value), null);
                            }
                            else if (timeSpanType.Count() == 1)
                            {
                                o.SetValue(this, (timeSpanType[0] as TimeSpanType).Convert(Convert.ToInt32(item.Value)), null);
                            }
                            else
                            {
                                // The invariant culture keeps parsing independent of the thread
                                // culture. For example, "12.5" becomes 12.5 for a decimal property
                                // even under a comma-decimal culture.
                                o.SetValue(this, Convert.ChangeType(item.Value, o.PropertyType, System.Globalization.CultureInfo.InvariantCulture), null);
                            }
                        }
                    }
                    else if (udfNames.Contains(item.Name.LocalName))
                    {
                        UDFItems.Item(item.Name.LocalName).Value = Convert.ChangeType(item.Value, UDFItems.Item(item.Name.LocalName).GetValueType(), System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                // The key is the XML child table name, found as Key + "Collection", and the value
                // is the index into Childs.
                foreach (KeyValuePair<string, string> element in this.ChildDictionary)
                {
                    var childElement = xml.Descendants(element.Key + "Collection").FirstOrDefault();
                    var currentChild = Childs[element.Value];
                    PropertyInfo[] childProps = currentChild.GetType().GetProperties();
                    var childPropNames = childProps.Select(p => p.Name);
                    var childUDFNames = currentChild.UDFItems.getUDFNames();

                    // Only the first existing row is kept, and it receives the first XML row. With
                    // two XML rows: row 0 is filled, Add appends row 1, row 1 is filled, and Add
                    // appends row 2, which stays unfilled. The collection therefore ends with one
                    // more row than the XML holds.
                    while (currentChild.Count > 1)
                    {
                        currentChild.Childs.RemoveAt(1);
                    }
                    var currentChildBean = (ChildBeans)currentChild.Childs[0];
                    foreach (var child in childElement.Elements())
                    {
                        currentChildBean.RaiseEvents = false;
                        foreach (var item in child.Elements())
                        {
                            if (childPropNames.Contains(item.Name.LocalName))
                            {
                                PropertyInfo o = childProps.First(p => p.Name == item.Name.LocalName);
                                if (o.CanWrite)
                                {

                                    var timeType = o.GetCustomAttributes(typeof(TimeType), false);
                                    var enumType = o.GetCustomAttributes(typeof(EnumType), false);
                                    var timeSpanType = o.GetCustomAttributes(typeof(TimeSpanType), false);
                                    if (timeType.Count() == 1)
                                    {
                                        o.SetValue(currentChildBean, (timeType[0] as TimeType).ConvertToDateTime(Convert.ToInt32(item.Value)), null);
                                    }
                                    else if (enumType.Count() == 1)
                                    {
                                        o.SetValue(currentChildBean, (enumType[0] as EnumType).getValue(item.Value), null);
                                    }
                                    else if (timeSpanType.Count() == 1)
                                    {
                                        // An empty value is read as 0 before the time span
                                        // conversion.
                                        o.SetValue(currentChildBean, (timeSpanType[0] as TimeSpanType).Convert(Convert.ToInt32(string.IsNullOrEmpty(item.Value) ? "0" : item.Value)), null);
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // An element carrying any attribute sets the property
                                            // to null instead of converting its text. Any
                                            // conversion error is swallowed, which leaves the
                                            // property at its previous value.
                                            if (item.HasAttributes) o.SetValue(currentChildBean, null, null);
                                            else o.SetValue(currentChildBean, Convert.ChangeType(item.Value, o.PropertyType, System.Globalization.CultureInfo.InvariantCulture), null);
                                        }
                                        catch { }
                                    }
                                }
                            }
                            else if (childUDFNames.Contains(item.Name.LocalName))
                            {
                                currentChildBean.UDFItems.Item(item.Name.LocalName).Value = Convert.ChangeType(item.Value, currentChildBean.UDFItems.Item(item.Name.LocalName).GetValueType(), System.Globalization.CultureInfo.InvariantCulture);
                            }
                        }
                        // Add appends a new row, and the next line points currentChildBean at it
                        // so the following XML row fills that row.
                        currentChild.Add();
                        currentChildBean.RaiseEvents = true;
                        currentChildBean = (ChildBeans)currentChild.Childs[currentChild.Count - 1];
                    }
                }
                // Marks the loaded bean so that its next save is an update.
                SupportedMethod = SupporteMethod.Update;
                RaiseEvents = true;
                return 0;
            }
            finally
            {
                // Runs whether the load succeeds or throws.
                Memory.ReleaseComObject(para);
                Memory.ReleaseComObject(generalService);
            }
        }

        /// <summary>
        /// Virtual hook with an empty body, so the base class does nothing with the manager.
        /// </summary>
        protected virtual void ChangeExchangelayer(IExchangeDataManager manager)
        {

        }
    }
}
