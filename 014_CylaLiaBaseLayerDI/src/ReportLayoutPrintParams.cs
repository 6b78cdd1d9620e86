/*
 * Pairs a layout's LayoutCode string with an int DocEntry, both settable, and reads and writes
 * them as XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ReportLayoutPrintParams : IDisposable, IBaseSap
    {
        #region Properties
        string LayoutCode { get; set; }
        int DocEntry { get; set; }
        #endregion

        #region Methods
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion

    }
    #endregion

}
