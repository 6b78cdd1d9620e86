/*
 * Part of the manufacturing order class that enforces document rules and runs follow-up work after
 * the order is added. ValidateOperationResources checks that routing operations and their
 * resources refer to each other. AtLeastOneItemInDocument requires at least one filled row among
 * items, coproducts or scraps. Both report failures by throwing UDOException. AfterAdd reads back
 * the new document's keys, optionally syncs with the production order, and then always runs
 * subcontracting, sales order and QC steps.
 */
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System.Data;
using CylaLia.ProcessForce.API.Enumerators;
using System.Data.SqlClient;
using CylaLia.ProcessForce.API.Documents.QualityControl;
using PostSharp.Patterns.Diagnostics;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    using Scheduling = CylaLia.ProcessForce.Scheduling;

    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, Scheduling.Task.IManufacturingOrderTask, IDoc
    {
        private void ValidateOperationResources()
        {
            // This is a deferred LINQ query, so the filter is evaluated again each time it is
            // enumerated, including inside the final Any.
            var operations = RoutingOperations.Where(p => ((ManufacturingOrderRoutingOperations)p).IsRowFilled());
            foreach (var oper in operations)
            {
                // An operation passes only if it has a non-tool resource with a code whose
                // operation, routing and routing-operation codes all match.
                if (RoutingOperationResources.Count(p => p.U_OprCode == oper.U_OprCode && p.U_RtgCode == oper.U_RtgCode && p.U_RtgOprCode == oper.U_RtgOprCode && !String.IsNullOrEmpty(p.U_RscCode) && p.U_RscType != ResourceType.Tool) == 0)
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_AtLeastOneResourceForOperation", new object[] { oper.U_OprCode, oper.U_OprSequence }), "MOR");
                }
                // Tools are matched on operation code alone. A tool row with no machine code under
                // the same operation code in any routing fails the check.
                var rr = RoutingOperationResources.Where(p => !String.IsNullOrEmpty(p.U_RscCode) && p.U_RscType == ResourceType.Tool && String.IsNullOrEmpty(p.U_MachineCode) && p.U_OprCode == oper.U_OprCode).FirstOrDefault();
                if (rr != null)
                {
                    throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_Toll_withoutRelation", new object[] { oper.U_OprCode, oper.U_OprSequence, rr.U_RscCode, oper.U_RtgCode }), "MOR");
                }
            }
            // This is the reverse check: every filled resource row must belong to some filled
            // operation using all three codes.
            if (RoutingOperationResources.Any(r => ((ManufacturingOrderRoutingOperationResources)r).IsRowFilled() && !operations.Any(o => r.U_OprCode == o.U_OprCode && r.U_RtgCode == o.U_RtgCode && r.U_RtgOprCode == o.U_RtgOprCode)))
            {
                throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_EachResourceMustHaveOperation"), "MOR");
            }
        }

        public override void AfterAdd(bool sucess)
        {
            try
            {
                if (sucess)
                {
                    // DocEntry must be read first because the DocNum lookup takes it as input.
                    this.DocEntry = GetLastDocEntry();
                    this.DocNum = GetLastDocNum(this.DocEntry);
                    // Sync runs only if DisableSynchronization is off and the config value
                    // U_ProdOrdSync equals "Y", compared case-insensitively.
                    if (!DisableSynchronization && CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(this.Token, "@CT_PF_CONFIG", "U_ProdOrdSync").Equals("Y", StringComparison.OrdinalIgnoreCase))
                        SynchronizeWithProductionOrder();
                }
            }
            finally
            {
                // These steps run even when the add failed or the lookups threw. If an exception
                // escapes, base.AfterAdd is skipped.
                SubcontractingAfterUpdateHandling();
                UpdateSalesOrderRefereces();
                CreateQCTestDocuments();
            }
            base.AfterAdd(sucess);
        }

        public override bool RecalcRequired()
        {
            // The base result is ignored, so a recalculation is always requested.
            base.RecalcRequired();
            return true;
        }

        void AtLeastOneItemInDocument()
        {
            int correctRecords = 0;

            // The collections are checked in order and the method stops at the first one with a
            // filled row. Example: with 0 items and 2 coproducts it returns without looking at
            // scraps.
            correctRecords += this.Items.Count(p => (p as Core.ChildBeans).IsRowFilled());
            if (correctRecords > 0)
            {
                return;
            }

            correctRecords += this.Coproducts.Count(p => (p as Core.ChildBeans).IsRowFilled());
            if (correctRecords > 0)
            {
                return;
            }

            correctRecords += this.Scraps.Count(p => (p as Core.ChildBeans).IsRowFilled());
            if (correctRecords > 0)
            {
                return;
            }

            throw new Core.UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PFAtLeastOneItemInBillOfMaterial"), this.UDOCode);
        }
    }
}
