#pragma warning disable 1591

using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The ChangeLogsParams holds a collection of ChangeLog objects.
    /// </summary>
    [SAP]
    public interface ChangeLogsParams : IDisposable, IBaseSap
    {
        /// <summary>
        /// Gets the count of ChangeLog object which collection contains.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Retrieves IEnumerator
        /// </summary>
        /// <returns>IEnumerator</returns>
        IEnumerator GetEnumerator();

        /// <summary>
        /// Methods and Properties that allow the Client to accesses an ChangeLogParams object by the value of its Index
        /// parameter. 
        /// </summary>
        /// <param name="vtIndex">Index</param>
        /// <returns>ChangeLogParams</returns>
        ChangeLogParams Item(object vtIndex);

        /// <summary>
        /// Adds a new element to the collection.
        /// </summary>
        /// <returns>ChangeLogParams</returns>
        ChangeLogParams Add();

        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);

        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();

        //Returns the XSD data schema of the object.
        string GetXMLSchema();
    }
}
