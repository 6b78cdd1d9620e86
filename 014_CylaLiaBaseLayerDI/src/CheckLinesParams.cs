#pragma warning disable 1591

using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The CheckLinesParams object is a collection of CheckLineParams that is used to search for collections of check lines.
    /// </summary>
    [SAP]
    public interface CheckLinesParams : IDisposable, IBaseSap
    {
        // Gets number of elements within the collection.
        int Count
        {
            // Read-only count of the search rows.
            get;
        }

        // Gets enumerator, which can enumerate current collection.
        IEnumerator GetEnumerator();

        // Gets an element with a specified index from the collection.
        CheckLineParams Item(object vtIndex);

        // Adds a new (blank) element to the collection. 
        CheckLineParams Add();

        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);
        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();
        //Returns the XSD data schema of the object.
        string GetXMLSchema();
    }
}
