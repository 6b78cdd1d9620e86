using SAPbobsCOM;

using System;
using System.Linq;

namespace CylaLia.BaseLayer.DI
{
    /// <summary> 
    /// User-Defined Class Interface
    /// </summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.Guid("51A0D070-3BB9-457E-9CE3-79084576C5FA")]
    public interface TransportationDocumentParams : IBaseSap
    {

        /// <summary> 
        /// Gets or sets the Token property
        /// </summary>
        string Token { get; set; }

        /// <summary> 
        /// Gets or sets the TranspDocNumber property
        /// </summary>
        int TranspDocNumber { get; set; }

        /// <summary> 
        /// Export the current object to an XML file
        /// </summary>
        /// <remarks>See also: GetXMLSchema() method and FromXMLFile() method</remarks>
        void ToXMLFile(string bstrFileName);

        /// <summary> 
        /// Export the current object to an XML string
        /// </summary>
        /// <remarks>See also: GetXMLSchema() method and FromXML() method</remarks>
        string ToXMLString();

        /// <summary> 
        /// Return the XML schema definition (XSD) for the current object
        /// </summary>
        /// <remarks>See also: ToXML() method</remarks>
        string GetXMLSchema();

        /// <summary> 
        /// Import from XML file to the current object
        /// </summary>
        /// <remarks>See also: ToXML() method</remarks>
        void FromXMLFile(string bstrFileName);

        /// <summary> 
        /// Import from XML string to the current object
        /// </summary>
        /// <remarks>See also: ToXML() method</remarks>
        void FromXMLString(string bstrXML);
    }

}
