/*
 * Serializes a UDO bean into an XML string. A root element named after the UDO gets, in order, two
 * version stamps, key fields chosen by document type, the used properties, the user-defined fields
 * whose names start with "U_", and one collection element per child table. Values are written in
 * invariant culture. Null values, empty strings and sentinel dates become empty elements with
 * nil="true". Properties carrying an EnumType, TimeSpanType or TimeType attribute are converted by
 * that attribute, and child rows are rendered by each child bean's GetXML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.Core.DI;
using System.Reflection;
using System.Globalization;
using System.Xml.Linq;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI.Database;
using CylaLia.LabelPrinting.WebApiData;
using Newtonsoft.Json;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Core
{

    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        #region Common


        /// <summary>
        /// Builds the whole XML tree in memory and returns it through XDocument.ToString(), which
        /// yields indented XML without an XML declaration. When onlyFilledRows is true, child rows
        /// whose IsRowFilled() is false are left out; otherwise every child row is written.
        /// </summary>
        public string GetAsXMLIld(bool onlyFilledRows = true)
        {
            XDocument doc = new XDocument();
            XElement parentRow = new XElement(udoinformation.UdoName);
            doc.Add(parentRow);

            parentRow.Add(new XElement("U_PFVersion", VersionInfo.AssemblyVersion));
            parentRow.Add(new XElement("U_PFDBVersion", VersionInfo.DatabaseVersion));

            // Keys are read by reflection on the runtime type. If a concrete bean lacks the
            // looked-up property, GetProperty returns null and the GetValue call throws a
            // NullReferenceException.
            if (DocumentType == UDOTypes.Document)
            {
                PropertyInfo piDocEntry = this.GetType().GetProperty("DocEntry");
                parentRow.Add(new XElement("DocEntry", piDocEntry.GetValue(this, null)));

                PropertyInfo piSeries = this.GetType().GetProperty("Series");
                parentRow.Add(new XElement("Series", piSeries.GetValue(this, null)));
            }
            else
            {
                PropertyInfo piCode = this.GetType().GetProperty("Code");
                parentRow.Add(new XElement("Code", piCode.GetValue(this, null)));

                PropertyInfo piName = this.GetType().GetProperty("Name");
                parentRow.Add(new XElement("Name", piName.GetValue(this, null)));
            }

            foreach (PropertyInfo pi in udoinformation.usedProperties)
            {
                // These system-managed properties are never written, even when they appear in
                // usedProperties.
                if (!pi.Name.Equals("Instance") && !pi.Name.Equals("Handwrtten") && !pi.Name.Equals("Canceled") && !pi.Name.Equals("Transfered") && !pi.Name.Equals("LogInst") && !pi.Name.Equals("UpdateDate") && !pi.Name.Equals("UpdateTime"))
                {
                    // Attributes are searched in a fixed order: EnumType, then TimeSpanType, then
                    // TimeType. Only the first kind found is used, and attrList[0] selects the
                    // converter below.
                    object[] attrList = pi.GetCustomAttributes(typeof(EnumType), true);
                    if (attrList.Count() == 0)
                    {
                        attrList = pi.GetCustomAttributes(typeof(TimeSpanType), true);
                        if (attrList.Count() == 0)
                        {
                            attrList = pi.GetCustomAttributes(typeof(TimeType), true);
                        }
                    }

                    if (attrList.Count() == 0)
                    {
                        var value = pi.GetValue(this, null);
                        bool isStringType = pi.PropertyType == typeof(String);

                        // Strings are checked for emptiness as well as null, so "" and null both
                        // produce an element with nil="true" and no content.
                        if (value == null || (isStringType && String.IsNullOrEmpty((String)value)))
                        {
                            var xEl = new XElement(pi.Name);
                            xEl.SetAttributeValue("nil", true);
                            parentRow.Add(xEl);
                        }
                        else if (pi.PropertyType == typeof(DateTime))
                        {
                            DateTime te = (DateTime)value;
                            // MinValue and MaxValue mean "no date" and become nil. Other dates
                            // keep only the date part, so a value at 14:30 is written as just its
                            // yyyy-MM-dd day.
                            if (te == DateTime.MinValue || te == DateTime.MaxValue)
                            {
                                var xEl = new XElement(pi.Name);
                                xEl.SetAttributeValue("nil", true);
                                parentRow.Add(xEl);
                            }
                            else
                                parentRow.Add(new XElement(pi.Name, te.ToString("yyyy-MM-dd")));
                        }
                        else if (pi.PropertyType == typeof(double))
                        {
                            // The custom format keeps at most nine decimals and no exponent or
                            // grouping. For example, 3.0 gives "3", 1234.5 gives "1234.5", and
                            // 1E-22 gives "0".
                            var stringValue = String.Format(CultureInfo.InvariantCulture, "{0:0.#########}", (double)value);//to avoid E-> 0.1E-21
                            parentRow.Add(new XElement(pi.Name, stringValue));
                        }
                        else
                        {
                            // The remaining types are converted through IConvertible with
                            // invariant culture, so an int 5 gives "5" and a bool true gives
                            // "True".
                            parentRow.Add(new XElement(pi.Name, Convert.ChangeType(value, typeof(string), CultureInfo.InvariantCulture)));
                        }
                    }
                    else
                    {
                        Object obj = attrList[0];
                        Type t = obj.GetType();
                        if (t == typeof(EnumType))
                        {
                            // The property value is cast to int before mapping, so the property
                            // must hold an int-compatible value, such as an enum.
                            parentRow.Add(new XElement(pi.Name, ((EnumType)obj).getString((int)pi.GetValue(this, null))));
                        }
                        else if (t == typeof(TimeSpanType))
                        {
                            parentRow.Add(new XElement(pi.Name, ((TimeSpanType)obj).Convert((TimeSpan)pi.GetValue(this, null))));
                        }
                        else if (t == typeof(TimeType))
                        {
                            parentRow.Add(new XElement(pi.Name, ((TimeType)obj).ConvertToStringXML((DateTime)pi.GetValue(this, null))));
                        }
                    }
                }
            }

            // The filter tests the item's Name, not the lookup key, yet the key is used as the
            // element name.
            foreach (string item in UDFItems.getUDFNames())
            {
                dynamic i = UDFItems.Item(item).Value;
                if (UDFItems.Item(item).Name.StartsWith("U_"))
                {
                    // i is dynamic, so the comparison yields a dynamic result, and the casts turn
                    // it back into bool.
                    var valueIsNull = (bool)(i == null);
                    var defaultValueIsNull = (bool)(UDFItems.Item(item).DefaultValue == null);

                    if (valueIsNull && defaultValueIsNull)
                    {
                        XElement x = new XElement(item);
                        x.SetAttributeValue("nil", true);
                        parentRow.Add(x);
                        continue;
                    }

                    // A null value falls back to the field's default. A DateTime default is
                    // written as nil instead, and any other default is added as element content.
                    if (valueIsNull)
                    {
                        if ((bool)(UDFItems.Item(item).DefaultValue.GetType() == typeof(DateTime)))
                            parentRow.Add(new XElement(item, new XAttribute("nil", "true")));
                        else
                            parentRow.Add(new XElement(item, UDFItems.Item(item).DefaultValue));
                        continue;
                    }


                    // Doubles use the same nine-decimal, exponent-free format as the typed
                    // properties above.
                    if ((bool)(i.GetType() == typeof(double)))
                    {
                        var stringValue =
                            String.Format(CultureInfo.InvariantCulture, "{0:0.#########}", (double)i); //to avoid E-> 0.1E-21
                        parentRow.Add(new XElement(item, stringValue));
                        continue;
                    }

                    if ((bool)(i.GetType() == typeof(DateTime)))
                    {
                        var dateTimeValue = (DateTime)i;

                        // MinValue, MaxValue and the OLE Automation zero date, where ToOADate()
                        // returns 0, all count as empty dates.
                        if (dateTimeValue == DateTime.MinValue || dateTimeValue == DateTime.MaxValue || dateTimeValue.ToOADate() == 0)
                        {
                            parentRow.Add(new XElement(item, new XAttribute("nil", "true")));
                        }
                        else if (IsTime(UDFItems.Item(item)))
                        {
                            string time = TimeType.StaticConvertToStringXML(dateTimeValue);
                            parentRow.Add(new XElement(item, time));
                        }
                        else
                        {
                            parentRow.Add(new XElement(item, i.ToString("yyyy-MM-dd")));
                        }
                    }
                    else
                    {
                        // Any other type is converted invariantly. The value is read again from
                        // the item instead of using i.
                        parentRow.Add(new XElement(item, Convert.ChangeType(UDFItems.Item(item).Value, typeof(string), CultureInfo.InvariantCulture)));
                    }
                }
            }
            // Each key is the child table name, used for the wrapper name and the udoinformation
            // lookup. The value selects the child list in Childs.
            foreach (KeyValuePair<string, string> tableChild in ChildDictionary)
            {
                ChildBeans childList = (ChildBeans)Childs[tableChild.Value];
                // The "<Key>Collection" wrapper is added even when no rows are written, so every
                // child table appears in the output.
                XElement WrapperElement = new XElement(tableChild.Key + "Collection");

                // The column list is computed once per table and passed to every row's GetXML.
                PropertyInfo[] columnsChild = udoinformation.Childs[tableChild.Key].UsedProperties.ToArray();

                for (int index = 0; index < childList.Count; index++)
                {
                    if (onlyFilledRows)
                    {
                        if (childList.Childs[index].IsRowFilled())
                        {
                            WrapperElement.Add(((ChildBeans)childList.Childs[index]).GetXML(columnsChild, tableChild.Key));
                        }
                    }
                    else
                    {
                        WrapperElement.Add(((ChildBeans)childList.Childs[index]).GetXML(columnsChild, tableChild.Key));
                    }
                }

                parentRow.Add(WrapperElement);
            }

            string strXML = doc.ToString();

            return strXML;


        }
        #endregion

    }
}
