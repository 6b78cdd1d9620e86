/*
 * Line-style contract without a Count: SetCurrentLine takes a line number, beside three settable
 * properties and void Add and Delete.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ContactEmployeeBlockSendingMarketingContents : IDisposable, IBaseSap
    {

        int ContactEmployeeAbsEntry { get; set; }
        int CommunicationMediaId { get; set; }
        BoYesNoEnum Choose { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }
}
