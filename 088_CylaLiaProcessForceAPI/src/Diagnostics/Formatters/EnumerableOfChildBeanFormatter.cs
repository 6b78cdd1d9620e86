/*
 * Renders a sequence of child beans for logging as one XML string inside square brackets. Each
 * bean becomes an element named after its runtime type, holding one child element per field read
 * from source.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Formatters;

namespace CylaLia.ProcessForce.API.Diagnostics.Formatters
{
    public class EnumerableOfChildBeanFormatter<T> : Formatter<IEnumerable<T>> where T : IUDOChildBean
    {
        public override void Write(UnsafeStringBuilder stringBuilder, IEnumerable<T> value)
        {
            // Every bean element goes under this one root so the whole sequence prints as a single
            // XML tree; an empty sequence gives "[<para />]".
            var rootElement = new XElement("para");

            stringBuilder.Append("[");

            foreach (T childBean in value)
            {
                dynamic detail = childBean;

                var element = new XElement(childBean.GetType().Name);
                foreach (var VARIABLE in (detail as ChildBeans).FieldDictionary)
                {
                    // Only fields flagged as read from source are written, so a bean with none
                    // still appears as an empty element.
                    if (VARIABLE.Value.ReadedFromSource)
                    {
                        element.Add(new XElement(VARIABLE.Key, VARIABLE.Value.Value));
                    }
                }

                rootElement.Add(element);
            }

            stringBuilder.Append(rootElement.ToString());
            stringBuilder.Append("]");
        }
    }
}
