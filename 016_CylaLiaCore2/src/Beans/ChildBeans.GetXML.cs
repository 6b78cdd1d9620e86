/*
 * Serialises the bean's chosen properties and then all of its user-defined fields (UDFItems) into
 * one XML element whose children are named after each property or field. Values are written as
 * text: numbers and dates use invariant formats, attribute-tagged properties use their attribute's
 * converter, and missing or extreme values become empty elements marked nil="true".
 */
using CylaLia.Core2.DI;
using CylaLia.Core2.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace CylaLia.Core2.Beans
{
    public partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
		[Log]
        internal XElement GetXML(PropertyInfo[] propstoinsert, string elemname)
        {
            XElement result = new XElement(elemname);
			
            foreach (PropertyInfo property in propstoinsert)
            {
                object[] enums = property.GetCustomAttributes(typeof(EnumType), true);
				// Attribute lookup is ordered: EnumType wins, then TimeSpanType, then TimeType.
				if (enums.Count() == 0) {
					enums = property.GetCustomAttributes(typeof(TimeSpanType), true);
					if (enums.Count() == 0) enums = property.GetCustomAttributes(typeof(TimeType), true);
				}
                // The else further down pairs with this outer if, because the inner chain ends in
                // its own else.
                if (enums.Count() == 0)
			    if(property.PropertyType == typeof(double))
				{
					double x = (double)property.GetValue(this, null);
					// Up to nine decimals, trailing zeros dropped, always a dot: 2.50 gives "2.5"
					// and 1.0 gives "1".
					string strVal = String.Format(CultureInfo.InvariantCulture, "{0:0.#########}", x );
					result.Add(new XElement(property.Name, strVal));
				}
				else if(property.PropertyType == typeof(DateTime))
				{
					DateTime dateValue = (DateTime)property.GetValue(this, null);
					// Min and max dates stand for "no date" and are written as empty nil elements;
					// other dates keep only the date part.
					if (dateValue == DateTime.MinValue || dateValue == DateTime.MaxValue ) {
						XElement d = new XElement(property.Name);
						d.SetAttributeValue("nil", true);
						result.Add(d);
					} else result.Add(new XElement(property.Name, dateValue.ToString("yyyy-MM-dd")));
				}
				else result.Add(new XElement(property.Name, Convert.ChangeType(property.GetValue(this, null), typeof(string), CultureInfo.InvariantCulture)));
                else
                {
                    // Only the first matching attribute is used.
                    object attribute = enums[0];
					Type aType = attribute.GetType();
					// The property value is unboxed as int before the enum lookup.
					if (aType == typeof(EnumType))result.Add(new XElement(property.Name, ((EnumType)attribute).getString((int)property.GetValue(this, null))));
					else if (aType == typeof(TimeSpanType)) result.Add(new XElement(property.Name, ((TimeSpanType)attribute).Convert((TimeSpan)property.GetValue(this, null))));
					else if (aType == typeof(TimeType)) result.Add(new XElement(property.Name, ((TimeType)attribute).ConvertToStringXML((DateTime)property.GetValue(this, null))));
					else result.Add(new XElement(property.Name, Convert.ChangeType(property.GetValue(this, null), typeof(string), CultureInfo.InvariantCulture)));
                }
            }
            foreach (var UDFName in UDFItems.getUDFNames())
            {
                dynamic value = UDFItems.Item(UDFName).Value;
				// isdefaultvalue is true when the field has no default, so both nulls together
				// mean nil.
				bool isnull = value == null, isdefaultvalue = UDFItems.Item(UDFName).DefaultValue == null;
				if (isnull && isdefaultvalue) {  XElement udf = new XElement(UDFName); udf.SetAttributeValue("nil", true); result.Add(udf);}				
                else if (isnull) 
                {
					// A null date field is nil even if it has a default; other null fields fall
					// back to their default.
					if (UDFItems.Item(UDFName).GetValueType() == typeof(DateTime)) result.Add(new XElement(UDFName, new XAttribute("nil", "true")));
					else result.Add(new XElement(UDFName, UDFItems.Item(UDFName).DefaultValue));
                }
                else
                {
                    if (value.GetType()  == typeof(double))
                    {
                        result.Add(new XElement(UDFName, String.Format(CultureInfo.InvariantCulture,"{0:0.#########}", (double) value)));
                    }
                    else if (value.GetType() == typeof(DateTime))
                    {
                        // value is dynamic, so these comparisons bind at runtime; a date whose OLE
                        // Automation value is zero also counts as empty.
                        if (value == DateTime.MaxValue || value == DateTime.MaxValue || ((DateTime)value).ToOADate() == 0 || value == null)
                        {
                            result.Add(new XElement(UDFName, new XAttribute("nil", "true")));
                        }
                        else if (UDFItems.Item(UDFName).IsTime)
                        {
                            result.Add(new XElement(UDFName, TimeType.StaticConvertToStringXML(value)));
                        }
                        else
                        {
                            result.Add(new XElement(UDFName, value.ToString("yyyy-MM-dd")));
                        }
                    }
                    else
                    {
                        // Any other type goes in as the raw value, leaving its text form to
                        // XElement.
                        result.Add(new  XElement(UDFName, UDFItems.Item(UDFName).Value));
                    }
                }
            }
            return result;
        }  
    }
}
