#pragma warning disable 1591

using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Returned by GetChangeLogDifferences; one element per changed field.
    /// </summary>
    [SAP]
    public interface ChangeLogDifferencesParams : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        /// <summary>
        /// Item takes an object index, so the accepted key types are left to the implementation.
        /// </summary>
        ChangeLogDifferenceParams Item(object vtIndex);
        ChangeLogDifferenceParams Add();

        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);

        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();

        //Returns the XSD data schema of the object.
        string GetXMLSchema();
    }
}
