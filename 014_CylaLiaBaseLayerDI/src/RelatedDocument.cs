/*
 * One related document, keyed by the settable DocType and AbsEntry. UUID can only be read back.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface RelatedDocument : IDisposable, IBaseSap
    {
        #region Properties
        RelatedDocumentTypeEnum DocType { get; set; }

        int AbsEntry { get; set; }

        string UUID { get; }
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
