/*
 * Validates and normalizes a manufacturing order and creates its subcontracting procurement
 * documents around a save. SubcontractingBeforeUpdateHandling decides whether purchase order or
 * purchase request lines are missing for the order and records this in the two ForceCreate flags
 * and the ProcurmentDocumentsType field. SubcontractingAfterUpdateHandling reads those flags,
 * creates the documents, and clears the flags, so it relies on the before-update step having run
 * first in the same save. The relation-loop and resource-activity checks return at once during an
 * internal update. The empty-formula check always runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;

using CylaLia.Core.DI.Database;

using CylaLia.Core.UI.Events;

using SAPbobsCOM;
using System.Data;
using SAPbouiCOM;

using CylaLia.Core.UI;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.MRP;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Tools.MRP;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;
using StructureMap;
using PostSharp.Extensibility;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        /// <summary>
        /// Procurement type read from configuration during before-update handling and reused after
        /// the update to choose between orders and requests. If it is still null, the after-update
        /// ternaries fall to the Request branch, but the force flags are only set on paths that
        /// assign it first.
        /// </summary>
        private SubContracting.ProcurmentDocumentType? ProcurmentDocumentsType;
        /// <summary>
        /// Rejects pending parent-child relations that would form a cycle: for each pending pair it
        /// collects every stored descendant of the child and fails if the parent is among them.
        /// Example: stored A→B and B→C, pending C→A; A's descendants are {B, C}, which contain C,
        /// so it throws. Only relations already in the table are walked, not the other pending
        /// ones.
        /// </summary>
        private void ValidateAllRelationsLoops()
        {
            if (InternalUpdate)
                return;

            ManufacturingAdvancedRelationsModel relationModel;
            // Pending relations are kept per order under the key "MOR" plus DocEntry; with no
            // stored model the empty fallback means nothing is checked.
            if (FormDataHolder.GetResource("MOR" + DocEntry, "relationModel") != null)
                relationModel = (ManufacturingAdvancedRelationsModel)FormDataHolder.GetResource("MOR" + DocEntry, "relationModel");
            else
                relationModel = new ManufacturingAdvancedRelationsModel();


            if (relationModel.relationsToBeCreated.Count > 0)
            {
                foreach (var relationsToBeCreated in relationModel.relationsToBeCreated)
                {
                    List<int> childs = new List<int>();
                    GetAllChildsByAdvancedRelations(ref childs, relationsToBeCreated.child.DocEntry);
                    if (childs.Contains(relationsToBeCreated.parent.DocEntry))
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MorRelationLoop"), UDOCode);

                }
            }

        }
        /// <summary>
        /// Depth-first walk over the stored relation table, one query per visited node. The
        /// Contains check both skips duplicates and stops endless recursion if the stored data
        /// already holds a cycle. The list is filled in place and is the only result.
        /// </summary>
        private void GetAllChildsByAdvancedRelations(ref List<int> childs, int docEntry)
        {
            var qmanager = new QueryManager();
            qmanager.SimpleTableName = "@CT_PF_OMAR";
            qmanager.SetSimpleResultFields("U_ChildDocEntry");
            qmanager.SetSimpleWhereFields("U_ParentDocEntry");
            using (var rs = qmanager.ExecuteSimpleParameters(this.Token, docEntry))
                for (var ix = 0; ix < rs.RecordCount; ix++)
                {
                    int childDocEntry = rs.Fields.Item("U_ChildDocEntry").Value;
                    if (!childs.Contains(childDocEntry))
                    {
                        childs.Add(childDocEntry);
                        // Each recursion opens its own recordset, so the outer loop's position is
                        // not disturbed and MoveNext still advances the outer rows.
                        GetAllChildsByAdvancedRelations(ref childs, childDocEntry);
                    }
                    rs.MoveNext();
                }
        }
        /// <summary>
        /// Looks up the activity flag of every resource code used in the routing with a single IN
        /// query and fails if any of them is "U". An empty code list skips the query entirely.
        /// </summary>
        private void ValidateResourceActivity()
        {
            if (InternalUpdate)
                return;

            List<string> resourceCodes = RoutingOperationResources.Where(r => !string.IsNullOrEmpty(r.U_RscCode)).Select(p => p.U_RscCode).ToList();
            string status = string.Empty;
            if (resourceCodes.Count > 0)
            {
                var qmanager = new QueryManager();
                qmanager.SimpleTableName = "@CT_PF_ORSC";
                qmanager.SetSimpleResultFields("U_Activity");
                qmanager.SetSimpleWhereFields("U_RscCode");
                using (var rs = qmanager.ExecuteSimpleParameters(this.Token, QueryManager.GenerateSqlInStatment(resourceCodes)))
                {
                    // The loop stops as soon as a "U" is read, so status still holds "U" for the
                    // check below. Otherwise it holds the last row's value, which does not raise.
                    for (var ix = 0; ix < rs.RecordCount && status != "U"; ix++)
                    {
                        status = rs.Fields.Item(0).Value;
                        rs.MoveNext();
                    }
                }
                if (!string.IsNullOrEmpty(status) && status == "U")
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_InactiveResource", status), UDOCode);
            }
        }

        /// <summary>
        /// Copies the queue, setup, run, stock, cycle and resource-count values onto each tool row
        /// from the resource whose code equals the tool's machine code within the same routing
        /// operation. If no matching row exists, the tool keeps its own values. With duplicates,
        /// the first match wins.
        /// </summary>
        private void UpdateToolsProperties()
        {
            foreach (var tool in RoutingOperationResources.Where(r => r.U_RscType == ResourceType.Tool))
            {
                var resource = RoutingOperationResources.Where(rsc => rsc.U_RscCode == tool.U_MachineCode && rsc.U_RtgOprCode == tool.U_RtgOprCode).FirstOrDefault();
                if ((resource != null) && !string.IsNullOrEmpty(resource.U_RscCode))
                {
                    tool.U_QueueTime = resource.U_QueueTime;
                    tool.U_QueueRate = resource.U_QueueRate;
                    tool.U_SetupTime = resource.U_SetupTime;
                    tool.U_SetupRate = resource.U_SetupRate;
                    tool.U_RunTime = resource.U_RunTime;
                    tool.U_RunRate = resource.U_RunRate;
                    tool.U_StockTime = resource.U_StockTime;
                    tool.U_StockRate = resource.U_StockRate;
                    tool.U_HasCycles = resource.U_HasCycles;
                    tool.U_CycleCap = resource.U_CycleCap;
                    tool.U_NrOfResources = resource.U_NrOfResources;
                }
            }
        }

        /// <summary>
        /// Filled item rows with a missing or unknown issue type get "M". For example, "" or "X"
        /// becomes "M", while "B" is kept.
        /// </summary>
        private void NormalizeIssueTypesForItem()
        {
            foreach (var item in Items.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                if (!IsValiIssueType(item.U_IssueType))
                    item.U_IssueType = "M";
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on "B", "M" or "F", so "b" or null counts as invalid.
        /// </summary>
        private bool IsValiIssueType(string type)
        {
            if (string.IsNullOrEmpty(type))
                return false;
            return (type.Equals("B") || type.Equals("M") || type.Equals("F"));
        }

        /// <summary>
        /// Applies the same defaulting rule to filled co-product and scrap rows.
        /// </summary>
        private void NormalizeIssueTypeForScrapsAndCoproducts()
        {
            foreach (var item in Coproducts.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                if (!IsValiIssueType(item.U_IssueType))
                    item.U_IssueType = "M";
            }

            foreach (var item in Scraps.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                if (!IsValiIssueType(item.U_IssueType))
                    item.U_IssueType = "M";
            }
        }

        private void SubcontractingBeforeUpdateHandling()
        {
            //if Order Scheduled, Released or started
            ForceCreateProcurmentDocumentsForItems = false;
            // Both flags are cleared first, so a value from an earlier save cannot trigger
            // creation when the status or configuration no longer qualifies.
            ForceCreateProcurmentDocumentsForResources = false;
            if (U_Status == ManufacturingOrderStatus.Scheduled
                || U_Status == ManufacturingOrderStatus.Started
                || U_Status == ManufacturingOrderStatus.Released)
            {
                // if subcontracting documents should be created and updated On Schedulling
                if (QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_ProCreateDocSchMOR") == "Y")
                {
                    // Cleared on each qualifying save so the type is re-read from configuration
                    // here and then shared by the resource and item branches below.
                    ProcurmentDocumentsType = null;
                    //when any operation has R:resource_type = subcontract
                    if (RoutingOperationResources.Any(p => (p as ManufacturingOrderRoutingOperationResources).IsRowFilled() && p.U_RscType == ResourceType.Subcontractor))
                    {// proccurment Documents must be created.          
                        // check if any procurment document has associated resources
                        if (ProcurmentDocumentsType == null)
                            ProcurmentDocumentsType = SubContracting.GetProcurmentDocumentType(Token);
                        QueryManager qm = new QueryManager();
                        // POR1 holds purchase order lines and PRQ1 purchase request lines. The
                        // query counts lines linked to this order with item type "RS".
                        qm.SimpleTableName = ProcurmentDocumentsType == SubContracting.ProcurmentDocumentType.Order ? "POR1" : "PRQ1";
                        qm.SetSimpleResultFields("DocEntry", "LineNum");
                        qm.SetSimpleWhereFields("U_DocEntry", "U_ItemType");

                        using (var rs = qm.ExecuteSimpleParameters(this.Token, DocEntry, "RS"))
                        {
                            // if no lines exists then there is a need to recreate this document for resources
                            if (rs.RecordCount == 0)
                                ForceCreateProcurmentDocumentsForResources = true;
                        }
                    }
                    //when any item are to subcontract  
                    if (this.U_ProdType == ProductionType.External)
                    {
                        // proccurment Documents must be created.          
                        // check if any procurment document has associated items
                        if (ProcurmentDocumentsType == null)
                            ProcurmentDocumentsType = SubContracting.GetProcurmentDocumentType(Token);
                        // Same lookup for item lines with type "IT", limited to the order line
                        // numbers of items whose subcontracting-receipt switch is on.
                        QueryManager qm = new QueryManager();
                        qm.SimpleTableName = ProcurmentDocumentsType == SubContracting.ProcurmentDocumentType.Order ? "POR1" : "PRQ1";
                        qm.SetSimpleResultFields("DocEntry", "LineNum");
                        qm.SetSimpleWhereFields("U_DocEntry", "U_ItemType", "U_LineNum");

                        using (var rs = qm.ExecuteSimpleParameters(this.Token, DocEntry, "IT",
                            QueryManager.GenerateSqlInStatment(this.Items.Where(p => p.U_SubRecepitItem == YesNoType.Yes).Select(w => w.U_LineNum).ToList())))
                        {
                            // if the record count lower than number of items with the subrecepit switch on there is a need to recreate this document for items
                            int CountOfItemsSwitchedOn = Items.Where(p => p.U_SubRecepitItem == YesNoType.Yes).Count();
                            // Fewer linked lines than switched-on items means some are missing.
                            // Example: three items switched on and two lines found gives 2 < 3, so
                            // the flag is set. With no switched-on items the count is 0, so the
                            // flag stays false.
                            if (rs.RecordCount < CountOfItemsSwitchedOn)
                                ForceCreateProcurmentDocumentsForItems = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Any row with an item code but no formula stops the save. Unlike the other checks this
        /// throws a plain Exception and also runs during internal updates.
        /// </summary>
        private void ValidateEmptyFormulas()
        {
            if (Items.Any(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_Formula)))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_CannotUpdateEmptyFormula"));

        }

        /// <summary>
        /// Runs after the order is saved and uses the flags set before the update.
        /// </summary>
        private void SubcontractingAfterUpdateHandling()
        {
            try
            {
                //if ProductionOrder was updated and SAp MOR procurment document, should be (re)created and attached to Order/Request
                if (ForceCreateProcurmentDocumentsForItems || ForceCreateProcurmentDocumentsForResources)
                {
                    // Passing false makes creation collect problems in failureMessages instead of
                    // throwing at the first one, so every failure can be reported below.
                    bool throwException = false;
                    List<int> createdDocumentsDocEntries = CreateSubcontractingProcurmentDocument(out List<string> failureMessages, throwException, ProcurmentDocumentsType == SubContracting.ProcurmentDocumentType.Order ? Enumerators.ProcurmentDocumentType.Order : Enumerators.ProcurmentDocumentType.Request);
                    if (createdDocumentsDocEntries.Count > 0 && !DIMode)
                    {
                        var translation = ProcurmentDocumentsType == SubContracting.ProcurmentDocumentType.Order ? "CT_PF_MOR_PurchaseOrderDocumentsCreated" : "CT_PF_MOR_PurchaseRequestDocumentsCreated";
                        // The message receives the count and the joined entries. Example: entries
                        // 15 and 16 give "2" and "15, 16". It is shown only when a UI application
                        // is available, that is, outside DI mode.
                        ConnectionHolder.Application.SetStatusBarMessage(Translation.GetTranslatedMessage(translation, createdDocumentsDocEntries.Count, string.Join(", ", createdDocumentsDocEntries)), BoMessageTime.bmt_Medium, false);
                    }
                    if (failureMessages.Count > 0)
                    {

                        foreach (string message in failureMessages)
                        {
                            // Every failure is registered and shown separately, and then a single
                            // exception is raised for the whole batch.
                            ExceptionHandler.RegisterError(message, true);
                            if (!DIMode)
                                ConnectionHolder.Application.SetStatusBarMessage(message, BoMessageTime.bmt_Medium, true);
                        }
                        throw new UDOException(Translation.GetTranslatedMessage("CT_PF_SubcontractingCreationError", ""), UDOCode);
                    }
                }
            }
            finally
            {
                // Clearing in finally also covers the throwing path, so a later save will not
                // recreate documents unless its own before-update check sets the flags again.
                ForceCreateProcurmentDocumentsForItems = false;
                ForceCreateProcurmentDocumentsForResources = false;
            }
        }

        /// <summary>
        /// Uses the series configured for subcontracting if it is positive. Otherwise it asks for
        /// the company's default series for the matching document object type. The default-number
        /// output is discarded. Any other enum value yields 0.
        /// </summary>
        private int GetProcurmentDocumentSeries(ProcurmentDocumentType type)
        {
            switch (type)
            {
                case ProcurmentDocumentType.Order:
                    int poSeries = SubContracting.GetProcurmentOrderSeries(Token);
                    if (poSeries <= 0)
                    {
                        int defaultNumber = 0;
                        poSeries = DocumentsHelper.GetDefaultSeriesForDocument(ConnectionHolder.GetCompany(Token), "22", out defaultNumber);
                    }
                    return poSeries;
                case ProcurmentDocumentType.Request:
                    int prSeries = SubContracting.GetProcurmentRequestSeries(Token);
                    if (prSeries <= 0)
                    {
                        int defaultNumber = 0;
                        prSeries = DocumentsHelper.GetDefaultSeriesForDocument(ConnectionHolder.GetCompany(Token), "1470000113", out defaultNumber);
                    }

                    return prSeries;
            }
            return 0;
        }
        /// <summary>
        /// For drafts, a draft business object is created and its DocObjectCode is set so the draft
        /// is saved as a purchase order or request. Otherwise the order or request object is
        /// created directly. Either way the caller receives a new object to fill and add.
        /// </summary>
        private SAPbobsCOM.Documents GetProcurmentDocument(ProcurmentDocumentType type, bool isDraft)
        {
            //oPurchaseOrders/oPurchaseRequest
            SAPbobsCOM.Documents document;
            if (isDraft)
            {
                dynamic drafts = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oDrafts);
                document = drafts;
                document.DocObjectCode = (type == ProcurmentDocumentType.Order) ? BoObjectTypes.oPurchaseOrders : BoObjectTypes.oPurchaseRequest;
            }
            else
            {
                document = ConnectionHolder.GetCompany(Token).GetBusinessObject((type == ProcurmentDocumentType.Order) ? BoObjectTypes.oPurchaseOrders : BoObjectTypes.oPurchaseRequest);
            }
            return document;
        }
    }

}
