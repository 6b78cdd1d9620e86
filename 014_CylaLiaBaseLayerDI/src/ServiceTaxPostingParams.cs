using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// This object holds a single DocEntry that names the delivery or return to post corrective tax
    /// for. It is the only input PostServiceTax reads from it.
    /// </summary>
    [Log]
    [SAP]
    //The  ServiceTaxPostingParams  object contains the entry key of the Goods Delivery object or the Goods Return object for which the corrective service tax should be posted.
    public interface ServiceTaxPostingParams : IDisposable, IBaseSap
    {
        //Returns or sets the entry key of the document (delivery or return) for which you want to calculate the corrective tax.
        Int32 DocEntry { get; set; }

        //Writes the contents of the ServiceTaxPostingParams object into an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the  ServiceTaxPostingParams  object.
        String ToXMLString();

        //Returns the XML schema of the ServiceTaxPostingParams object.
        String GetXMLSchema();

        //Saves the contents of the  ServiceTaxPostingParams  object from an  XML  file.
        void FromXMLFile(String bstrFileName);

        //Saves the contents of the  ServiceTaxPostingParams  object from an XML string.
        void FromXMLString(String bstrXML);
    }
}
