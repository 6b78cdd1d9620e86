#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The CertificateSeries IBO is the main IBO of the series creation and definition
    /// process, which holds the series header and a collection of series rows for containing
    /// values.
    /// </summary>
    [SAP]
    public interface CertificateSeries : IDisposable, IBaseSap
    {
        //Holds the documents line entry number.
        int AbsEntry { get; }
        //Returns the object code.
        string Code { get; set; }
        //Gets the serial number section associated with the series.
        int Section { get; set; }
        //Gets the location object containing the location associated with the series.
        int Location { get; set; }
        //Sets or returns if the selected series is a default.
        int DefaultSeries { get; set; }
        //Returns the SeriesLines objects containing the series lines.
        SeriesLines SeriesLines { get; }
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
