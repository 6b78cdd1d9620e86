#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// One changed field from a change log comparison; every property is read-only.
    /// </summary>
    [SAP]
    public interface ChangeLogDifferenceParams : IDisposable, IBaseSap
    {
        /// <summary>
        /// Holds the value of the changed field before and after the change, as strings.
        /// </summary>
        System.DateTime Date { get; }
        string ChangedField { get; }
        string OldValue { get; }
        string NewValue { get; }
        string UserName { get; }
        /// <summary>
        /// ArrayOffset is an int while LineNumber is a string, so do not compare them directly.
        /// </summary>
        int ArrayOffset { get; }
        string LineNumber { get; }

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
