#pragma warning disable 1591

using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Campaigns items part of Resources.
    /// </summary>
    [SAP]
    public interface CampaignItems : IDisposable, IBaseSap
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
        /// Sets the index to a specific row of an initiative campaign.
        /// </summary>
        /// <param name="vtIndex">The index to an initiative campaign row. </param>
        /// <returns>A CampaignItem object.</returns>
        CampaignItem Item(object vtIndex);

        /// <summary>
        /// Adds an initiative campaign.
        /// </summary>
        /// <returns>A CampaignItem object. </returns>
        CampaignItem Add();

        /// <summary>
        /// Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        /// </summary>
        /// <param name="bstrFileName">The path and name of the file the data is being saved to. </param>
        void ToXMLFile(string bstrFileName);

        /// <summary>
        /// Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        /// </summary>
        /// <returns>A string value containing the object in XML format.</returns>
        string ToXMLString();

        /// <summary>
        /// Gets the XML schema.
        /// </summary>
        /// <returns>A string value containing the XML schema.</returns>
        string GetXMLSchema();

        /// <summary>
        /// Removes the values set with the Item method.
        /// </summary>
        /// <param name="vtIndex">The index to an initiative campaign row. </param>
        void Remove(object vtIndex);
    }
}
