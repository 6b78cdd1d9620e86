#pragma warning disable 1591

using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The CheckLines object is a collection of CheckLine objects.
    /// </summary>
    [SAP]
    public interface CheckLines : IDisposable, IBaseSap
    {
        // Gets number of elements within the collection.
        int Count
        {
            // Read-only; Add is the only member here that grows the collection.
            get;
        }

        // Gets enumerator, which can enumerate current collection.
        IEnumerator GetEnumerator();

        // Gets an element with a specified index from the collection.
        CheckLine Item(object vtIndex);

        // Adds a new (blank) element to the collection. 
        CheckLine Add();

        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);
        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();
        //Returns the XSD data schema of the object.
        string GetXMLSchema();
    }
}
