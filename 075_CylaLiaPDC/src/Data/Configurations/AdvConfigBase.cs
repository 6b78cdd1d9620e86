/*
 * Base for advanced configuration entries built from XML elements. The constructor requires both
 * Type and Enabled attributes and throws if either is missing, while the static GetType returns an
 * empty string instead.
 */
using System;
using System.Xml.Linq;

namespace CylaLia.PDC.Data.Configurations
{
    public abstract class AdvConfigBase
    {
        public string Type { get; private set; }
        public bool Enabled { get; private set; }
        public AdvConfigBase(XElement element)
        {
            Type = element.Attribute("Type").Value;
            var _enabled = element.Attribute("Enabled").Value;
            // Enabled is true only for the text "true" in any casing, so "1" or "yes" give false.
            Enabled = _enabled.Equals("true", StringComparison.CurrentCultureIgnoreCase);
        }
        public static string GetType(XElement element)
        {
            try
            {
                return element.Attribute("Type").Value;
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }
    }
}
