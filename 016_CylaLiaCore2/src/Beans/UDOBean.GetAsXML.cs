/*
 * Turns a UDO bean into an XML string whose root element carries the UDO's name. Key fields are
 * written first, then the bean's used properties, then user-defined fields whose item name starts
 * with "U_", and last one collection element per child table holding its rows. Empty values become
 * elements with a nil="true" attribute, doubles are written in invariant culture with up to nine
 * decimals, and dates as yyyy-MM-dd. Properties marked with EnumType, TimeSpanType or TimeType are
 * converted by that attribute instead.
 */
#region Using Directives

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Attributes;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

#endregion

namespace CylaLia.Core2.Beans
{
    public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
    {
        /// <summary>
        /// When onlyFilledRows is true, child rows whose IsRowFilled returns false are left out.
        /// The result is XDocument.ToString, which is indented text without an XML declaration.
        /// </summary>
        public string GetAsXML(bool onlyFilledRows = true)
        {
            XDocument xDocument = new XDocument();
            var root = new XElement(udoinformation.UdoName);

            xDocument.Add(root);
            // Document-type UDOs are keyed by DocEntry and Series, and all others by Code and
            // Name. The concrete bean type must expose these properties, because GetProperty
            // returns null for a missing one and GetValue would then throw.
            if (DocumentType == UDOTypes.Document)
            {
                var property1 = GetType().GetProperty("DocEntry");
                var property2 = GetType().GetProperty("Series");
                root.Add(new XElement("DocEntry", property1.GetValue(this, null)));
                root.Add(new XElement("Series", property2.GetValue(this, null)));
            }
            else
            {
                var property1 = GetType().GetProperty("Code");
                var property2 = GetType().GetProperty("Name");
                root.Add(new XElement("Code", property1.GetValue(this, null)));
                root.Add(new XElement("Name", property2.GetValue(this, null)));
            }
            foreach (var prop in udoinformation.usedProperties)
            {
                // Properties with these names are skipped entirely, so they never appear in the
                // output even when they hold a value.
                if (prop.Name.Equals("Instance") || prop.Name.Equals("Handwrtten") ||
                    prop.Name.Equals("Canceled") || prop.Name.Equals("Transfered") ||
                    prop.Name.Equals("LogInst") || prop.Name.Equals("UpdateDate") || prop.Name.Equals("UpdateTime"))
                    continue;

                // The attribute kinds are looked up in order EnumType, TimeSpanType, TimeType. The
                // first kind found decides the conversion, and only the first attribute of that
                // kind is used.
                var attributes = prop.GetCustomAttributes(typeof(EnumType), true);
                if (attributes.Count() == 0)
                {
                    attributes = prop.GetCustomAttributes(typeof(TimeSpanType), true);
                    if (attributes.Count() == 0)
                        attributes = prop.GetCustomAttributes(typeof(TimeType), true);
                }
                if (attributes.Count() == 0)
                {
                    var val = prop.GetValue(this, null);

                    bool isString = prop.PropertyType == typeof(string);

                    // An empty string is treated like null, so both give an element such as <Name
                    // nil="true" />. The attribute is plain "nil" with no namespace.
                    if (val == null || (isString && string.IsNullOrEmpty((string)val)))
                    {
                        XElement el1 = new XElement(prop.Name);
                        el1.SetAttributeValue(XName.Get("nil"), true);
                        root.Add(el1);
                    }
                    else
                        if (prop.PropertyType == typeof(DateTime))
                    {
                        DateTime inDate = (DateTime)val;

                        // MinValue and MaxValue stand for "no date", so default(DateTime) is
                        // written as nil. Any other value keeps only its date part.
                        if (inDate == DateTime.MinValue || inDate == DateTime.MaxValue)
                        {
                            XElement el1 = new XElement(prop.Name);
                            el1.SetAttributeValue(XName.Get("nil"), true);
                            root.Add(el1);
                        }
                        else
                            root.Add(new XElement(prop.Name, inDate.ToString("yyyy-MM-dd")));
                    }
                    else
                       if (prop.PropertyType == typeof(double))
                    {
                        // The pattern trims trailing zeros and rounds to nine decimals: 2.0 gives
                        // "2", 1.50 gives "1.5", and 0.1234567891 gives "0.123456789". Invariant
                        // culture keeps '.' as the decimal separator whatever the thread culture
                        // is.
                        string sTemp = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#########}", (double)val);
                        root.Add(new XElement(prop.Name, sTemp));
                    }
                    else
                        root.Add(new XElement(prop.Name, Convert.ChangeType(val, typeof(string), System.Globalization.CultureInfo.InvariantCulture)));
                }
                else
                {
                    var att = attributes[0];
                    var type = att.GetType();

                    // The attribute converts the raw value directly, and no nil element is
                    // produced on this path.
                    if (type == typeof(EnumType))
                        root.Add(new XElement(prop.Name, (att as EnumType).getString((int)prop.GetValue(this, null))));
                    else if (type == typeof(TimeSpanType))
                        root.Add(new XElement(prop.Name, (att as TimeSpanType).Convert((TimeSpan)prop.GetValue(this, null))));
                    else if (type == typeof(TimeType))
                        root.Add(new XElement(prop.Name, (att as TimeType).ConvertToStringXML((DateTime)prop.GetValue(this, null))));
                }
            }

            foreach (var name in UDFItems.getUDFNames())
            {
                var obj = UDFItems.Item(name).Value;
                // The filter checks the item's Name, while the element itself is named by the key
                // returned from getUDFNames.
                if (!UDFItems.Item(name).Name.StartsWith("U_"))
                    continue;

                bool wtf1 = (obj == null);
                bool wtf2 = (UDFItems.Item(name).DefaultValue == null);

                // A null value with no default gives nil. A null value with a default writes the
                // default, except that DateTime defaults are also written as nil.
                if (wtf1 && wtf2)

                {
                    XElement el1 = new XElement(name);
                    el1.SetAttributeValue(XName.Get("nil"), true);
                    root.Add(el1);
                }
                else
                   if (wtf1)
                {
                    if (UDFItems.Item(name).DefaultValue.GetType() == typeof(DateTime))
                        root.Add(new XElement(name, new XAttribute("nil", "true")));
                    else
                        root.Add(new XElement(name, UDFItems.Item(name).DefaultValue));
                }
                else
                {
                    if (obj.GetType() == typeof(double))
                    {
                        string sTemp = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.#########}", (double)obj);
                        root.Add(new XElement(name, sTemp));
                    }
                    else if (obj.GetType() == typeof(DateTime))
                    {
                        // Besides MinValue and MaxValue, a value whose ToOADate is 0 (the OLE
                        // Automation epoch) also counts as empty.
                        if ((DateTime)obj == DateTime.MinValue || (DateTime)obj == DateTime.MaxValue || ((DateTime)obj).ToOADate() == 0 || obj == null)
                            root.Add(new XElement(name, new XAttribute("nil", "true")));
                        else if (IsTime(UDFItems.Item(name)))
                        {
                            var dateTime = (DateTime)obj;

                            // Fields that IsTime reports as time fields use the time-only XML
                            // format instead of yyyy-MM-dd.
                            var time = CylaLia.Core2.DI.Attributes.TimeType.StaticConvertToStringXML(dateTime);

                            root.Add(new XElement(name, time));
                        }
                        else
                            root.Add(new XElement(name, (obj as DateTime?).Value.ToString("yyyy-MM-dd")));
                    }
                    else
                        root.Add(new XElement(name, Convert.ChangeType(UDFItems.Item(name).Value, typeof(string), System.Globalization.CultureInfo.InvariantCulture)));
                }
            }

            // ChildDictionary maps each child key to an index into Childs, and the wrapper is
            // named key plus "Collection", so the key "Lines" gives <LinesCollection>. The wrapper
            // is added even when no row qualifies.
            foreach (var ck in ChildDictionary)
            {
                var cb = Childs[ck.Value];
                var collection = new XElement(ck.Key + "Collection");
                // Every row of this child table receives the same property list and key, and uses
                // them to build its own row element.
                var properties = udoinformation.Childs[ck.Key].UsedProperties.ToArray();
                for (int i = 0; i < cb.Count; i++)
                {
                    if (onlyFilledRows)
                    {
                        if (((ChildBeans)cb.Childs[i]).IsRowFilled())
                        {
                            collection.Add(((ChildBeans)cb.Childs[i]).GetXML(properties, ck.Key));
                        }
                    }
                    else
                    {
                        collection.Add(((ChildBeans)cb.Childs[i]).GetXML(properties, ck.Key));
                    }
                }
                root.Add(collection);
            }
            string response = xDocument.ToString();

            return response;
        }
    }
}
