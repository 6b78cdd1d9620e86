/*
 * Declares a legal-data record that names a source document through SourceObjectType and
 * SourceObjectEntry and stores printer details, a fiscal series and number, a document number and
 * a fiscal user id, all of them settable. DocEntry is read-only. Detail lines sit in the get-only
 * LegalDataDetailCollection, so they are added through that collection's Add.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLegalData
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLegalData", Version = "2.0")]
    public interface LegalData : System.IDisposable, IBaseSap
    {
        int DocEntry
        {
            get;
        }

        BoAPARDocumentTypes SourceObjectType
        {
            get; set;
        }

        int SourceObjectEntry
        {
            get; set;
        }

        /// <summary>
        /// Date and time are separate DateTime properties, so each is set on its own.
        /// </summary>
        DateTime DateOfPrinting
        {
            get; set;
        }

        DateTime TimeOfPrinting
        {
            get; set;
        }

        string PrinterBrand
        {
            get; set;
        }

        string PrinterType
        {
            get; set;
        }

        string PrinterModel
        {
            get; set;
        }

        string PrinterFirmwareVersion
        {
            get; set;
        }

        string PrinterDllVersion
        {
            get; set;
        }

        string FiscalSeries
        {
            get; set;
        }

        string FiscalNumber
        {
            get; set;
        }

        string DocumentNumber
        {
            get; set;
        }

        int FiscalUserID
        {
            get; set;
        }

        LegalDataDetailCollection LegalDataDetailCollection
        {
            get;
        }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }


}
