/*
 * Declares the production-issue counterpart of the maintenance variant. It has the same members: a
 * pick order by ID or SetPickOrder, dates, memos, two series, and a DoAction that returns a bool
 * plus the document number through an out object.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickOrder;

namespace CylaLia.ProcessForce.API.Actions.CreateGoodsIssueFromPickOrderBasedOnProductionIssue
{
    public interface ICreateGoodsIssueFromPickOrderBasedOnProductionIssue : IPFAction
    {
        int PickOrderID { get; set; }
        void SetPickOrder(IPickOrder pick);
        DateTime TaxDate { get; set; }
        DateTime DocDate { get; set; }
        string DocumentMemo { get; set; }
        String JurnalMemo { get; set; }
        int GeExitSeries { get; set; }
        int JurnalEntrySeries { get; set; }

        bool DoAction(out object documentNumer, IEnumerable<Int32> linereferences);
    }
}
