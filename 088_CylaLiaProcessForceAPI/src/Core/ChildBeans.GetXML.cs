/*
 * Builds an XML element from this child bean: each property passed in becomes a child element
 * named after the property, and then each UDF item becomes a further child element. A property's
 * text is chosen first by an EnumType, TimeSpanType or TimeType attribute on it, and otherwise by
 * its property type. Empty dates are written as elements that carry a "nil" attribute instead of
 * text. Doubles and general values are formatted with the invariant culture.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using CylaLia.Core.DI.Database;

using CylaLia.Core.DI.Attributes;
using System.Reflection;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Core
{
    internal partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        /// <summary>
        /// The "nil" marker is written without a namespace, as the readers (UDOBean.16) look it up.
        /// </summary>
        private static readonly XNamespace Ns = XNamespace.None;

        /// <summary>
        /// Child elements appear in the order of propstoinsert, followed by the UDFs in the order
        /// getUDFNames returns them; elemname names the returned root.
        /// </summary>
        internal XElement GetXML(PropertyInfo[] propstoinsert, string elemname)
        {
            XElement elem = new XElement(elemname);

            foreach (PropertyInfo prop in propstoinsert)
            {
                // The attribute kinds are tried in a fixed order (EnumType, then TimeSpanType,
                // then TimeType), so only the first kind found is used, and of that kind only the
                // first instance.
                object[] attribs = prop.GetCustomAttributes(typeof(EnumType), true);
                object o;
                if (attribs.Count() == 0)
                {
                    attribs = prop.GetCustomAttributes(typeof(TimeSpanType), true);
                    if (attribs.Count() == 0)
                    {
                        attribs = prop.GetCustomAttributes(typeof(TimeType), true);
                    }
                }
                if (attribs.Count() == 0)
                {
                    if (prop.PropertyType == typeof(double))
                    {
                        double d = (double)prop.GetValue(this, null);
                        // The pattern keeps up to nine decimals and drops trailing zeros: 2.50
                        // gives "2.5", 3.0 gives "3", 0.1234567891234 gives "0.123456789"; the
                        // invariant culture keeps '.' as the separator.
                        string runoutnumber = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#########}", d);
                        elem.Add(new XElement(prop.Name, runoutnumber));
                    }
                    else if (prop.PropertyType == typeof(DateTime))
                    {
                        DateTime date = (DateTime)prop.GetValue(this, null);
                        // Both DateTime.MinValue and DateTime.MaxValue count as no date; any other
                        // value is written as its date part only, with the time dropped.
                        if (date == DateTime.MinValue || date == DateTime.MaxValue)
                        {
                            XElement xelement = new XElement(prop.Name);
                            xelement.SetAttributeValue(Ns + "nil", true);
                            elem.Add(xelement);
                        }
                        else
                            elem.Add(new XElement(prop.Name, date.ToString("yyyy-MM-dd")));
                    }
                    else
                        elem.Add(new XElement(prop.Name, Convert.ChangeType(prop.GetValue(this, null), typeof(String), CultureInfo.InvariantCulture)));
                }
                else
                {
                    o = attribs[0];
                    Type type = o.GetType();
                    if (type == typeof(EnumType))
                    {
                        // The property value is unboxed to int and turned into its string by the
                        // attribute.
                        XElement xelement = new XElement(prop.Name, ((EnumType)o).getString((int)prop.GetValue(this, null)));
                        elem.Add(xelement);
                    }
                    else if (type == typeof(TimeSpanType))
                    {
                        XElement xelement = new XElement(prop.Name, ((TimeSpanType)o).Convert((TimeSpan)prop.GetValue(this, null)));
                        elem.Add(xelement);
                    }
                    else if (type == typeof(TimeType))
                    {
                        XElement xelement = new XElement(prop.Name, ((TimeType)o).ConvertToStringXML((DateTime)prop.GetValue(this, null)));
                        elem.Add(xelement);
                    }
                    else
                        elem.Add(new XElement(prop.Name, Convert.ChangeType(prop.GetValue(this, null), typeof(String), CultureInfo.InvariantCulture)));
                }
            }
            // Each UDF is handled in one of these cases: no value and no default gives nil; a
            // missing value falls back to the default, except for DateTime UDFs, which get nil; a
            // set value is formatted by its runtime type.
            foreach (string name in this.UDFItems.getUDFNames())
            {
                if (this.UDFItems.Item(name).Value == null && this.UDFItems.Item(name).DefaultValue == null)
                {
                    XElement xelement = new XElement(name);
                    xelement.SetAttributeValue(Ns + "nil", true);
                    elem.Add(xelement);
                }
                else if (this.UDFItems.Item(name).Value == null)
                {
                    // A DateTime UDF without a value is written as nil even when it has a default.
                    if (this.UDFItems.Item(name).GetValueType() == typeof(DateTime))
                        elem.Add(new XElement(name, new XAttribute(Ns + "nil", "true")));
                    else
                        elem.Add(new XElement(name, this.UDFItems.Item(name).DefaultValue));
                }
                else
                    if (this.UDFItems.Item(name).Value.GetType() == typeof(Double))
                    elem.Add(new XElement(name, String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#########}", (Double)this.UDFItems.Item(name).Value))); 
                else if (this.UDFItems.Item(name).Value.GetType() == typeof(DateTime))
                {
                    dynamic monthMinVal = this.UDFItems.Item(name).Value;
                    // ToOADate returns 0 for DateTime.MinValue, so this test covers the same
                    // MinValue/MaxValue empty dates as the property branch above.
                    if (monthMinVal == DateTime.MaxValue || ((DateTime)monthMinVal).ToOADate() == 0)
                    {
                        elem.Add(new XElement(name, new XAttribute(Ns + "nil", "true")));
                    }
                    else if (this.UDFItems.Item(name).IsTime)
                        elem.Add(new XElement(name, TimeType.StaticConvertToStringXML(this.UDFItems.Item(name).Value)));
                    else
                        elem.Add(new XElement(name, ((DateTime)this.UDFItems.Item(name).Value).ToString("yyyy-MM-dd")));
                }
                else
                    elem.Add(new XElement(name, this.UDFItems.Item(name).Value));
            }

            // Nothing is cached; each call rebuilds the element from the current property and UDF
            // values.
            return elem;
        }
    }
}
