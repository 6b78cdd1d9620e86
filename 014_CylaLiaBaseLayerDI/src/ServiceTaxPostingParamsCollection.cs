using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// GetTaxableDeliveries returns this collection. Each item's DocEntry can be passed to
    /// PostServiceTax one at a time. Item takes an Object index or key.
    /// </summary>
    [Log]
    [SAP]
    /*The  
        ServiceTaxPostingParamsCollection interface  
        handles collection objects that contains the keys of the Goods Delivery objects or the Goods Return objects for which the corrective service tax should be posted.
        */
    public interface ServiceTaxPostingParamsCollection : IDisposable, IBaseSap
    {

        //Returns the number of ServiceTaxPostingParams objects contained within the ServiceTaxPostingParamsCollection object.
        Int32 Count { get; }

        //Returns an enumerator that iterates through the ServiceTaxPostingParamsCollection collection.
        System.Collections.IEnumerator GetEnumerator();

        //Returns a specific ServiceTaxPostingParams object from the ServiceTaxPostingParamsCollection collection by a key, index, or string.
        ServiceTaxPostingParams Item(Object vtIndex);

        //Adds a new  ServiceTaxPostingParams object to the  ServiceTaxPostingParamsCollection  collection.
        ServiceTaxPostingParams Add();

        //Writes the contents of the  ServiceTaxPostingParamsCollection object into an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the  ServiceTaxPostingParamsCollection  object.
        String ToXMLString();

        //Returns the XML schema of the  ServiceTaxPostingParamsCollection object.
        String GetXMLSchema();
    }
}
