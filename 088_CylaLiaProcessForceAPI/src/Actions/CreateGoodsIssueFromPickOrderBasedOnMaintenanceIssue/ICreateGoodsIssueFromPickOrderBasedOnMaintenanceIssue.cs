/*
 * Declares an action that creates a goods issue from a pick order, given by PickOrderID or passed
 * in with SetPickOrder. DoAction takes the line references to process, returns a bool, and hands
 * back the document number as an object.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Actions.CreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue
{
    public interface ICreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue:IPFAction
    {
        int PickOrderID { get; set; }

        void SetPickOrder(IPickOrder pick);
        DateTime TaxDate { get; set; }
        DateTime DocDate { get; set; }
        string DocumentMemo { get; set; }
        string JurnalMemo { get; set; }
        int GeExitSeries { get; set; }
        int JurnalEntrySeries { get; set; }

        bool DoAction(out object documentNumer, IEnumerable<Int32> linereferences);

    }
}
