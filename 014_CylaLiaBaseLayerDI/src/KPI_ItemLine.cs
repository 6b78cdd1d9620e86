/*
 * Declares one line of a KPI record. The line has a code and a line number that callers can only
 * read, a settable name, and thirty settable double values numbered 1 to 30. Five XML methods
 * write the line to a file path or a string, or load it from one, and GetXMLSchema returns a
 * schema as a string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreKPI_ItemLine
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreKPI_ItemLine", Version = "2.0")]
    public interface KPI_ItemLine : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Has only a getter, so callers can read the code but cannot assign it through this
        /// interface.
        /// </summary>
        string KPICode
        {
            get;
        }

        /// <summary>
        /// Also get-only, so a caller cannot choose the line number when filling in values.
        /// </summary>
        int KPILineNumber
        {
            get;
        }

        string KPIName
        {
            get; set;
        }

        /// <summary>
        /// KPIValue1 to KPIValue30 are thirty separate properties, not an indexer, so a loop over
        /// them must name each one, for example KPIValue7 for the seventh slot.
        /// </summary>
        double KPIValue1
        {
            get; set;
        }

        double KPIValue2
        {
            get; set;
        }

        double KPIValue3
        {
            get; set;
        }

        double KPIValue4
        {
            get; set;
        }

        double KPIValue5
        {
            get; set;
        }

        double KPIValue6
        {
            get; set;
        }

        double KPIValue7
        {
            get; set;
        }

        double KPIValue8
        {
            get; set;
        }

        double KPIValue9
        {
            get; set;
        }

        double KPIValue10
        {
            get; set;
        }

        double KPIValue11
        {
            get; set;
        }

        double KPIValue12
        {
            get; set;
        }

        double KPIValue13
        {
            get; set;
        }

        double KPIValue14
        {
            get; set;
        }

        double KPIValue15
        {
            get; set;
        }

        double KPIValue16
        {
            get; set;
        }

        double KPIValue17
        {
            get; set;
        }

        double KPIValue18
        {
            get; set;
        }

        double KPIValue19
        {
            get; set;
        }

        double KPIValue20
        {
            get; set;
        }

        double KPIValue21
        {
            get; set;
        }

        double KPIValue22
        {
            get; set;
        }

        double KPIValue23
        {
            get; set;
        }

        double KPIValue24
        {
            get; set;
        }

        double KPIValue25
        {
            get; set;
        }

        double KPIValue26
        {
            get; set;
        }

        double KPIValue27
        {
            get; set;
        }

        double KPIValue28
        {
            get; set;
        }

        double KPIValue29
        {
            get; set;
        }

        double KPIValue30
        {
            get; set;
        }

        /// <summary>
        /// ToXMLFile writes to the path in bstrFileName and ToXMLString returns a string;
        /// FromXMLFile and FromXMLString take those same two forms as input.
        /// </summary>
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

}
