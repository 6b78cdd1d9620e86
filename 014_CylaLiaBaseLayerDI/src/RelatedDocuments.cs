/*
 * Related document lines addressed one at a time. With no Item accessor, DocType, AbsEntry and
 * UUID are reached after SetCurrentLine picks a line, and Add and Delete change the set of lines.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface RelatedDocuments : IDisposable, IBaseSap
    {
        #region Properties
        int Count { get; }

        RelatedDocumentTypeEnum DocType { get; set; }

        int AbsEntry { get; set; }

        string UUID { get; }
        #endregion

        #region Methods
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
        #endregion

    }
    #endregion

}
