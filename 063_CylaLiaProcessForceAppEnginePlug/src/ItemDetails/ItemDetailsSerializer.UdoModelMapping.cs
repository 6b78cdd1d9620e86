/*
 * Copies the nine child tables of an item-details record between the business-object beans and the
 * plugin's plain model objects, in both directions. UdoToModel reads the bean side: each table
 * keeps only rows reported as filled, ordered by their current position, and appends a new model
 * row per bean row. ModelToBean writes the model side back in two passes. It first prunes each
 * bean collection against the model's line numbers. It then writes model rows that have no line
 * number, or whose line number no remaining bean carries, through each collection's current row.
 * The header fields are left to the base class in both methods, and it runs before the child
 * tables.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    public partial class ItemDetailsSerializer : ProcessForceUdoBeanSerializer<ItemDetails, IItemDetails>
    {

        /// <summary>
        /// Appends to the model's child lists, so each list must already exist; calling this twice
        /// on one model duplicates every child row. Unfilled bean rows are dropped, so the model
        /// list can be shorter than the bean collection.
        /// </summary>
        public override void UdoToModel(IItemDetails udo, ItemDetails model)
        {
            // Header fields are handled by the base serializer before any child table is read.
            base.UdoToModel(udo, model);
            #region RevisionsBean
            // Rows are read in CurrentPosition order rather than enumeration order. For example,
            // beans enumerated at positions 2, 0, 1 land in the model as 0, 1, 2. Each bean must
            // implement IAdvancedUDOChildBean; the as-cast yields null otherwise, and the
            // IsRowFilled or CurrentPosition call then throws a NullReferenceException. The
            // currentRow index supplied by ForEachWithIndex is not used in the body.
            udo.Revisions.GetAsEnumerable().Where(udoRevisions => (udoRevisions as IAdvancedUDOChildBean).IsRowFilled()).OrderBy(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).ForEachWithIndex((udoRevisions, currentRow) =>
            {
                // The row is added to the list before its fields are set, which works because the
                // list holds the same reference that is filled in below.
                var revisions = new ItemDetailsRevisions() { };
                model.Revisions.Add(revisions);
                revisions.U_Code = udoRevisions.U_Code;
                revisions.U_ParentItemCode = udoRevisions.U_ParentItemCode;
                revisions.U_Description = udoRevisions.U_Description;
                // Stored numeric codes become nullable enums here, so a null stays null and an
                // undefined code passes through unchanged as an out-of-range enum value.
                revisions.U_Status = (Enums.RevisionStatus?)udoRevisions.U_Status;
                revisions.U_ValidFrom = udoRevisions.U_ValidFrom;
                revisions.U_ValidTo = udoRevisions.U_ValidTo;
                revisions.U_Remarks = udoRevisions.U_Remarks;
                revisions.U_Default = (Enums.YesNoType?)udoRevisions.U_Default;
                revisions.U_IsCostingDefault = (Enums.YesNoType?)udoRevisions.U_IsCostingDefault;
                revisions.U_IsMrpDefault = (Enums.YesNoType?)udoRevisions.U_IsMrpDefault;
                revisions.U_MatPhantom = (Enums.YesNoType?)udoRevisions.U_MatPhantom;
                revisions.U_ILeadTime = udoRevisions.U_ILeadTime;
                revisions.U_ILeadTimeScope = udoRevisions.U_ILeadTimeScope;
                revisions.U_ManagInvByWhs = (Enums.YesNoType?)udoRevisions.U_ManagInvByWhs;
                revisions.U_MinStock = udoRevisions.U_MinStock;
                revisions.U_MaxStock = udoRevisions.U_MaxStock;
                revisions.U_ReqStock = udoRevisions.U_ReqStock;
                revisions.U_PlanningMethod = udoRevisions.U_PlanningMethod;
                revisions.U_ProcurementMethod = udoRevisions.U_ProcurementMethod;
                revisions.U_ComponentWH = udoRevisions.U_ComponentWH;
                revisions.U_OrderInterval = udoRevisions.U_OrderInterval;
                revisions.U_OrderMultiple = udoRevisions.U_OrderMultiple;
                revisions.U_LeadTime = udoRevisions.U_LeadTime;
                revisions.U_ToleranceDays = udoRevisions.U_ToleranceDays;
                revisions.U_MinOrderQty = udoRevisions.U_MinOrderQty;
                revisions.U_MaxOrderQty = udoRevisions.U_MaxOrderQty;
                revisions.U_ForcePrimaryDemand = (Enums.YesNoType?)udoRevisions.U_ForcePrimaryDemand;
                revisions.U_UseItmPerPurchUnit = (Enums.YesNoType?)udoRevisions.U_UseItmPerPurchUnit;
                revisions.U_InternalLeadTimeTransfer = udoRevisions.U_InternalLeadTimeTransfer;
                revisions.U_PlanerI = udoRevisions.U_PlanerI;
                revisions.U_PlanerII = udoRevisions.U_PlanerII;
                // The line number comes through IUDOChildBean rather than the typed row interface.
                // It is the key that ModelToBean later matches on, so it must survive the round
                // trip.
                revisions.U_LineNum = (udoRevisions as IUDOChildBean).U_LineNum;
                // User-defined fields are copied after the fixed columns, so a UDF mapping with
                // the same target name would overwrite the value set above.
                UDFsToModel(udoRevisions, revisions);
            });
            #endregion
            #region Attachments
            // Same filter-and-order pass as the revisions table; Code, Object and LogInst are
            // copied alongside the U_ columns.
            udo.Attachments.GetAsEnumerable().Where(udoAttachments => (udoAttachments as IAdvancedUDOChildBean).IsRowFilled()).OrderBy(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).ForEachWithIndex((udoAttachments, currentRow) =>
            {
                var attachments = new ItemDetailsAttachments() { };
                model.Attachments.Add(attachments);
                attachments.Code = udoAttachments.Code;
                attachments.Object = udoAttachments.Object;
                attachments.LogInst = udoAttachments.LogInst;
                attachments.U_FullPath = udoAttachments.U_FullPath;
                attachments.U_AttPath = udoAttachments.U_AttPath;
                attachments.U_AttFileName = udoAttachments.U_AttFileName;
                attachments.U_AttDate = udoAttachments.U_AttDate;
                // Attachment rows carry their own line number too, which ModelToBean uses to
                // decide whether a row is new.
                attachments.U_LineNum = (udoAttachments as IUDOChildBean).U_LineNum;
                UDFsToModel(udoAttachments, attachments);
            });
            #endregion
            #region ClassificationsBean
            // Classification rows follow the same filtered, position-ordered pass.
            udo.Classifications.GetAsEnumerable().Where(udoClassifications => (udoClassifications as IAdvancedUDOChildBean).IsRowFilled()).OrderBy(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).ForEachWithIndex((udoClassifications, currentRow) =>
            {
                var classifications = new ItemDetailsClassifications() { };
                model.Classifications.Add(classifications);
                classifications.U_ClsCode = udoClassifications.U_ClsCode;
                classifications.U_FromDate = udoClassifications.U_FromDate;
                classifications.U_ToDate = udoClassifications.U_ToDate;
                classifications.U_AddDate = udoClassifications.U_AddDate;
                classifications.U_UpdateDate = udoClassifications.U_UpdateDate;
                // The usage flags are converted to nullable YesNoType here. In the groups, phrases
                // and texts tables below, the same-named flags are assigned without a cast.
                classifications.U_ProdOrders = (Enums.YesNoType?)udoClassifications.U_ProdOrders;
                classifications.U_ShipDoc = (Enums.YesNoType?)udoClassifications.U_ShipDoc;
                classifications.U_PickLists = (Enums.YesNoType?)udoClassifications.U_PickLists;
                classifications.U_MSDS = (Enums.YesNoType?)udoClassifications.U_MSDS;
                classifications.U_PurOrders = (Enums.YesNoType?)udoClassifications.U_PurOrders;
                classifications.U_Returns = (Enums.YesNoType?)udoClassifications.U_Returns;
                classifications.U_Other = (Enums.YesNoType?)udoClassifications.U_Other;
                // The line number is copied last, before the UDFs, as in every table.
                classifications.U_LineNum = (udoClassifications as IUDOChildBean).U_LineNum;
                UDFsToModel(udoClassifications, classifications);
            });
            #endregion
            #region PropertiesBean
            // Property rows are read with the same filter and ordering.
            udo.Properties.GetAsEnumerable().Where(udoProperties => (udoProperties as IAdvancedUDOChildBean).IsRowFilled()).OrderBy(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).ForEachWithIndex((udoProperties, currentRow) =>
            {
                var properties = new ItemDetailsProperties() { };
                model.Properties.Add(properties);
                properties.U_PrpCode = udoProperties.U_PrpCode;
                // The expression code is converted to a nullable ConditionType, the only table
                // that uses that enum.
                properties.U_Expression = (Enums.ConditionType?)udoProperties.U_Expression;
                properties.U_RangeValueFrom = udoProperties.U_RangeValueFrom;
                properties.U_RangeValueTo = udoProperties.U_RangeValueTo;
                properties.U_WordCode = udoProperties.U_WordCode;
                properties.U_Remarks = udoProperties.U_Remarks;
                properties.U_LineNum = (udoProperties as IUDOChildBean).U_LineNum;
                UDFsToModel(udoProperties, properties);
            });
            #endregion
            #region GroupsBean
            // Group rows are read with the same filter and ordering.
            udo.Groups.GetAsEnumerable().Where(udoGroups => (udoGroups as IAdvancedUDOChildBean).IsRowFilled()).OrderBy(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).ForEachWithIndex((udoGroups, currentRow) =>
            {
                var groups = new ItemDetailsGroups() { };
                model.Groups.Add(groups);
                groups.U_GrpCode = udoGroups.U_GrpCode;
                groups.U_FromDate = udoGroups.U_FromDate;
                groups.U_ToDate = udoGroups.U_ToDate;
                groups.U_AddDate = udoGroups.U_AddDate;
                groups.U_UpdateDate = udoGroups.U_UpdateDate;
                // The flags are assigned directly, with no enum conversion in this table.
                groups.U_ProdOrders = udoGroups.U_ProdOrders;
                groups.U_ShipDoc = udoGroups.U_ShipDoc;
                groups.U_PickLists = udoGroups.U_PickLists;
                groups.U_MSDS = udoGroups.U_MSDS;
                groups.U_PurOrders = udoGroups.U_PurOrders;
                groups.U_Returns = udoGroups.U_Returns;
                groups.U_Other = udoGroups.U_Other;
                // Line number for later matching in ModelToBean.
                groups.U_LineNum = (udoGroups as IUDOChildBean).U_LineNum;
                UDFsToModel(udoGroups, groups);
            });
            #endregion
            #region PhrasesBean
            // Phrase rows mirror the groups mapping field for field, apart from the code column.
            udo.Phrases.GetAsEnumerable().Where(udoPhrases => (udoPhrases as IAdvancedUDOChildBean).IsRowFilled()).OrderBy(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).ForEachWithIndex((udoPhrases, currentRow) =>
            {
                var phrases = new ItemDetailsPhrases() { };
                model.Phrases.Add(phrases);
                phrases.U_PhCode = udoPhrases.U_PhCode;
                phrases.U_FromDate = udoPhrases.U_FromDate;
                phrases.U_ToDate = udoPhrases.U_ToDate;
                phrases.U_AddDate = udoPhrases.U_AddDate;
                phrases.U_UpdateDate = udoPhrases.U_UpdateDate;
                // Flags assigned as-is, as in the groups table.
                phrases.U_ProdOrders = udoPhrases.U_ProdOrders;
                phrases.U_ShipDoc = udoPhrases.U_ShipDoc;
                phrases.U_PickLists = udoPhrases.U_PickLists;
                phrases.U_MSDS = udoPhrases.U_MSDS;
                phrases.U_PurOrders = udoPhrases.U_PurOrders;
                phrases.U_Returns = udoPhrases.U_Returns;
                phrases.U_Other = udoPhrases.U_Other;
                phrases.U_LineNum = (udoPhrases as IUDOChildBean).U_LineNum;
                UDFsToModel(udoPhrases, phrases);
            });
            #endregion
            #region TextsBean
            // Text rows mirror the groups and phrases mapping, keyed by U_TxtCode.
            udo.Texts.GetAsEnumerable().Where(udoTexts => (udoTexts as IAdvancedUDOChildBean).IsRowFilled()).OrderBy(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).ForEachWithIndex((udoTexts, currentRow) =>
            {
                var texts = new ItemDetailsTexts() { };
                model.Texts.Add(texts);
                texts.U_TxtCode = udoTexts.U_TxtCode;
                texts.U_FromDate = udoTexts.U_FromDate;
                texts.U_ToDate = udoTexts.U_ToDate;
                texts.U_AddDate = udoTexts.U_AddDate;
                texts.U_UpdateDate = udoTexts.U_UpdateDate;
                // Flags assigned as-is, as in the groups table.
                texts.U_ProdOrders = udoTexts.U_ProdOrders;
                texts.U_ShipDoc = udoTexts.U_ShipDoc;
                texts.U_PickLists = udoTexts.U_PickLists;
                texts.U_MSDS = udoTexts.U_MSDS;
                texts.U_PurOrders = udoTexts.U_PurOrders;
                texts.U_Returns = udoTexts.U_Returns;
                texts.U_Other = udoTexts.U_Other;
                texts.U_LineNum = (udoTexts as IUDOChildBean).U_LineNum;
                UDFsToModel(udoTexts, texts);
            });
            #endregion
            #region OriginsBean
            // Origin rows carry only a country code besides the line number and UDFs.
            udo.Origins.GetAsEnumerable().Where(udoOrigins => (udoOrigins as IAdvancedUDOChildBean).IsRowFilled()).OrderBy(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).ForEachWithIndex((udoOrigins, currentRow) =>
            {
                var origins = new ItemDetailsOrigins() { };
                model.Origins.Add(origins);
                origins.U_CountryCode = udoOrigins.U_CountryCode;
                origins.U_LineNum = (udoOrigins as IUDOChildBean).U_LineNum;
                UDFsToModel(udoOrigins, origins);
            });
            #endregion
            #region InventoryLinesBean
            // Inventory lines are read last and repeat the parent item and revision codes per
            // warehouse row.
            udo.InventoryLines.GetAsEnumerable().Where(udoInventoryLines => (udoInventoryLines as IAdvancedUDOChildBean).IsRowFilled()).OrderBy(i => (i as IAdvancedUDOChildBean).CurrentPosition).Select(i => i).ForEachWithIndex((udoInventoryLines, currentRow) =>
            {
                var inventoryLines = new ItemDetailsInventoryLines() { };
                model.InventoryLines.Add(inventoryLines);
                // The parent item and revision codes are copied per row as stored. Nothing here
                // checks them against the revisions table above.
                inventoryLines.U_ParentItemCode = udoInventoryLines.U_ParentItemCode;
                inventoryLines.U_RevisionCode = udoInventoryLines.U_RevisionCode;
                inventoryLines.U_WhsCode = udoInventoryLines.U_WhsCode;
                inventoryLines.U_MinStock = udoInventoryLines.U_MinStock;
                inventoryLines.U_MaxStock = udoInventoryLines.U_MaxStock;
                inventoryLines.U_ReqStock = udoInventoryLines.U_ReqStock;
                // Line number for matching on the write side.
                inventoryLines.U_LineNum = (udoInventoryLines as IUDOChildBean).U_LineNum;
                UDFsToModel(udoInventoryLines, inventoryLines);
            });
            #endregion
        }

        /// <summary>
        /// Mutates the child collections of udo in place and returns only the header beans produced
        /// by the base call. Nothing for the child rows is added to the returned sequence. Model
        /// rows whose line number still matches a bean after pruning are skipped by the write loops
        /// below, so this method adds rows but does not rewrite existing ones.
        /// </summary>
        public override IEnumerable<IUDOBean> ModelToBean(ItemDetails model, IItemDetails udo)
        {
            // The base result is materialised with ToList, so its enumeration happens now, before
            // any child collection is changed. That same list is returned at the end.
            var innerMasterBean = base.ModelToBean(model, udo).ToList();
            // A revisions bean is removed when its line number appears on no model row, or when it
            // is not filled. For example, beans with line numbers 1 (filled), 2 (filled) and 4
            // (unfilled) against model line numbers {1, 3} leave only bean 1.
            udo.Revisions.UDOBeanCollectionRemoveRange(childBean => !model.Revisions.Any(revisions => (childBean as IItemDetailsRevisions).U_LineNum == revisions.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            // The snapshot is taken after pruning, so the write loop below compares model rows
            // only against beans that survived.
            var revisionsMasterBean = udo.Revisions.GetAll();
            // An attachment bean is removed only when both conditions hold: its line number is on
            // no model row and it is not filled. A filled bean with line number 2 against model
            // {1, 3} stays.
            udo.Attachments.UDOBeanCollectionRemoveRange(childBean => !model.Attachments.Any(attachments => (childBean as IItemDetailsAttachments).U_LineNum == attachments.U_LineNum) && !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            // Snapshot of the surviving attachment beans, used to decide which model rows are new.
            var attachmentsMasterBean = udo.Attachments.GetAll();
            // Same rule as attachments: removal needs both an unmatched line number and an
            // unfilled row.
            udo.Classifications.UDOBeanCollectionRemoveRange(childBean => !model.Classifications.Any(classifications => (childBean as IItemDetailsClassifications).U_LineNum == classifications.U_LineNum) && !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            var classificationsMasterBean = udo.Classifications.GetAll();
            // Properties are pruned with the both-conditions rule.
            udo.Properties.UDOBeanCollectionRemoveRange(childBean => !model.Properties.Any(properties => (childBean as IItemDetailsProperties).U_LineNum == properties.U_LineNum) && !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            var propertiesMasterBean = udo.Properties.GetAll();
            // Groups are pruned with the both-conditions rule.
            udo.Groups.UDOBeanCollectionRemoveRange(childBean => !model.Groups.Any(groups => (childBean as IItemDetailsGroups).U_LineNum == groups.U_LineNum) && !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            var groupsMasterBean = udo.Groups.GetAll();
            // Phrases are pruned with the both-conditions rule.
            udo.Phrases.UDOBeanCollectionRemoveRange(childBean => !model.Phrases.Any(phrases => (childBean as IItemDetailsPhrases).U_LineNum == phrases.U_LineNum) && !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            var phrasesMasterBean = udo.Phrases.GetAll();
            // Texts are pruned with the both-conditions rule.
            udo.Texts.UDOBeanCollectionRemoveRange(childBean => !model.Texts.Any(texts => (childBean as IItemDetailsTexts).U_LineNum == texts.U_LineNum) && !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            var textsMasterBean = udo.Texts.GetAll();
            // Origins are pruned with the both-conditions rule.
            udo.Origins.UDOBeanCollectionRemoveRange(childBean => !model.Origins.Any(origins => (childBean as IItemDetailsOrigins).U_LineNum == origins.U_LineNum) && !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            var originsMasterBean = udo.Origins.GetAll();
            // Inventory lines are pruned with the both-conditions rule. The cast to the typed
            // interface must succeed, or reading U_LineNum throws.
            udo.InventoryLines.UDOBeanCollectionRemoveRange(childBean => !model.InventoryLines.Any(inventoryLines => (childBean as IItemDetailsInventoryLines).U_LineNum == inventoryLines.U_LineNum) && !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            // All nine snapshots are taken before any write loop runs, so rows written by one loop
            // never affect another table's matching.
            var inventoryLinesMasterBean = udo.InventoryLines.GetAll();
            #region RevisionsBean
            // A model row is written when it has no line number, or when no surviving bean has its
            // line number. Continuing the pruning example, model rows with line numbers 1, null
            // and 3 write the null and 3 rows and skip 1. Ordering by IndexOf keeps list order,
            // and the sort is stable, at a cost of one linear search per row.
            model.Revisions.Where(revisions => (!revisions.U_LineNum.HasValue || !System.Linq.Enumerable.Any(revisionsMasterBean, revisionsInner => (revisionsInner as IItemDetailsRevisions).U_LineNum == revisions.U_LineNum))).OrderBy(i => model.Revisions.IndexOf(i)).Select(i => i).ForEachWithIndex((revisions, currentRow) =>
            {
                // Every field is written into whatever row GetCurrentRow returns, so that call
                // determines where each new model row lands in the collection.
                var udoRevisionsCurrentRow = udo.Revisions.GetCurrentRow();
                udoRevisionsCurrentRow.U_Code = revisions.U_Code;
                udoRevisionsCurrentRow.U_ParentItemCode = revisions.U_ParentItemCode;
                udoRevisionsCurrentRow.U_Description = revisions.U_Description;
                // Enum-typed model values are assigned without an explicit cast on this side.
                udoRevisionsCurrentRow.U_Status = revisions.U_Status;
                udoRevisionsCurrentRow.U_ValidFrom = revisions.U_ValidFrom;
                udoRevisionsCurrentRow.U_ValidTo = revisions.U_ValidTo;
                udoRevisionsCurrentRow.U_Remarks = revisions.U_Remarks;
                udoRevisionsCurrentRow.U_Default = revisions.U_Default;
                udoRevisionsCurrentRow.U_IsCostingDefault = revisions.U_IsCostingDefault;
                udoRevisionsCurrentRow.U_IsMrpDefault = revisions.U_IsMrpDefault;
                udoRevisionsCurrentRow.U_MatPhantom = revisions.U_MatPhantom;
                udoRevisionsCurrentRow.U_ILeadTime = revisions.U_ILeadTime;
                udoRevisionsCurrentRow.U_ILeadTimeScope = revisions.U_ILeadTimeScope;
                udoRevisionsCurrentRow.U_ManagInvByWhs = revisions.U_ManagInvByWhs;
                udoRevisionsCurrentRow.U_MinStock = revisions.U_MinStock;
                udoRevisionsCurrentRow.U_MaxStock = revisions.U_MaxStock;
                udoRevisionsCurrentRow.U_ReqStock = revisions.U_ReqStock;
                udoRevisionsCurrentRow.U_PlanningMethod = revisions.U_PlanningMethod;
                udoRevisionsCurrentRow.U_ProcurementMethod = revisions.U_ProcurementMethod;
                udoRevisionsCurrentRow.U_ComponentWH = revisions.U_ComponentWH;
                udoRevisionsCurrentRow.U_OrderInterval = revisions.U_OrderInterval;
                udoRevisionsCurrentRow.U_OrderMultiple = revisions.U_OrderMultiple;
                udoRevisionsCurrentRow.U_LeadTime = revisions.U_LeadTime;
                udoRevisionsCurrentRow.U_ToleranceDays = revisions.U_ToleranceDays;
                udoRevisionsCurrentRow.U_MinOrderQty = revisions.U_MinOrderQty;
                udoRevisionsCurrentRow.U_MaxOrderQty = revisions.U_MaxOrderQty;
                udoRevisionsCurrentRow.U_ForcePrimaryDemand = revisions.U_ForcePrimaryDemand;
                udoRevisionsCurrentRow.U_UseItmPerPurchUnit = revisions.U_UseItmPerPurchUnit;
                udoRevisionsCurrentRow.U_InternalLeadTimeTransfer = revisions.U_InternalLeadTimeTransfer;
                udoRevisionsCurrentRow.U_PlanerI = revisions.U_PlanerI;
                udoRevisionsCurrentRow.U_PlanerII = revisions.U_PlanerII;
                // UDFs are written after the fixed columns, mirroring the read side's order.
                ModelToUDFs(revisions, udoRevisionsCurrentRow);
            });
            #endregion
            #region Attachments
            // Attachment rows use the same new-row test against the pruned snapshot.
            model.Attachments.Where(attachments => (!attachments.U_LineNum.HasValue || !System.Linq.Enumerable.Any(attachmentsMasterBean, attachmentsInner => (attachmentsInner as IItemDetailsAttachments).U_LineNum == attachments.U_LineNum))).OrderBy(i => model.Attachments.IndexOf(i)).Select(i => i).ForEachWithIndex((attachments, currentRow) =>
            {
                // Code, Object and LogInst are written from the model together with the path, file
                // name and date.
                var udoAttachmentsCurrentRow = udo.Attachments.GetCurrentRow();
                udoAttachmentsCurrentRow.Code = attachments.Code;
                udoAttachmentsCurrentRow.Object = attachments.Object;
                udoAttachmentsCurrentRow.LogInst = attachments.LogInst;
                udoAttachmentsCurrentRow.U_FullPath = attachments.U_FullPath;
                udoAttachmentsCurrentRow.U_AttPath = attachments.U_AttPath;
                udoAttachmentsCurrentRow.U_AttFileName = attachments.U_AttFileName;
                udoAttachmentsCurrentRow.U_AttDate = attachments.U_AttDate;
                ModelToUDFs(attachments, udoAttachmentsCurrentRow);
            });
            #endregion
            #region ClassificationsBean
            // Classification rows use the same new-row test and list ordering.
            model.Classifications.Where(classifications => (!classifications.U_LineNum.HasValue || !System.Linq.Enumerable.Any(classificationsMasterBean, classificationsInner => (classificationsInner as IItemDetailsClassifications).U_LineNum == classifications.U_LineNum))).OrderBy(i => model.Classifications.IndexOf(i)).Select(i => i).ForEachWithIndex((classifications, currentRow) =>
            {
                var udoClassificationsCurrentRow = udo.Classifications.GetCurrentRow();
                udoClassificationsCurrentRow.U_ClsCode = classifications.U_ClsCode;
                udoClassificationsCurrentRow.U_FromDate = classifications.U_FromDate;
                udoClassificationsCurrentRow.U_ToDate = classifications.U_ToDate;
                udoClassificationsCurrentRow.U_AddDate = classifications.U_AddDate;
                udoClassificationsCurrentRow.U_UpdateDate = classifications.U_UpdateDate;
                udoClassificationsCurrentRow.U_ProdOrders = classifications.U_ProdOrders;
                udoClassificationsCurrentRow.U_ShipDoc = classifications.U_ShipDoc;
                udoClassificationsCurrentRow.U_PickLists = classifications.U_PickLists;
                udoClassificationsCurrentRow.U_MSDS = classifications.U_MSDS;
                udoClassificationsCurrentRow.U_PurOrders = classifications.U_PurOrders;
                udoClassificationsCurrentRow.U_Returns = classifications.U_Returns;
                udoClassificationsCurrentRow.U_Other = classifications.U_Other;
                ModelToUDFs(classifications, udoClassificationsCurrentRow);
            });
            #endregion
            #region PropertiesBean
            // Property rows use the same new-row test and list ordering.
            model.Properties.Where(properties => (!properties.U_LineNum.HasValue || !System.Linq.Enumerable.Any(propertiesMasterBean, propertiesInner => (propertiesInner as IItemDetailsProperties).U_LineNum == properties.U_LineNum))).OrderBy(i => model.Properties.IndexOf(i)).Select(i => i).ForEachWithIndex((properties, currentRow) =>
            {
                var udoPropertiesCurrentRow = udo.Properties.GetCurrentRow();
                udoPropertiesCurrentRow.U_PrpCode = properties.U_PrpCode;
                // The nullable ConditionType from the model is assigned back directly.
                udoPropertiesCurrentRow.U_Expression = properties.U_Expression;
                udoPropertiesCurrentRow.U_RangeValueFrom = properties.U_RangeValueFrom;
                udoPropertiesCurrentRow.U_RangeValueTo = properties.U_RangeValueTo;
                udoPropertiesCurrentRow.U_WordCode = properties.U_WordCode;
                udoPropertiesCurrentRow.U_Remarks = properties.U_Remarks;
                ModelToUDFs(properties, udoPropertiesCurrentRow);
            });
            #endregion
            #region GroupsBean
            // Group rows use the same new-row test and list ordering.
            model.Groups.Where(groups => (!groups.U_LineNum.HasValue || !System.Linq.Enumerable.Any(groupsMasterBean, groupsInner => (groupsInner as IItemDetailsGroups).U_LineNum == groups.U_LineNum))).OrderBy(i => model.Groups.IndexOf(i)).Select(i => i).ForEachWithIndex((groups, currentRow) =>
            {
                var udoGroupsCurrentRow = udo.Groups.GetCurrentRow();
                udoGroupsCurrentRow.U_GrpCode = groups.U_GrpCode;
                udoGroupsCurrentRow.U_FromDate = groups.U_FromDate;
                udoGroupsCurrentRow.U_ToDate = groups.U_ToDate;
                udoGroupsCurrentRow.U_AddDate = groups.U_AddDate;
                udoGroupsCurrentRow.U_UpdateDate = groups.U_UpdateDate;
                udoGroupsCurrentRow.U_ProdOrders = groups.U_ProdOrders;
                udoGroupsCurrentRow.U_ShipDoc = groups.U_ShipDoc;
                udoGroupsCurrentRow.U_PickLists = groups.U_PickLists;
                udoGroupsCurrentRow.U_MSDS = groups.U_MSDS;
                udoGroupsCurrentRow.U_PurOrders = groups.U_PurOrders;
                udoGroupsCurrentRow.U_Returns = groups.U_Returns;
                udoGroupsCurrentRow.U_Other = groups.U_Other;
                ModelToUDFs(groups, udoGroupsCurrentRow);
            });
            #endregion
            #region PhrasesBean
            // Phrase rows use the same new-row test and list ordering.
            model.Phrases.Where(phrases => (!phrases.U_LineNum.HasValue || !System.Linq.Enumerable.Any(phrasesMasterBean, phrasesInner => (phrasesInner as IItemDetailsPhrases).U_LineNum == phrases.U_LineNum))).OrderBy(i => model.Phrases.IndexOf(i)).Select(i => i).ForEachWithIndex((phrases, currentRow) =>
            {
                var udoPhrasesCurrentRow = udo.Phrases.GetCurrentRow();
                udoPhrasesCurrentRow.U_PhCode = phrases.U_PhCode;
                udoPhrasesCurrentRow.U_FromDate = phrases.U_FromDate;
                udoPhrasesCurrentRow.U_ToDate = phrases.U_ToDate;
                udoPhrasesCurrentRow.U_AddDate = phrases.U_AddDate;
                udoPhrasesCurrentRow.U_UpdateDate = phrases.U_UpdateDate;
                udoPhrasesCurrentRow.U_ProdOrders = phrases.U_ProdOrders;
                udoPhrasesCurrentRow.U_ShipDoc = phrases.U_ShipDoc;
                udoPhrasesCurrentRow.U_PickLists = phrases.U_PickLists;
                udoPhrasesCurrentRow.U_MSDS = phrases.U_MSDS;
                udoPhrasesCurrentRow.U_PurOrders = phrases.U_PurOrders;
                udoPhrasesCurrentRow.U_Returns = phrases.U_Returns;
                udoPhrasesCurrentRow.U_Other = phrases.U_Other;
                ModelToUDFs(phrases, udoPhrasesCurrentRow);
            });
            #endregion
            #region TextsBean
            // Text rows use the same new-row test and list ordering.
            model.Texts.Where(texts => (!texts.U_LineNum.HasValue || !System.Linq.Enumerable.Any(textsMasterBean, textsInner => (textsInner as IItemDetailsTexts).U_LineNum == texts.U_LineNum))).OrderBy(i => model.Texts.IndexOf(i)).Select(i => i).ForEachWithIndex((texts, currentRow) =>
            {
                var udoTextsCurrentRow = udo.Texts.GetCurrentRow();
                udoTextsCurrentRow.U_TxtCode = texts.U_TxtCode;
                udoTextsCurrentRow.U_FromDate = texts.U_FromDate;
                udoTextsCurrentRow.U_ToDate = texts.U_ToDate;
                udoTextsCurrentRow.U_AddDate = texts.U_AddDate;
                udoTextsCurrentRow.U_UpdateDate = texts.U_UpdateDate;
                udoTextsCurrentRow.U_ProdOrders = texts.U_ProdOrders;
                udoTextsCurrentRow.U_ShipDoc = texts.U_ShipDoc;
                udoTextsCurrentRow.U_PickLists = texts.U_PickLists;
                udoTextsCurrentRow.U_MSDS = texts.U_MSDS;
                udoTextsCurrentRow.U_PurOrders = texts.U_PurOrders;
                udoTextsCurrentRow.U_Returns = texts.U_Returns;
                udoTextsCurrentRow.U_Other = texts.U_Other;
                ModelToUDFs(texts, udoTextsCurrentRow);
            });
            #endregion
            #region OriginsBean
            // Origin rows use the same new-row test. Only the country code and UDFs are written.
            model.Origins.Where(origins => (!origins.U_LineNum.HasValue || !System.Linq.Enumerable.Any(originsMasterBean, originsInner => (originsInner as IItemDetailsOrigins).U_LineNum == origins.U_LineNum))).OrderBy(i => model.Origins.IndexOf(i)).Select(i => i).ForEachWithIndex((origins, currentRow) =>
            {
                // A fresh current row is fetched for each qualifying origin.
                var udoOriginsCurrentRow = udo.Origins.GetCurrentRow();
                udoOriginsCurrentRow.U_CountryCode = origins.U_CountryCode;
                ModelToUDFs(origins, udoOriginsCurrentRow);
            });
            #endregion
            #region InventoryLinesBean
            // Inventory lines are processed last, after all other tables have been written.
            model.InventoryLines.Where(inventoryLines => (!inventoryLines.U_LineNum.HasValue || !System.Linq.Enumerable.Any(inventoryLinesMasterBean, inventoryLinesInner => (inventoryLinesInner as IItemDetailsInventoryLines).U_LineNum == inventoryLines.U_LineNum))).OrderBy(i => model.InventoryLines.IndexOf(i)).Select(i => i).ForEachWithIndex((inventoryLines, currentRow) =>
            {
                var udoInventoryLinesCurrentRow = udo.InventoryLines.GetCurrentRow();
                udoInventoryLinesCurrentRow.U_ParentItemCode = inventoryLines.U_ParentItemCode;
                udoInventoryLinesCurrentRow.U_RevisionCode = inventoryLines.U_RevisionCode;
                udoInventoryLinesCurrentRow.U_WhsCode = inventoryLines.U_WhsCode;
                udoInventoryLinesCurrentRow.U_MinStock = inventoryLines.U_MinStock;
                udoInventoryLinesCurrentRow.U_MaxStock = inventoryLines.U_MaxStock;
                udoInventoryLinesCurrentRow.U_ReqStock = inventoryLines.U_ReqStock;
                // The line number is not written to the bean in any of the loops; only the mapped
                // columns and UDFs are.
                ModelToUDFs(inventoryLines, udoInventoryLinesCurrentRow);
            });
            #endregion
            // The returned list holds only what the base serializer produced at the start; the
            // child-table changes take effect through udo itself.
            return innerMasterBean;
        }
    }
}
