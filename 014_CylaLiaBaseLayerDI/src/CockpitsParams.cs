#pragma warning disable 1591
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// CockpitsParams holds the types of the cockpits and contains a collection of CockpitParams objects.
    /// </summary>
    [SAP]
    public interface CockpitsParams : IDisposable, IBaseSap
    {
        /// <summary>
        /// Returns a count of the CockpitsParams objects.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Sets the Enumerator to a CockpitParams.
        /// </summary>
        /// <returns>Interface that defines GetEnumerator()</returns>
        IEnumerator GetEnumerator();

        /// <summary>
        /// Sets the index to a specific row object.
        /// </summary>
        /// <param name="vtIndex">Refers to the index of the cockpit row.</param>
        /// <returns>CockpitParams object.</returns>
        CockpitParams Item(object vtIndex);

        /// <summary>
        /// Adds a new element to the collection.
        /// </summary>
        /// <returns>CockpitParams object</returns>
        CockpitParams Add();

        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);
        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();
        //Returns the XSD data schema of the object.
        string GetXMLSchema();
    }
}
