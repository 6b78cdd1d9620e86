/*
 * Attribute that holds one string name, set through the constructor and exposed read-only through
 * Name.
 */
namespace CylaLia.Core.DI.Attributes
{
    using System;
    public class ConfigurationDataField : Attribute
    {
        private string name = "";
        public ConfigurationDataField(string name)
        {
            this.name = name;
        }
        public string Name
        {
            get
            {
                return name;
            }
        }
    }
}
