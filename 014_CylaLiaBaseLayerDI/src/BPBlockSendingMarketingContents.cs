/*
 * Row cursor over a card's block-sending flags per communication media, with no Count property;
 * CardCode is read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPBlockSendingMarketingContents : System.IDisposable, IBaseSap
    {
        string CardCode { get; }
        int CommunicationMediaId { get; set; }
        BoYesNoEnum Choose { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }
}
