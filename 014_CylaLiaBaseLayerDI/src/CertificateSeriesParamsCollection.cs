#pragma warning disable 1591

using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The CertificateSeriesParamsCollection holds a collection of CertificateSeriesParams objects.
    /// </summary>
    [SAP]
    public interface CertificateSeriesParamsCollection : IDisposable, IBaseSap
    {
        /// <summary>
        ///  Gets the Count of CertificateSeriesParams objects.
        /// </summary>
        int Count { get; }

        /// <summary>
        ///  Sets the Enumerator to a CertificateSeriesParams.
        /// </summary>
        /// <returns>IEnumerator</returns>
        IEnumerator GetEnumerator();

        /// <summary>
        /// Methods and Properties that allow the Client to accesses a CertificateSeriesParams object by the value of its Index
        /// parameter.
        /// </summary>
        /// <param name="vtIndex">Index</param>
        /// <returns>CertificateSeriesParams</returns>
        CertificateSeriesParams Item(object vtIndex);

        /// <summary>
        /// Adds a new element to the collection.
        /// </summary>
        /// <returns>CertificateSeriesParams</returns>
        CertificateSeriesParams Add();

        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);
        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();
        //Returns the XSD data schema of the object.
        string GetXMLSchema();
    }
}
