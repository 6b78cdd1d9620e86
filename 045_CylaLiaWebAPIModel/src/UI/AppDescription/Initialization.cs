using System;
using System.Xml.Serialization;

namespace CylaLia.WebAPI.Model.UI.AppDescription
{
    /// <summary>
    /// Initialization section of an application description, carried from the template XML into
    /// the start template unchanged.
    /// </summary>
    [XmlRoot("initialization")]
    public class Initialization
    {
    }
}
