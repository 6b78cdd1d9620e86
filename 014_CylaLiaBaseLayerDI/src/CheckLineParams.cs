#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The CheckLineParams object contains parameters for the CheckLines IBO and include the CheckKey in which the checks were issued. 
    /// </summary>
    [SAP]
    public interface CheckLineParams : IDisposable, IBaseSap
    {
        //The CheckKey in which the check(s) were issued.
        int CheckKey
        {
            // The only search key; the checks issued under this key are looked up by it.
            get;
            set;
        }

        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);
        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();
        //Returns the XSD data schema of the object.
        string GetXMLSchema();
        //Sets the object contents according to the XML file from which the data is loaded and according to the XSD data schema.
        void FromXMLFile(string bstrFileName);
        //Sets the object contents according to the XML string which contains the data and according to the XSD data schema.
        void FromXMLString(string bstrXML);

    }
}
