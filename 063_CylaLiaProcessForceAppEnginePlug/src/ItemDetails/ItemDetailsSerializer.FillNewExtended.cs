/*
 * Copies an item-details model onto an IItemDetails bean in place and returns that same bean. The
 * header fields go first, then nine child collections in a fixed sequence, each handled by the
 * same clear-then-append routine. Most typed values that are null in the model are skipped, so the
 * bean keeps what it already held for them. The keys written through the string indexer are copied
 * without a null check. Nullable numbers become API enums or doubles by plain casts. The model's
 * WithDefauls flag decides whether the bean's existing child rows are deleted before the model's
 * lines are appended.
 */
using System;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemDetails;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    using ItemDetails = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetails;
    using ItemDetailsAttachments = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsAttachments;
    using ItemDetailsClassifications = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsClassifications;
    using ItemDetailsGroups = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsGroups;
    using ItemDetailsInventoryLines = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsInventoryLines;
    using ItemDetailsOrigins = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsOrigins;
    using ItemDetailsPhrases = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsPhrases;
    using ItemDetailsProperties = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsProperties;
    using ItemDetailsRevisions = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsRevisions;
    using ItemDetailsTexts = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetailsTexts;
    public partial class ItemDetailsSerializer : ProcessForceUdoBeanSerializer<ItemDetails, IItemDetails>
    {
        /// <summary>
        /// Writes the model into the bean it is given and returns that bean, not a copy. Both
        /// arguments must be non-null, because their members are read at once. Every child
        /// collection on udo must implement IAdvancedUDOChildBean. Otherwise the `as` casts below
        /// yield null and the next member access throws NullReferenceException. The model is
        /// changed too: any null child list on it is replaced by an empty list.
        /// </summary>
        protected override IItemDetails FillNewExtended(IItemDetails udo, ItemDetails model)
        {
            // These six header keys go through the string indexer and are written unconditionally.
            // A null in the model is handed to the bean as is rather than skipped; what the bean
            // does with it is decided inside the bean.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            // U_ItemCode is also copied without a null check, unlike the typed fields that follow
            // it.
            udo.U_ItemCode = model.U_ItemCode;
            // From here on, each typed header field is copied only when the model holds a value. A
            // null leaves the bean's current value in place, so a model can carry just the fields
            // it wants to change. By the same rule, a null in the model never clears a field on
            // the bean.
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            if (model.U_BtchTmpl != null)
            {
                udo.U_BtchTmpl = model.U_BtchTmpl;
            }
            if (model.U_SrlTmpl != null)
            {
                udo.U_SrlTmpl = model.U_SrlTmpl;
            }
            if (model.U_AcptLowerQty != null)
            {
                // The nullable number is cast straight to YesNoType. A C# enum cast does not check
                // that the number matches a defined member, so the value reaches the bean
                // unchanged. The same plain cast is used for every enum-typed field below.
                udo.U_AcptLowerQty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_AcptLowerQty.Value);
            }
            if (model.U_InspDays != null)
            {
                // Value cannot throw here, because the null check just above has already passed.
                // The same holds for every .Value read inside a null check in this method.
                udo.U_InspDays = model.U_InspDays.Value;
            }
            if (model.U_ExpWarn != null)
            {
                udo.U_ExpWarn = model.U_ExpWarn.Value;
            }
            if (model.U_ConsWarn != null)
            {
                udo.U_ConsWarn = model.U_ConsWarn.Value;
            }
            if (model.U_Expiry != null)
            {
                udo.U_Expiry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Expiry.Value);
            }
            if (model.U_Consume != null)
            {
                udo.U_Consume = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Consume.Value);
            }
            if (model.U_ShelfTime != null)
            {
                udo.U_ShelfTime = model.U_ShelfTime;
            }
            if (model.U_Inherit != null)
            {
                udo.U_Inherit = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Inherit.Value);
            }
            if (model.U_InheritSerial != null)
            {
                udo.U_InheritSerial = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InheritSerial.Value);
            }
            if (model.U_InheritBatch != null)
            {
                udo.U_InheritBatch = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InheritBatch.Value);
            }
            if (model.U_BatchSize != null)
            {
                // The explicit (double) conversion gives the bean the double it stores. The same
                // conversion is applied to yield, stock, order-quantity and range amounts in the
                // child lines.
                udo.U_BatchSize = (double) model.U_BatchSize.Value;
            }
            if (model.U_BatchQueue != null)
            {
                // BatchQueueType is taken from the raw number with no lookup in between. The
                // model's numbers must therefore use the same numbering as the API enum.
                udo.U_BatchQueue = (global::CylaLia.ProcessForce.API.Enumerators.BatchQueueType)(model.U_BatchQueue.Value);
            }
            if (model.U_InheritQueue != null)
            {
                udo.U_InheritQueue = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InheritQueue.Value);
            }
            if (model.U_InheritStatus != null)
            {
                udo.U_InheritStatus = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InheritStatus.Value);
            }
            if (model.U_SapDfBS != null)
            {
                // The two batch-status fields and the two QC-status fields are cast to enums from
                // the API's AdditionalBatchDetails namespace rather than to YesNoType. Each is
                // still a direct numeric cast, with no translation between model and API values.
                udo.U_SapDfBS = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)(model.U_SapDfBS.Value);
            }
            if (model.U_PFDfBS != null)
            {
                udo.U_PFDfBS = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus)(model.U_PFDfBS.Value);
            }
            if (model.U_SapDfQCS != null)
            {
                udo.U_SapDfQCS = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)(model.U_SapDfQCS.Value);
            }
            if (model.U_PFDfQCS != null)
            {
                udo.U_PFDfQCS = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.QCStatus)(model.U_PFDfQCS.Value);
            }
            if (model.U_ExpTmpl != null)
            {
                udo.U_ExpTmpl = model.U_ExpTmpl;
            }
            if (model.U_ExpTyp != null)
            {
                // ExpiryDateEvaluation comes from the same kind of direct cast. The number in
                // U_ExpTyp must line up with the enum's numbering.
                udo.U_ExpTyp = (global::CylaLia.ProcessForce.API.Enumerators.ExpiryDateEvaluation)(model.U_ExpTyp.Value);
            }
            if (model.U_DftOrigin != null)
            {
                udo.U_DftOrigin = model.U_DftOrigin;
            }
            if (model.U_InheritFromItmGrp != null)
            {
                udo.U_InheritFromItmGrp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InheritFromItmGrp.Value);
            }
            if (model.U_BatchCreate != null)
            {
                udo.U_BatchCreate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchCreate.Value);
            }
            if (model.U_GenBatchPoint != null)
            {
                // GeneratingBatchStatus is also cast from AdditionalBatchDetails, like the batch
                // and QC status fields above.
                udo.U_GenBatchPoint = (global::CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.GeneratingBatchStatus)(model.U_GenBatchPoint.Value);
            }
            if (model.U_InhCstTpFromItmGrp != null)
            {
                udo.U_InhCstTpFromItmGrp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InhCstTpFromItmGrp.Value);
            }
            if (model.U_DfltCostType != null)
            {
                udo.U_DfltCostType = model.U_DfltCostType;
            }
            if (model.U_DfltCostPriceList != null)
            {
                udo.U_DfltCostPriceList = model.U_DfltCostPriceList;
            }
            if (model.U_DfltPrMod != null)
            {
                udo.U_DfltPrMod = model.U_DfltPrMod;
            }
            if (model.U_IgnoreYield != null)
            {
                udo.U_IgnoreYield = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IgnoreYield.Value);
            }
            if (model.U_Yield != null)
            {
                // U_Yield is the last fixed header field. Every fixed header write happens before
                // the UDFsToUdo call below.
                udo.U_Yield = (double) model.U_Yield.Value;
            }
        
            // This runs after every fixed header field has been written. If UDFsToUdo writes a
            // field that was set above, its value is the one left on the bean. Each child line
            // below keeps the same order: fixed fields first, then UDFsToUdo on the same target
            // with true.
            this.UDFsToUdo(udo, model, true);
            // The null list is replaced on the model itself, so the caller sees an empty list
            // afterwards instead of null. This only makes the ForEach below safe; it does not skip
            // the clearing step. A null Revisions with WithDefauls not true still removes every
            // existing revision row and adds none.
            if (model.Revisions == null)
            {
                model.Revisions = new System.Collections.Generic.List<ItemDetailsRevisions>();
            }
            // The existing rows are reached through the child bean's master, via the
            // IAdvancedUDOChildBean cast. If that cast fails, `as` gives null and reading
            // IMasterBean throws. Each element of Childs is cast the same way inside the Select
            // below.
            var revisionsChilds = (udo.Revisions as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // A WithDefauls the model leaves unset counts as false. The same read repeats before
            // every later collection.
            if (!model.WithDefauls.GetValueOrDefault())
            {
                // OrderByDescending reads the whole Select before it yields its first position.
                // All positions are therefore captured before any row is deleted, and the
                // deletions do not disturb the enumeration. Working from the highest position down
                // keeps the work correct even if removing a row shifts later rows down. With
                // positions 0, 1 and 2, rows are removed in the order 2, 1, 0. Ascending order
                // would remove 0, then the row that moved into 1, then ask for a 2 that is gone.
                foreach (var item in revisionsChilds.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Revisions.DelRowAtPos(item);
                }
            }
            // List.ForEach walks the model's lines in list order, so bean rows are filled in that
            // same order. The line numbers written come from each model line, not from its
            // position in the list.
            model.Revisions.ForEach(revisions =>
            {
                // Selects the last row of the collection. If that row is still empty, it is reused
                // for this line; if it is already filled, a new row is added and selected.
                // Example: with one blank row left and two model lines, the first line fills row
                // 0. For the second line, row 0 is filled, so Add raises Count to 2 and row 1 is
                // selected. With WithDefauls true, the kept rows stay in front and every model
                // line lands after them.
                udo.Revisions.SetCurrentLine(udo.Revisions.Count - 1);
                if ((udo.Revisions as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()) 
                {
                    // The writes that follow go to the current line, so the newly added last row
                    // is selected explicitly right after Add.
                    udo.Revisions.Add();
                    udo.Revisions.SetCurrentLine(udo.Revisions.Count - 1);
                }
                // U_LineNum goes through the indexer with no null check. A model line without a
                // number still writes its null into this row.
                udo.Revisions["U_LineNum"] = revisions.U_LineNum;
                if (revisions.U_Code != null)
                {
                    udo.Revisions.U_Code = revisions.U_Code;
                }
                if (revisions.U_ParentItemCode != null)
                {
                    udo.Revisions.U_ParentItemCode = revisions.U_ParentItemCode;
                }
                if (revisions.U_Description != null)
                {
                    udo.Revisions.U_Description = revisions.U_Description;
                }
                if (revisions.U_Status != null)
                {
                    // RevisionStatus comes from the same direct numeric cast used for the header
                    // enums.
                    udo.Revisions.U_Status = (global::CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionStatus)(revisions.U_Status.Value);
                }
                if (revisions.U_ValidFrom != null)
                {
                    // The validity dates are written only when present. A revision line can
                    // therefore set one bound and leave the other as the row already had it.
                    udo.Revisions.U_ValidFrom = revisions.U_ValidFrom.Value;
                }
                if (revisions.U_ValidTo != null)
                {
                    udo.Revisions.U_ValidTo = revisions.U_ValidTo.Value;
                }
                if (revisions.U_Remarks != null)
                {
                    udo.Revisions.U_Remarks = revisions.U_Remarks;
                }
                if (revisions.U_Default != null)
                {
                    // The three default flags and the phantom flag are each cast to YesNoType
                    // separately. Nothing here relates one revision's default flags to another's;
                    // each line's values are copied as given.
                    udo.Revisions.U_Default = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_Default.Value);
                }
                if (revisions.U_IsCostingDefault != null)
                {
                    udo.Revisions.U_IsCostingDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_IsCostingDefault.Value);
                }
                if (revisions.U_IsMrpDefault != null)
                {
                    udo.Revisions.U_IsMrpDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_IsMrpDefault.Value);
                }
                if (revisions.U_MatPhantom != null)
                {
                    udo.Revisions.U_MatPhantom = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_MatPhantom.Value);
                }
                if (revisions.U_ILeadTime != null)
                {
                    // The lead-time code and its scope are assigned without unwrapping, so the
                    // model types convert to the bean's directly. U_LeadTime and U_OrderInterval
                    // further down are unwrapped with .Value instead.
                    udo.Revisions.U_ILeadTime = revisions.U_ILeadTime;
                }
                if (revisions.U_ILeadTimeScope != null)
                {
                    udo.Revisions.U_ILeadTimeScope = revisions.U_ILeadTimeScope;
                }
                if (revisions.U_ManagInvByWhs != null)
                {
                    udo.Revisions.U_ManagInvByWhs = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_ManagInvByWhs.Value);
                }
                if (revisions.U_MinStock != null)
                {
                    // The minimum, maximum and required stock amounts are converted to double one
                    // by one. Any of them can be absent while the others are written.
                    udo.Revisions.U_MinStock = (double) revisions.U_MinStock.Value;
                }
                if (revisions.U_MaxStock != null)
                {
                    udo.Revisions.U_MaxStock = (double) revisions.U_MaxStock.Value;
                }
                if (revisions.U_ReqStock != null)
                {
                    udo.Revisions.U_ReqStock = (double) revisions.U_ReqStock.Value;
                }
                // Planning method, procurement method and component warehouse are copied as given,
                // with no lookup or validation in this method.
                if (revisions.U_PlanningMethod != null)
                {
                    udo.Revisions.U_PlanningMethod = revisions.U_PlanningMethod;
                }
                if (revisions.U_ProcurementMethod != null)
                {
                    udo.Revisions.U_ProcurementMethod = revisions.U_ProcurementMethod;
                }
                if (revisions.U_ComponentWH != null)
                {
                    udo.Revisions.U_ComponentWH = revisions.U_ComponentWH;
                }
                if (revisions.U_OrderInterval != null)
                {
                    udo.Revisions.U_OrderInterval = revisions.U_OrderInterval.Value;
                }
                if (revisions.U_OrderMultiple != null)
                {
                    udo.Revisions.U_OrderMultiple = (double) revisions.U_OrderMultiple.Value;
                }
                if (revisions.U_LeadTime != null)
                {
                    udo.Revisions.U_LeadTime = revisions.U_LeadTime.Value;
                }
                if (revisions.U_ToleranceDays != null)
                {
                    udo.Revisions.U_ToleranceDays = revisions.U_ToleranceDays.Value;
                }
                if (revisions.U_MinOrderQty != null)
                {
                    // The order quantity limits are converted to double independently. A model
                    // line can therefore set only a minimum or only a maximum.
                    udo.Revisions.U_MinOrderQty = (double) revisions.U_MinOrderQty.Value;
                }
                if (revisions.U_MaxOrderQty != null)
                {
                    udo.Revisions.U_MaxOrderQty = (double) revisions.U_MaxOrderQty.Value;
                }
                if (revisions.U_ForcePrimaryDemand != null)
                {
                    udo.Revisions.U_ForcePrimaryDemand = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_ForcePrimaryDemand.Value);
                }
                if (revisions.U_UseItmPerPurchUnit != null)
                {
                    udo.Revisions.U_UseItmPerPurchUnit = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_UseItmPerPurchUnit.Value);
                }
                if (revisions.U_InternalLeadTimeTransfer != null)
                {
                    udo.Revisions.U_InternalLeadTimeTransfer = revisions.U_InternalLeadTimeTransfer.Value;
                }
                // The two planner values are unwrapped like the other nullable numbers and written
                // only when present.
                if (revisions.U_PlanerI != null)
                {
                    udo.Revisions.U_PlanerI = revisions.U_PlanerI.Value;
                }
                if (revisions.U_PlanerII != null)
                {
                    udo.Revisions.U_PlanerII = revisions.U_PlanerII.Value;
                }
                // This runs while the row just written is still the current line, so anything
                // UDFsToUdo writes lands on that same revision row. If it ran after the next
                // SetCurrentLine, those values would go to a different row.
                this.UDFsToUdo(udo.Revisions, revisions, true);
            });
            // Attachments follow the same steps as revisions. A null list becomes an empty one on
            // the model, then the existing rows may be cleared, then the model's lines are
            // appended.
            if (model.Attachments == null)
            {
                model.Attachments = new System.Collections.Generic.List<ItemDetailsAttachments>();
            }
            // Again the rows are found through the attachments bean's own master, cast to
            // IAdvancedUDOChildBean. A failed cast throws on the IMasterBean access.
            var attachmentsChilds = (udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.GetValueOrDefault())
            {
                // Positions are buffered and deleted from highest to lowest, exactly as for
                // revisions. This happens even when the model's attachment list is empty.
                foreach (var item in attachmentsChilds.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Attachments.DelRowAtPos(item);
                }
            }
            model.Attachments.ForEach(attachments =>
            {
                // Each attachment reuses the last row if it is empty, otherwise it adds and
                // selects a new row.
                udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                if ((udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()) 
                {
                    udo.Attachments.Add();
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                }
                // Attachment lines differ from the other collections here. They also copy Code,
                // Object and LogInst through the indexer, unconditionally, before the line number,
                // so nulls in those keys are written too.
                udo.Attachments["Code"] = attachments.Code;
                udo.Attachments["Object"] = attachments.Object;
                udo.Attachments["LogInst"] = attachments.LogInst;
                udo.Attachments["U_LineNum"] = attachments.U_LineNum;
                // The full path, attachment path and file name are copied separately. A line may
                // set some of them and leave the rest as the row already had them.
                if (attachments.U_FullPath != null)
                {
                    udo.Attachments.U_FullPath = attachments.U_FullPath;
                }
                if (attachments.U_AttPath != null)
                {
                    udo.Attachments.U_AttPath = attachments.U_AttPath;
                }
                if (attachments.U_AttFileName != null)
                {
                    udo.Attachments.U_AttFileName = attachments.U_AttFileName;
                }
                if (attachments.U_AttDate != null)
                {
                    udo.Attachments.U_AttDate = attachments.U_AttDate.Value;
                }
                // This runs on the attachment row that is still current, after its fixed fields.
                this.UDFsToUdo(udo.Attachments, attachments, true);
            });
            // Classifications: a null list is replaced on the model, then the same
            // clear-then-append steps follow.
            if (model.Classifications == null)
            {
                model.Classifications = new System.Collections.Generic.List<ItemDetailsClassifications>();
            }
            var classificationsChilds = (udo.Classifications as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.GetValueOrDefault())
            {
                // Existing classification rows are removed from the highest position down, and
                // only when WithDefauls is not true.
                foreach (var item in classificationsChilds.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Classifications.DelRowAtPos(item);
                }
            }
            model.Classifications.ForEach(classifications =>
            {
                udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                if ((udo.Classifications as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()) 
                {
                    udo.Classifications.Add();
                    udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                }
                // Only the line number is forced through the indexer. Every other classification
                // field below is skipped when null.
                udo.Classifications["U_LineNum"] = classifications.U_LineNum;
                if (classifications.U_ClsCode != null)
                {
                    udo.Classifications.U_ClsCode = classifications.U_ClsCode;
                }
                // The from, to, add and update dates are each copied only when present. The method
                // writes them as given and does not relate them to one another.
                if (classifications.U_FromDate != null)
                {
                    udo.Classifications.U_FromDate = classifications.U_FromDate.Value;
                }
                if (classifications.U_ToDate != null)
                {
                    udo.Classifications.U_ToDate = classifications.U_ToDate.Value;
                }
                if (classifications.U_AddDate != null)
                {
                    udo.Classifications.U_AddDate = classifications.U_AddDate.Value;
                }
                if (classifications.U_UpdateDate != null)
                {
                    udo.Classifications.U_UpdateDate = classifications.U_UpdateDate.Value;
                }
                if (classifications.U_ProdOrders != null)
                {
                    // In classification lines, the seven document flags are cast to YesNoType. The
                    // same-named flags in groups, phrases and texts are assigned without any cast,
                    // so the model and bean types differ between these collections.
                    udo.Classifications.U_ProdOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_ProdOrders.Value);
                }
                if (classifications.U_ShipDoc != null)
                {
                    udo.Classifications.U_ShipDoc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_ShipDoc.Value);
                }
                if (classifications.U_PickLists != null)
                {
                    udo.Classifications.U_PickLists = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_PickLists.Value);
                }
                if (classifications.U_MSDS != null)
                {
                    udo.Classifications.U_MSDS = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_MSDS.Value);
                }
                if (classifications.U_PurOrders != null)
                {
                    udo.Classifications.U_PurOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_PurOrders.Value);
                }
                if (classifications.U_Returns != null)
                {
                    udo.Classifications.U_Returns = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_Returns.Value);
                }
                if (classifications.U_Other != null)
                {
                    udo.Classifications.U_Other = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_Other.Value);
                }
                // This runs on the current classification row after its fixed fields.
                this.UDFsToUdo(udo.Classifications, classifications, true);
            });
            // Properties: a null list becomes empty on the model, followed by the same clearing
            // and appending.
            if (model.Properties == null)
            {
                model.Properties = new System.Collections.Generic.List<ItemDetailsProperties>();
            }
            var propertiesChilds = (udo.Properties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.GetValueOrDefault())
            {
                // Existing property rows are deleted highest position first, and only when
                // WithDefauls is not true.
                foreach (var item in propertiesChilds.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Properties.DelRowAtPos(item);
                }
            }
            model.Properties.ForEach(properties =>
            {
                udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                if ((udo.Properties as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()) 
                {
                    udo.Properties.Add();
                    udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                }
                // The line number is written without a null check, as in every collection.
                udo.Properties["U_LineNum"] = properties.U_LineNum;
                if (properties.U_PrpCode != null)
                {
                    udo.Properties.U_PrpCode = properties.U_PrpCode;
                }
                if (properties.U_Expression != null)
                {
                    // The comparison expression is a direct cast to ConditionType. The range
                    // bounds are converted to double and copied independently. One bound can
                    // therefore be written while the other keeps the row's existing value.
                    udo.Properties.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_Expression.Value);
                }
                if (properties.U_RangeValueFrom != null)
                {
                    udo.Properties.U_RangeValueFrom = (double) properties.U_RangeValueFrom.Value;
                }
                if (properties.U_RangeValueTo != null)
                {
                    udo.Properties.U_RangeValueTo = (double) properties.U_RangeValueTo.Value;
                }
                // The word code and remarks are plain assignments made only when the model holds a
                // value.
                if (properties.U_WordCode != null)
                {
                    udo.Properties.U_WordCode = properties.U_WordCode;
                }
                if (properties.U_Remarks != null)
                {
                    udo.Properties.U_Remarks = properties.U_Remarks;
                }
                // This runs on the current property row after its fixed fields.
                this.UDFsToUdo(udo.Properties, properties, true);
            });
            // Groups: a null list is replaced on the model, then clearing and appending follow the
            // same pattern.
            if (model.Groups == null)
            {
                model.Groups = new System.Collections.Generic.List<ItemDetailsGroups>();
            }
            var groupsChilds = (udo.Groups as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.GetValueOrDefault())
            {
                // Existing group rows are removed from the highest position down, and only when
                // WithDefauls is not true.
                foreach (var item in groupsChilds.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Groups.DelRowAtPos(item);
                }
            }
            model.Groups.ForEach(groups =>
            {
                udo.Groups.SetCurrentLine(udo.Groups.Count - 1);
                if ((udo.Groups as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()) 
                {
                    udo.Groups.Add();
                    udo.Groups.SetCurrentLine(udo.Groups.Count - 1);
                }
                // The group line number is copied through the indexer, null or not.
                udo.Groups["U_LineNum"] = groups.U_LineNum;
                if (groups.U_GrpCode != null)
                {
                    udo.Groups.U_GrpCode = groups.U_GrpCode;
                }
                if (groups.U_FromDate != null)
                {
                    // The four dates are unwrapped with .Value, and only inside their null checks.
                    udo.Groups.U_FromDate = groups.U_FromDate.Value;
                }
                if (groups.U_ToDate != null)
                {
                    udo.Groups.U_ToDate = groups.U_ToDate.Value;
                }
                if (groups.U_AddDate != null)
                {
                    udo.Groups.U_AddDate = groups.U_AddDate.Value;
                }
                if (groups.U_UpdateDate != null)
                {
                    udo.Groups.U_UpdateDate = groups.U_UpdateDate.Value;
                }
                // The group flags go across without a cast or .Value. The assignment compiles as
                // written, so each model type converts implicitly to the bean's. Compare the
                // YesNoType casts used for the same-named flags in classifications.
                if (groups.U_ProdOrders != null)
                {
                    udo.Groups.U_ProdOrders = groups.U_ProdOrders;
                }
                if (groups.U_ShipDoc != null)
                {
                    udo.Groups.U_ShipDoc = groups.U_ShipDoc;
                }
                if (groups.U_PickLists != null)
                {
                    udo.Groups.U_PickLists = groups.U_PickLists;
                }
                if (groups.U_MSDS != null)
                {
                    udo.Groups.U_MSDS = groups.U_MSDS;
                }
                if (groups.U_PurOrders != null)
                {
                    udo.Groups.U_PurOrders = groups.U_PurOrders;
                }
                if (groups.U_Returns != null)
                {
                    udo.Groups.U_Returns = groups.U_Returns;
                }
                if (groups.U_Other != null)
                {
                    udo.Groups.U_Other = groups.U_Other;
                }
                // This runs on the current group row after its fixed fields.
                this.UDFsToUdo(udo.Groups, groups, true);
            });
            // Phrases: a null list is replaced on the model, then the same clear-then-append
            // sequence runs.
            if (model.Phrases == null)
            {
                model.Phrases = new System.Collections.Generic.List<ItemDetailsPhrases>();
            }
            var phrasesChilds = (udo.Phrases as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.GetValueOrDefault())
            {
                // Existing phrase rows are deleted highest position first, and only when
                // WithDefauls is not true.
                foreach (var item in phrasesChilds.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Phrases.DelRowAtPos(item);
                }
            }
            model.Phrases.ForEach(phrases =>
            {
                udo.Phrases.SetCurrentLine(udo.Phrases.Count - 1);
                if ((udo.Phrases as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()) 
                {
                    udo.Phrases.Add();
                    udo.Phrases.SetCurrentLine(udo.Phrases.Count - 1);
                }
                // The phrase line number is written unconditionally through the indexer.
                udo.Phrases["U_LineNum"] = phrases.U_LineNum;
                if (phrases.U_PhCode != null)
                {
                    // The phrase code and dates are copied only when present. Dates are unwrapped
                    // inside their checks.
                    udo.Phrases.U_PhCode = phrases.U_PhCode;
                }
                if (phrases.U_FromDate != null)
                {
                    udo.Phrases.U_FromDate = phrases.U_FromDate.Value;
                }
                if (phrases.U_ToDate != null)
                {
                    udo.Phrases.U_ToDate = phrases.U_ToDate.Value;
                }
                if (phrases.U_AddDate != null)
                {
                    udo.Phrases.U_AddDate = phrases.U_AddDate.Value;
                }
                if (phrases.U_UpdateDate != null)
                {
                    udo.Phrases.U_UpdateDate = phrases.U_UpdateDate.Value;
                }
                if (phrases.U_ProdOrders != null)
                {
                    // The phrase flags are assigned directly, like the group flags, with no enum
                    // cast.
                    udo.Phrases.U_ProdOrders = phrases.U_ProdOrders;
                }
                if (phrases.U_ShipDoc != null)
                {
                    udo.Phrases.U_ShipDoc = phrases.U_ShipDoc;
                }
                if (phrases.U_PickLists != null)
                {
                    udo.Phrases.U_PickLists = phrases.U_PickLists;
                }
                if (phrases.U_MSDS != null)
                {
                    udo.Phrases.U_MSDS = phrases.U_MSDS;
                }
                if (phrases.U_PurOrders != null)
                {
                    udo.Phrases.U_PurOrders = phrases.U_PurOrders;
                }
                if (phrases.U_Returns != null)
                {
                    udo.Phrases.U_Returns = phrases.U_Returns;
                }
                if (phrases.U_Other != null)
                {
                    udo.Phrases.U_Other = phrases.U_Other;
                }
                // This runs on the current phrase row after its fixed fields.
                this.UDFsToUdo(udo.Phrases, phrases, true);
            });
            // Texts: a null list is replaced on the model, followed by clearing and appending as
            // above.
            if (model.Texts == null)
            {
                model.Texts = new System.Collections.Generic.List<ItemDetailsTexts>();
            }
            var textsChilds = (udo.Texts as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.GetValueOrDefault())
            {
                // Existing text rows are removed from the highest position down, and only when
                // WithDefauls is not true.
                foreach (var item in textsChilds.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Texts.DelRowAtPos(item);
                }
            }
            model.Texts.ForEach(texts =>
            {
                udo.Texts.SetCurrentLine(udo.Texts.Count - 1);
                if ((udo.Texts as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()) 
                {
                    udo.Texts.Add();
                    udo.Texts.SetCurrentLine(udo.Texts.Count - 1);
                }
                // The text line number is written with no null check.
                udo.Texts["U_LineNum"] = texts.U_LineNum;
                if (texts.U_TxtCode != null)
                {
                    // The text code and four dates follow the null-skip rule. The dates are
                    // unwrapped only after their checks pass.
                    udo.Texts.U_TxtCode = texts.U_TxtCode;
                }
                if (texts.U_FromDate != null)
                {
                    udo.Texts.U_FromDate = texts.U_FromDate.Value;
                }
                if (texts.U_ToDate != null)
                {
                    udo.Texts.U_ToDate = texts.U_ToDate.Value;
                }
                if (texts.U_AddDate != null)
                {
                    udo.Texts.U_AddDate = texts.U_AddDate.Value;
                }
                if (texts.U_UpdateDate != null)
                {
                    udo.Texts.U_UpdateDate = texts.U_UpdateDate.Value;
                }
                if (texts.U_ProdOrders != null)
                {
                    // The text flags are assigned directly, the same way as for groups and
                    // phrases.
                    udo.Texts.U_ProdOrders = texts.U_ProdOrders;
                }
                if (texts.U_ShipDoc != null)
                {
                    udo.Texts.U_ShipDoc = texts.U_ShipDoc;
                }
                if (texts.U_PickLists != null)
                {
                    udo.Texts.U_PickLists = texts.U_PickLists;
                }
                if (texts.U_MSDS != null)
                {
                    udo.Texts.U_MSDS = texts.U_MSDS;
                }
                if (texts.U_PurOrders != null)
                {
                    udo.Texts.U_PurOrders = texts.U_PurOrders;
                }
                if (texts.U_Returns != null)
                {
                    udo.Texts.U_Returns = texts.U_Returns;
                }
                if (texts.U_Other != null)
                {
                    udo.Texts.U_Other = texts.U_Other;
                }
                // This runs on the current text row after its fixed fields.
                this.UDFsToUdo(udo.Texts, texts, true);
            });
            // Origins: a null list is replaced on the model, then the same steps follow.
            if (model.Origins == null)
            {
                model.Origins = new System.Collections.Generic.List<ItemDetailsOrigins>();
            }
            var originsChilds = (udo.Origins as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.GetValueOrDefault())
            {
                // Existing origin rows are deleted highest position first, and only when
                // WithDefauls is not true.
                foreach (var item in originsChilds.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Origins.DelRowAtPos(item);
                }
            }
            model.Origins.ForEach(origins =>
            {
                udo.Origins.SetCurrentLine(udo.Origins.Count - 1);
                if ((udo.Origins as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()) 
                {
                    udo.Origins.Add();
                    udo.Origins.SetCurrentLine(udo.Origins.Count - 1);
                }
                // Each origin line carries only a line number and a country code. The number is
                // always written, and the code only when present.
                udo.Origins["U_LineNum"] = origins.U_LineNum;
                if (origins.U_CountryCode != null)
                {
                    udo.Origins.U_CountryCode = origins.U_CountryCode;
                }
                // This runs on the current origin row after its fixed fields.
                this.UDFsToUdo(udo.Origins, origins, true);
            });
            // Inventory lines are the last collection handled. A null list is replaced on the
            // model, then clearing and appending follow.
            if (model.InventoryLines == null)
            {
                model.InventoryLines = new System.Collections.Generic.List<ItemDetailsInventoryLines>();
            }
            var inventoryLinesChilds = (udo.InventoryLines as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (!model.WithDefauls.GetValueOrDefault())
            {
                // Existing inventory rows are removed from the highest position down, and only
                // when WithDefauls is not true.
                foreach (var item in inventoryLinesChilds.Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.InventoryLines.DelRowAtPos(item);
                }
            }
            model.InventoryLines.ForEach(inventoryLines =>
            {
                udo.InventoryLines.SetCurrentLine(udo.InventoryLines.Count - 1);
                if ((udo.InventoryLines as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()) 
                {
                    udo.InventoryLines.Add();
                    udo.InventoryLines.SetCurrentLine(udo.InventoryLines.Count - 1);
                }
                // The inventory line number is written through the indexer, null or not.
                udo.InventoryLines["U_LineNum"] = inventoryLines.U_LineNum;
                // The parent item, revision code and warehouse code are copied as given. The
                // method does not check that the revision code names one of the revision lines
                // written earlier.
                if (inventoryLines.U_ParentItemCode != null)
                {
                    udo.InventoryLines.U_ParentItemCode = inventoryLines.U_ParentItemCode;
                }
                if (inventoryLines.U_RevisionCode != null)
                {
                    udo.InventoryLines.U_RevisionCode = inventoryLines.U_RevisionCode;
                }
                if (inventoryLines.U_WhsCode != null)
                {
                    udo.InventoryLines.U_WhsCode = inventoryLines.U_WhsCode;
                }
                if (inventoryLines.U_MinStock != null)
                {
                    // The three stock amounts are converted to double and written independently,
                    // like the stock fields on revision lines.
                    udo.InventoryLines.U_MinStock = (double) inventoryLines.U_MinStock.Value;
                }
                if (inventoryLines.U_MaxStock != null)
                {
                    udo.InventoryLines.U_MaxStock = (double) inventoryLines.U_MaxStock.Value;
                }
                if (inventoryLines.U_ReqStock != null)
                {
                    udo.InventoryLines.U_ReqStock = (double) inventoryLines.U_ReqStock.Value;
                }
                // This runs on the current inventory row after its fixed fields.
                this.UDFsToUdo(udo.InventoryLines, inventoryLines, true);
            });
            // The bean passed in is returned itself, carrying every header and child write made
            // above.
            return udo;
        }
    }
}
