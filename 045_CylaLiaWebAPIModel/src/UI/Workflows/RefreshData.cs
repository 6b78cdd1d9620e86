/*
 * Holds actions that XmlSerializer reads and writes as an itemActions element with one action
 * child per entry.
 */
using CylaLia.WebAPI.Model.UI.AppDescription;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.Workflows
{
    public class RefreshData
    {
        [XmlArray("itemActions")]
        [XmlArrayItem("action")]
        public ActionDescription[] Actions { get; set; }
    }
}
