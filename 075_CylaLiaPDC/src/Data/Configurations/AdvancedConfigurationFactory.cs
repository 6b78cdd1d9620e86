/*
 * Maps an element's Type attribute to a concrete configuration. Only "PrintButton" is recognised;
 * a missing, empty or unknown type returns null.
 */
using CylaLia.PDC.Data.Configurations.AdvImpl;
using System.Xml.Linq;

namespace CylaLia.PDC.Data.Configurations
{
    internal class AdvancedConfigurationFactory
    {
        public static AdvConfigBase GetAdvancedConfiguration(XElement elem)
        {
            var Type = AdvConfigBase.GetType(elem);
            if (string.IsNullOrEmpty(Type)) {  return null; }
            if (Type=="PrintButton") { return new AddPrintButtonConfig(elem); }
            return null;
        }
    }
}
