#pragma warning disable 1591

using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Response type params collection part of Resources.
    /// </summary>
    [SAP]
    public interface CampaignResponseTypeParamsCollection : IDisposable, IBaseSap
    {
        /// <summary>
        /// Retrieves the number of items that are associated with the object.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Retrieves an enumerator interface that you can use to iterate through the object.
        /// </summary>
        /// <returns>A standard interface that is declared in the System.Collections namespace. </returns>
        IEnumerator GetEnumerator();

        /// <summary>
        /// Returns the specific item of a collection.
        /// </summary>
        /// <param name="vtIndex">The Index.</param>
        /// <returns>CampaignResponseTypeParams</returns>
        CampaignResponseTypeParams Item(object vtIndex);

        /// <summary>
        /// Adds the CampaignResponseTypeParms
        /// </summary>
        /// <returns>CampaignResponseTypeParams</returns>
        CampaignResponseTypeParams Add();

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
    }
}
