/*
 * Loads advanced configurations from an XML file into a dictionary keyed by each entry's Type. The
 * dictionary stays empty when the file is missing, cannot be parsed, or has no configuration
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.PDC.Data.Configurations
{
    internal class AdvConfigurations
    {
        public Dictionary<string, AdvConfigBase> Configurations { get; set; }
        public AdvConfigurations(string FileName)
        {
            Configurations = new Dictionary<string, AdvConfigBase>();
            try
            {
                if (System.IO.File.Exists(FileName) == false) return;
                var xml = XDocument.Load(FileName);
                var elem = xml.Descendants().FirstOrDefault(p => p.Name.LocalName == "configuration");
                if (elem == null) return;
                // Descendants visits every nested element, not just direct children. Elements the
                // factory does not recognise return null and are skipped. A repeated Type makes
                // Add throw, which is swallowed, so the first entry wins.
                foreach(var el in elem.Descendants())
                {
                    try
                    {
                        var cfg = AdvancedConfigurationFactory.GetAdvancedConfiguration(el);
                        if (cfg != null) Configurations.Add(cfg.Type, cfg);
                    }
                    catch(Exception) { }
                }
            }
            catch(Exception) {  }
        }
    }
}
