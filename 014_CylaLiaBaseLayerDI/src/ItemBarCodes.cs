/*
 * Barcode rows of an item. There is no Item method or indexer, so rows are reached by calling
 * SetCurrentLine with a line number. Count, Add and Delete return nothing beyond the count.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface ItemBarCodes : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int Count {get; }
        int AbsEntry {get; set; }
        int UoMEntry {get; set; }
        string BarCode {get; set; }
        string FreeText {get; set; }

        #endregion
        #region Class Functions


        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
        #endregion
    }//class
}//namespace
