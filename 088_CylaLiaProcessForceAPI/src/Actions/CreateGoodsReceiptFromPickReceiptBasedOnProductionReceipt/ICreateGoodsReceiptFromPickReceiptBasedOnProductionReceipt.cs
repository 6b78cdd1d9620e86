/*
 * Declares an action that creates a goods receipt from a pick receipt, given by PickReceiptID or
 * the PickReceipt property. It takes separate series for backflush entries, backflush exits,
 * general entries and the journal entry. DoAction returns a bool and the document number as an
 * object.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
{
    public interface ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt : IPFAction
    {
        int PickReceiptID { get; set; }
        DateTime TaxDate { get; set; }
        DateTime DocDate { get; set; }
        string DocumentMemo { get; set; }
        string JurnalMemo { get; set; }
        int BackFlushEntrySeries { get; set; }
        int BackFlushExitSeries { get; set; }
        int GenEntrySeries { get; set; }
        int JurnalEntrySeries { get; set; }
        IPickReceipt PickReceipt { get; set; }
        bool DoAction(out object documentNumer, IEnumerable<Int32> linereferences);
    }
}
