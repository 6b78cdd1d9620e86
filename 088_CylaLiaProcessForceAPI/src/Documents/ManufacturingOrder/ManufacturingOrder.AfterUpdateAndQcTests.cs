/*
 * Post-update work for a manufacturing order: AfterUpdate commits any open advanced-relations
 * transaction, then recalculates costing, synchronizes the production order and refreshes
 * variance, subcontracting, sales-order links and QC test documents. The shared statusChanged flag
 * decides whether QC test documents are generated and is cleared afterwards. Other helpers
 * suppress UI operations while loading a form, finish the open routing operations of a closed or
 * finished order, and find the deepest order in the extended relations tree.
 */
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;
using SAPbouiCOM;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    using Enumerators;
    using System;
    using System.Linq;

    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        public void LoadToFormWithoutUIOperations(Form frm, string[] itemstoload)
        {
            // The flag is raised only for the duration of LoadToForm and lowered straight after
            // it.
            cancelUIOperations = true;
            LoadToForm(frm, itemstoload);
            cancelUIOperations = false;
        }

        private void Auto_CloseOperations()
        {
            // Only filled rows that are not already finished change, so running this again on the
            // same order changes nothing.
            if (U_Status == ManufacturingOrderStatus.Closed || U_Status == ManufacturingOrderStatus.Finished)

                foreach (var op in RoutingOperations.Where(p => p.IsRowFilled() && p.U_Status != PFOperationStatus.Finished))
                {
                    op.U_Status = PFOperationStatus.Finished;
                }
        }

        public override void AfterUpdate(bool sucess)
        {
            if (sucess)
            {
                // The transaction is committed here only when advanced relations opened it.
                if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token) && AdvancedRelationsTransaction)
                {
                    CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Token, BoWfTransOpt.wf_Commit);
                }
                // Costing is updated only once no transaction is open, so it runs after the commit
                // above and not inside someone else's transaction.
                if (!CylaLia.Core.Connection.ConnectionHolder.InTransaction(Token))
                {
                    Queries.Query.CostingQueries.UpdateAccountCostingOnSpecificMOR(Token, DocEntry);
                }
                try
                {
                    // Sync runs only when the U_ProdOrdSync setting is "Y" in any letter case and
                    // synchronization is not disabled.
                    if (!DisableSynchronization && CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_ProdOrdSync").Equals("Y", StringComparison.OrdinalIgnoreCase))
                    {
                        SynchronizeWithProductionOrder();
                    }
                }
                finally
                {
                    // These steps run even if synchronization throws, and the exception then still
                    // propagates after them.
                    CalculateVipVarianceAfter();
                    SubcontractingAfterUpdateHandling();
                    UpdateSalesOrderRefereces(false);
                    CreateQCTestDocuments();
                }
            }

            base.AfterUpdate(sucess);
        }

        private void CreateQCTestDocuments(bool documentIsCreated = false)
        {
            // Without a status change or a newly created document, no QC tests are generated and
            // statusChanged is left as it is.
            if (!statusChanged && !documentIsCreated)
                return;
            try
            {
                Generators.QCTestDocumentsGenerator.GenerateMORQCTestDocuments(Token, DocEntry, U_Status, documentIsCreated);
            }
            finally
            {
                // The flag is cleared even if generation fails, so the same status change does not
                // produce documents twice.
                statusChanged = false;
            }
        }

        /// <summary>
        /// Returns lowest level object and its deep level (with posibility to check also if the given document entry is included starting from 0) and counting first object's deep level as 1
        /// </summary>
        /// <param name="currentMorDocEntry">The MOR document entry to check lowest level object for</param>
        /// <param name="maxDeepLevel">Returns the level of the deepest object, starting from 1</param>
        /// <param name="selfIncluded">
        /// If true the provided document entry is included on level 0
        /// </param>
        public int GetFirstMorDocEntryInExtendedRelationsTree(int currentMorDocEntry, out int maxDeepLevel, bool selfIncluded = false)
        {
            var docEntriesWithDeep = new List<Tuple<int, int>>();
            if (selfIncluded)
            {
                docEntriesWithDeep.Add(new Tuple<int, int>(currentMorDocEntry, 0));
            }

            int deepLevel = 1;
            docEntriesWithDeep.AddRange(GetFirstMorInExtendedRelationsTreeRecursive(currentMorDocEntry, deepLevel));

            // For example, the entries (12,1), (15,2) and (18,2) give maxDeepLevel 2. With an
            // empty list, Max throws InvalidOperationException.
            maxDeepLevel = docEntriesWithDeep.Where(c => c.Item2 == docEntriesWithDeep.Max(b => b.Item2)).First().Item2;
            // Ties at the deepest level go to the earliest entry, so the example above returns 15.
            return docEntriesWithDeep.Where(c => c.Item2 == docEntriesWithDeep.Max(b => b.Item2)).First().Item1;
        }
    }
}
