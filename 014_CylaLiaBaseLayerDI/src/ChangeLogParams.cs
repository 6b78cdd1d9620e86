#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The ChangeLogParams holds the general information about change log.
    /// </summary>
    [SAP]
    public interface ChangeLogParams : IDisposable, IBaseSap
    {
        // Represents the log record instance
        int LogInstance { get; }

        // Represents the modification date and time
        System.DateTime UpdatedDate { get; }

        // Represents the name of the user who has modified the data
        string UserName { get; }

        // Represents the code of the object for which the data has been modified
        string ObjectCode { get; }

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
