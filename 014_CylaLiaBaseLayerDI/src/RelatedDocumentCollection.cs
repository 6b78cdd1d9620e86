/*
 * List of RelatedDocument items, plus the related document type codes.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface RelatedDocumentCollection : IDisposable, IBaseSap
    {
        #region Properties
        int Count { get; }
        #endregion

        #region Methods
        IEnumerator GetEnumerator();
        RelatedDocument Item(object vtIndex);
        RelatedDocument Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        #endregion

    }
    #endregion

    #region Enums

    /// <summary>
    /// The two codes, 24 and 321, are not contiguous and there is no 0 member, so a default value
    /// names neither type.
    /// </summary>
    public enum RelatedDocumentTypeEnum : int
    {
        rdt_Payment = 24,
        rdt_Reconciliation = 321,
    }
    #endregion

}
