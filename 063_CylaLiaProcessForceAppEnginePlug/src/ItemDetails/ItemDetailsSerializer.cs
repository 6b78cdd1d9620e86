/*
 * Builds a plain item-details model from a ProcessForce item-details bean by copying each header
 * field and casting the enum-like values to nullable model enum types. It then fills the model's
 * child lists, one per bean collection: revisions, attachments, classifications, properties,
 * groups, phrases, texts, origins and inventory lines. For each collection, only rows whose
 * IsRowFilled check passes are kept. Each kept row is copied field by field, gets its U_LineNum
 * through IUDOChildBean, and is then handed to UDFsToModel. The same helper is called once for the
 * header before any list is built, so header and rows follow one pattern.
 */
using CylaLia.ProcessForce.API.Core;
using Beans = CylaLia.ProcessForce.API.Documents.ItemDetails;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
    public partial class ItemDetailsSerializer : ProcessForceUdoBeanSerializer<Models.ItemDetails, Beans.IItemDetails>
    {
        /// <summary>
        /// Returns a model built fresh on every call from the given bean. The bean and each of its
        /// child collections are read without null checks, so all of them must be present when this
        /// runs.
        /// </summary>
        public override Models.ItemDetails ToModel(Beans.IItemDetails udo)
        {
            // A new instance per call means two results never share a model or a child list.
            Models.ItemDetails model = new Models.ItemDetails();
            model.U_ItemCode = udo.U_ItemCode;
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_Remarks = udo.U_Remarks;
            model.U_BtchTmpl = udo.U_BtchTmpl;
            model.U_SrlTmpl = udo.U_SrlTmpl;
            // The explicit cast carries the bean value across by its underlying number, so the
            // bean and model enums must keep the same numbers for matching members. A number with
            // no named member still converts without raising an error.
            model.U_AcptLowerQty = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_AcptLowerQty);
            model.U_InspDays = udo.U_InspDays;
            model.U_ExpWarn = udo.U_ExpWarn;
            model.U_ConsWarn = udo.U_ConsWarn;
            model.U_Expiry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Expiry);
            model.U_Consume = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Consume);
            model.U_ShelfTime = udo.U_ShelfTime;
            model.U_Inherit = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Inherit);
            model.U_InheritSerial = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_InheritSerial);
            model.U_InheritBatch = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_InheritBatch);
            model.U_BatchSize = udo.U_BatchSize;
            // The batch queue value goes through the same numeric cast, this time into
            // BatchQueueType.
            model.U_BatchQueue = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BatchQueueType?)(udo.U_BatchQueue);
            model.U_InheritQueue = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_InheritQueue);
            model.U_InheritStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_InheritStatus);
            // The SAP and PF default batch statuses both convert to the same BatchStatus model
            // enum, as do the QC status pair just below.
            model.U_SapDfBS = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BatchStatus?)(udo.U_SapDfBS);
            model.U_PFDfBS = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.BatchStatus?)(udo.U_PFDfBS);
            model.U_SapDfQCS = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QCStatus?)(udo.U_SapDfQCS);
            model.U_PFDfQCS = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QCStatus?)(udo.U_PFDfQCS);
            model.U_ExpTmpl = udo.U_ExpTmpl;
            // The expiry evaluation mode uses its own model enum, ExpiryDateEvaluation, and the
            // same numeric cast.
            model.U_ExpTyp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ExpiryDateEvaluation?)(udo.U_ExpTyp);
            model.U_DftOrigin = udo.U_DftOrigin;
            model.U_InheritFromItmGrp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_InheritFromItmGrp);
            model.U_BatchCreate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_BatchCreate);
            model.U_GenBatchPoint = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.GeneratingBatchStatus?)(udo.U_GenBatchPoint);
            model.U_InhCstTpFromItmGrp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_InhCstTpFromItmGrp);
            model.U_DfltCostType = udo.U_DfltCostType;
            model.U_DfltCostPriceList = udo.U_DfltCostPriceList;
            model.U_DfltPrMod = udo.U_DfltPrMod;
            model.U_IgnoreYield = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IgnoreYield);
            model.U_Yield = udo.U_Yield;
            // Header user-defined fields move with the same helper that each child row uses below.
            // It runs after every named header field is set and before any child list is assigned.
            UDFsToModel(udo, model);
            // The list is always replaced with a new one, so the result holds an empty list rather
            // than null when no revision row passes the filter.
            model.Revisions = new List<Models.ItemDetailsRevisions>();
            // ToList evaluates the filter over every row before any sub-model is built. For
            // example, three revision rows of which only the middle one fails IsRowFilled give a
            // list of two sub-models, in the bean's order.
            udo.Revisions.Where(udoRevisions => (udoRevisions as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoRevisions =>
            {
                var subModel = new Models.ItemDetailsRevisions();
                // Adding before copying is harmless because the list holds the same object, so the
                // list sees every assignment that follows.
                model.Revisions.Add(subModel);
                subModel.U_Code = udoRevisions.U_Code;
                subModel.U_ParentItemCode = udoRevisions.U_ParentItemCode;
                subModel.U_Description = udoRevisions.U_Description;
                // The revision status maps into the RevisionStatus model enum by number, like the
                // header enums.
                subModel.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RevisionStatus?)(udoRevisions.U_Status);
                subModel.U_ValidFrom = udoRevisions.U_ValidFrom;
                subModel.U_ValidTo = udoRevisions.U_ValidTo;
                subModel.U_Remarks = udoRevisions.U_Remarks;
                subModel.U_Default = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRevisions.U_Default);
                subModel.U_IsCostingDefault = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRevisions.U_IsCostingDefault);
                subModel.U_IsMrpDefault = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRevisions.U_IsMrpDefault);
                subModel.U_MatPhantom = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRevisions.U_MatPhantom);
                subModel.U_ILeadTime = udoRevisions.U_ILeadTime;
                // The lead time scope is copied as it stands, without an enum cast, unlike the
                // yes/no flags around it.
                subModel.U_ILeadTimeScope = udoRevisions.U_ILeadTimeScope;
                subModel.U_ManagInvByWhs = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRevisions.U_ManagInvByWhs);
                subModel.U_MinStock = udoRevisions.U_MinStock;
                subModel.U_MaxStock = udoRevisions.U_MaxStock;
                subModel.U_ReqStock = udoRevisions.U_ReqStock;
                subModel.U_PlanningMethod = udoRevisions.U_PlanningMethod;
                subModel.U_ProcurementMethod = udoRevisions.U_ProcurementMethod;
                subModel.U_ComponentWH = udoRevisions.U_ComponentWH;
                subModel.U_OrderInterval = udoRevisions.U_OrderInterval;
                subModel.U_OrderMultiple = udoRevisions.U_OrderMultiple;
                subModel.U_LeadTime = udoRevisions.U_LeadTime;
                subModel.U_ToleranceDays = udoRevisions.U_ToleranceDays;
                subModel.U_MinOrderQty = udoRevisions.U_MinOrderQty;
                subModel.U_MaxOrderQty = udoRevisions.U_MaxOrderQty;
                subModel.U_ForcePrimaryDemand = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRevisions.U_ForcePrimaryDemand);
                subModel.U_UseItmPerPurchUnit = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoRevisions.U_UseItmPerPurchUnit);
                subModel.U_InternalLeadTimeTransfer = udoRevisions.U_InternalLeadTimeTransfer;
                subModel.U_PlanerI = udoRevisions.U_PlanerI;
                subModel.U_PlanerII = udoRevisions.U_PlanerII;
                // U_LineNum is read through an explicit cast to IUDOChildBean, so the row must
                // implement that interface or an InvalidCastException is thrown. The number is the
                // bean's own and is not renumbered: rows numbered 1, 2 and 3 with row 2 not filled
                // give two entries numbered 1 and 3.
                subModel.U_LineNum = ((IUDOChildBean)udoRevisions).U_LineNum;
                // Row-level user-defined fields are copied after the named fields, using this
                // revision bean and its model.
                UDFsToModel(udoRevisions, subModel);
            });
            // Attachment rows carry Code, Object and LogInst like the header, plus the path, file
            // name and date fields, with the same filled-row filter.
            model.Attachments = new List<Models.ItemDetailsAttachments>();
            udo.Attachments.Where(udoAttachments => (udoAttachments as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoAttachments =>
            {
                var subModel = new Models.ItemDetailsAttachments();
                model.Attachments.Add(subModel);
                // These three are copied per attachment row and are not taken from the header.
                subModel.Code = udoAttachments.Code;
                subModel.Object = udoAttachments.Object;
                subModel.LogInst = udoAttachments.LogInst;
                subModel.U_FullPath = udoAttachments.U_FullPath;
                subModel.U_AttPath = udoAttachments.U_AttPath;
                subModel.U_AttFileName = udoAttachments.U_AttFileName;
                subModel.U_AttDate = udoAttachments.U_AttDate;
                subModel.U_LineNum = ((IUDOChildBean)udoAttachments).U_LineNum;
                UDFsToModel(udoAttachments, subModel);
            });
            // Classification rows convert each document-usage flag into YesNoType.
            model.Classifications = new List<Models.ItemDetailsClassifications>();
            udo.Classifications.Where(udoClassifications => (udoClassifications as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoClassifications =>
            {
                var subModel = new Models.ItemDetailsClassifications();
                model.Classifications.Add(subModel);
                subModel.U_ClsCode = udoClassifications.U_ClsCode;
                subModel.U_FromDate = udoClassifications.U_FromDate;
                subModel.U_ToDate = udoClassifications.U_ToDate;
                subModel.U_AddDate = udoClassifications.U_AddDate;
                subModel.U_UpdateDate = udoClassifications.U_UpdateDate;
                // Each of the seven usage flags from here to U_Other is cast on its own, so a null
                // value stays null on the model.
                subModel.U_ProdOrders = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoClassifications.U_ProdOrders);
                subModel.U_ShipDoc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoClassifications.U_ShipDoc);
                subModel.U_PickLists = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoClassifications.U_PickLists);
                subModel.U_MSDS = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoClassifications.U_MSDS);
                subModel.U_PurOrders = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoClassifications.U_PurOrders);
                subModel.U_Returns = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoClassifications.U_Returns);
                subModel.U_Other = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoClassifications.U_Other);
                subModel.U_LineNum = ((IUDOChildBean)udoClassifications).U_LineNum;
                UDFsToModel(udoClassifications, subModel);
            });
            model.Properties = new List<Models.ItemDetailsProperties>();
            // Property rows keep their range bounds and word code as they stand. Only the
            // expression is converted, into ConditionType.
            udo.Properties.Where(udoProperties => (udoProperties as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoProperties =>
            {
                var subModel = new Models.ItemDetailsProperties();
                model.Properties.Add(subModel);
                subModel.U_PrpCode = udoProperties.U_PrpCode;
                subModel.U_Expression = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoProperties.U_Expression);
                subModel.U_RangeValueFrom = udoProperties.U_RangeValueFrom;
                subModel.U_RangeValueTo = udoProperties.U_RangeValueTo;
                subModel.U_WordCode = udoProperties.U_WordCode;
                subModel.U_Remarks = udoProperties.U_Remarks;
                subModel.U_LineNum = ((IUDOChildBean)udoProperties).U_LineNum;
                UDFsToModel(udoProperties, subModel);
            });
            // Group rows have the same usage flags as classifications, but here they are assigned
            // directly without a cast. The model's property types therefore already match the
            // bean's.
            model.Groups = new List<Models.ItemDetailsGroups>();
            udo.Groups.Where(udoGroups => (udoGroups as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoGroups =>
            {
                var subModel = new Models.ItemDetailsGroups();
                model.Groups.Add(subModel);
                subModel.U_GrpCode = udoGroups.U_GrpCode;
                subModel.U_FromDate = udoGroups.U_FromDate;
                subModel.U_ToDate = udoGroups.U_ToDate;
                subModel.U_AddDate = udoGroups.U_AddDate;
                subModel.U_UpdateDate = udoGroups.U_UpdateDate;
                // Assigning directly means no enum conversion happens here, unlike the matching
                // classification fields.
                subModel.U_ProdOrders = udoGroups.U_ProdOrders;
                subModel.U_ShipDoc = udoGroups.U_ShipDoc;
                subModel.U_PickLists = udoGroups.U_PickLists;
                subModel.U_MSDS = udoGroups.U_MSDS;
                subModel.U_PurOrders = udoGroups.U_PurOrders;
                subModel.U_Returns = udoGroups.U_Returns;
                subModel.U_Other = udoGroups.U_Other;
                subModel.U_LineNum = ((IUDOChildBean)udoGroups).U_LineNum;
                UDFsToModel(udoGroups, subModel);
            });
            // Phrase rows repeat the group layout: a code, four dates and seven usage flags, all
            // copied unchanged.
            model.Phrases = new List<Models.ItemDetailsPhrases>();
            udo.Phrases.Where(udoPhrases => (udoPhrases as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoPhrases =>
            {
                var subModel = new Models.ItemDetailsPhrases();
                model.Phrases.Add(subModel);
                subModel.U_PhCode = udoPhrases.U_PhCode;
                subModel.U_FromDate = udoPhrases.U_FromDate;
                subModel.U_ToDate = udoPhrases.U_ToDate;
                subModel.U_AddDate = udoPhrases.U_AddDate;
                subModel.U_UpdateDate = udoPhrases.U_UpdateDate;
                subModel.U_ProdOrders = udoPhrases.U_ProdOrders;
                subModel.U_ShipDoc = udoPhrases.U_ShipDoc;
                subModel.U_PickLists = udoPhrases.U_PickLists;
                subModel.U_MSDS = udoPhrases.U_MSDS;
                subModel.U_PurOrders = udoPhrases.U_PurOrders;
                subModel.U_Returns = udoPhrases.U_Returns;
                subModel.U_Other = udoPhrases.U_Other;
                subModel.U_LineNum = ((IUDOChildBean)udoPhrases).U_LineNum;
                UDFsToModel(udoPhrases, subModel);
            });
            // Text rows follow the same layout as phrases and groups, keyed by U_TxtCode.
            model.Texts = new List<Models.ItemDetailsTexts>();
            udo.Texts.Where(udoTexts => (udoTexts as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoTexts =>
            {
                var subModel = new Models.ItemDetailsTexts();
                model.Texts.Add(subModel);
                subModel.U_TxtCode = udoTexts.U_TxtCode;
                subModel.U_FromDate = udoTexts.U_FromDate;
                subModel.U_ToDate = udoTexts.U_ToDate;
                subModel.U_AddDate = udoTexts.U_AddDate;
                subModel.U_UpdateDate = udoTexts.U_UpdateDate;
                subModel.U_ProdOrders = udoTexts.U_ProdOrders;
                subModel.U_ShipDoc = udoTexts.U_ShipDoc;
                subModel.U_PickLists = udoTexts.U_PickLists;
                subModel.U_MSDS = udoTexts.U_MSDS;
                subModel.U_PurOrders = udoTexts.U_PurOrders;
                subModel.U_Returns = udoTexts.U_Returns;
                subModel.U_Other = udoTexts.U_Other;
                subModel.U_LineNum = ((IUDOChildBean)udoTexts).U_LineNum;
                UDFsToModel(udoTexts, subModel);
            });
            // Origin rows carry only a country code besides the line number and user-defined
            // fields.
            model.Origins = new List<Models.ItemDetailsOrigins>();
            udo.Origins.Where(udoOrigins => (udoOrigins as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoOrigins =>
            {
                var subModel = new Models.ItemDetailsOrigins();
                model.Origins.Add(subModel);
                subModel.U_CountryCode = udoOrigins.U_CountryCode;
                subModel.U_LineNum = ((IUDOChildBean)udoOrigins).U_LineNum;
                UDFsToModel(udoOrigins, subModel);
            });
            // Inventory rows copy the parent item, revision and warehouse codes and the three
            // stock figures unchanged.
            model.InventoryLines = new List<Models.ItemDetailsInventoryLines>();
            udo.InventoryLines.Where(udoInventoryLines => (udoInventoryLines as IAdvancedUDOChildBean).IsRowFilled()).ToList().ForEach(udoInventoryLines =>
            {
                var subModel = new Models.ItemDetailsInventoryLines();
                model.InventoryLines.Add(subModel);
                subModel.U_ParentItemCode = udoInventoryLines.U_ParentItemCode;
                subModel.U_RevisionCode = udoInventoryLines.U_RevisionCode;
                subModel.U_WhsCode = udoInventoryLines.U_WhsCode;
                subModel.U_MinStock = udoInventoryLines.U_MinStock;
                subModel.U_MaxStock = udoInventoryLines.U_MaxStock;
                subModel.U_ReqStock = udoInventoryLines.U_ReqStock;
                subModel.U_LineNum = ((IUDOChildBean)udoInventoryLines).U_LineNum;
                // Inventory rows are the last collection handled. Each one still gets its
                // user-defined fields copied, like every other row type.
                UDFsToModel(udoInventoryLines, subModel);
            });
            // Every child list on the returned model is non-null, and each contains only filled
            // rows.
            return model;
        }
    }
}
