#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Campaign Partner part of Resources.
    /// </summary>
    [SAP]
    public interface CampaignPartner : IDisposable, IBaseSap
    {
        /// <summary>
        /// Gets the entry of the initiative. 
        /// </summary>
        int CampaignNumber { get; }

        /// <summary>
        /// Gets the line number of the initiative, from 0 to n.
        /// </summary>
        int CampaignLineNumber { get; }

        /// <summary>
        /// Sets and gets the name of the business partner card corresponding to the partner property. 
        /// </summary>
        int PartnerID { get; set; }

        /// <summary>
        /// Gets or sets the relationship between the partner card and other rows.
        /// </summary>
        int RelationshipCode { get; set; }

        /// <summary>
        /// Gets the partner of the partner card corresponding to the permanent ID.
        /// </summary>
        string RelatedBP { get; set; }

        /// <summary>
        /// Gets or sets relationship details. 
        /// </summary>
        string Details { get; set; }

        /// <summary>
        /// Retrieves the collection of user-defined fields that are associated with the business object.
        /// </summary>
        Fields UserFields { get; }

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
