#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// A response type is providing more details on the response to a campaign.
    /// </summary>
    [SAP]
    public interface CampaignResponseType : IDisposable, IBaseSap
    {

        /// <summary>
        /// Gets or sets the descriptive name of the response type.
        /// </summary>
        string ResponseTypeDescription { get; set; }

        /// <summary>
        /// Gets or sets the unique code of the response type.
        /// </summary>
        string ResponseType { get; set; }

        /// <summary>
        /// Gets or sets the indicator showing whether or not the response type is active (the default is Yes).
        /// </summary>
        BoYesNoEnum IsActive { get; set; }

        /// <summary>
        /// Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        /// </summary>
        /// <param name="bstrFileName">The path and name of the file the data is being saved to.</param>
        void ToXMLFile(string bstrFileName);

        /// <summary>
        /// Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        /// </summary>
        /// <returns>A string value containing the object in XML format.</returns>
        string ToXMLString();

        /// <summary>
        /// Gets the XML schema.
        /// </summary>
        /// <returns>A string value containing the object in XML format.</returns>
        string GetXMLSchema();

        /// <summary>
        /// Sets the object contents according to the XML file from which the data is loaded and according to the XSD data schema.
        /// </summary>
        /// <param name="bstrFileName">The path and name of the file the data is being loaded from.</param>
        void FromXMLFile(string bstrFileName);

        /// <summary>
        /// Sets the object contents according to the XML string which contains the data and according to the XSD data schema.
        /// </summary>
        /// <param name="bstrXML">A string value containing the object in XML format.</param>
        void FromXMLString(string bstrXML);
    }
}
