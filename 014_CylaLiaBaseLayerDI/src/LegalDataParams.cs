/*
 * Key object for one legal-data record: DocEntry can be set, while SourceObjectEntry and
 * SourceObjectType are read-only, and SourceObjectType is a string here although LegalData types
 * it as BoAPARDocumentTypes.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLegalDataParams
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLegalDataParams", Version = "2.0")]
    public interface LegalDataParams : System.IDisposable, IBaseSap
    {
        int DocEntry
        {
            get; set;
        }

        string SourceObjectType
        {
            get;
        }

        int SourceObjectEntry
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
