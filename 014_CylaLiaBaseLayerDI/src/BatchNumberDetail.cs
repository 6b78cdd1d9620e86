/*
 * Declares a batch detail record. The key, item code, description, batch and system number are
 * read-only; the status, attributes, dates and details are editable, and the record round-trips
 * through XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BatchNumberDetail : System.IDisposable, IBaseSap
    {
        int DocEntry { get; }
        
        string ItemCode { get; }
        
		string ItemDescription { get; }
        
        BoDefaultBatchStatus Status { get; set; }
        
		string Batch { get; }

        string BatchAttribute1 { get; set; }

        string BatchAttribute2 { get; set; }

	    System.DateTime AdmissionDate { get; set; }
        
        System.DateTime ManufacturingDate { get; set; }
        
        System.DateTime ExpirationDate { get; set; }
        
        string Details { get; set; }

        int SystemNumber { get; }

        /// <summary>
        /// Typed as Fields, not the UserFields interface that Banks and BatchNumbers expose.
        /// </summary>
        Fields UserFields { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
        
        void FromXMLFile(string bstrFileName);
        
        void FromXMLString(string bstrXML);
    }
}
