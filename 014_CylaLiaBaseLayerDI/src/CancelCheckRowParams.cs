#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// A deposit ID and a check ID together identify one check row to cancel.
    /// </summary>
    [SAP]
    //Corresponds to CancelCheck Service Parameter. The object is contained in the cancel checks collection.
    public interface CancelCheckRowParams : IDisposable, IBaseSap
    {
        //Represents the deposit ID.
        int DepositID { get; set; }
        //Represents the check id number.
        int CheckID { get; set; }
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
