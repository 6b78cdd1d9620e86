/*
 * Copies an item-details model into its UDO bean for three line collections (Texts, Origins,
 * InventoryLines) and five master-record groups (Revisions, Attachments, Classifications,
 * Properties, Groups). SerializeManual handles the three line collections. It runs a row predicate
 * through GoTrough, then matches each model line to a bean row by U_LineNum and writes every
 * non-null field onto that row. SerializeMasterRecords only writes model lines whose U_LineNum
 * matches no existing bean row. SerializeMasterRecordsManual runs the same row predicate for the
 * five groups, then re-runs Serialize for every bean row of all eight collections against its
 * model line.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    public partial class ItemDetailsSerializer : ProcessForceUdoBeanSerializer<ItemDetails, IItemDetails>
    {
        /// <summary>
        ///     Perform additional, specific serialization actions
        /// </summary>
        protected override void SerializeManual(ItemDetails model, IItemDetails udo)
        {
            // ToList takes a snapshot of the Texts rows before GoTrough and Make run, so the
            // U_LineNum lookup for numbered lines below searches the rows as they stood at this
            // point.
            List<IUDOChildBean> textsMasterBean = udo.Texts.Cast<IUDOChildBean>().ToList();

            udo.Texts.GoTrough(childBean =>
                model.Texts.All(texts =>
                    ((IItemDetailsTexts)childBean).U_LineNum != texts.U_LineNum)
                || !(childBean as IAdvancedUDOChildBean).IsRowFilled());

            // Make is called after the row predicate pass and before any line is located or added
            // below.
            udo.Texts.Make();
            // Model lines are processed in list order. If a line throws, the lines before it have
            // already been written into the bean.
            model.Texts.ForEach(texts =>
            {
                IItemDetailsTexts textsLine = null;

                // A U_LineNum of 0 marks a line with no bean row yet. Any other value must name an
                // existing row, or a NotFoundException is thrown.
                if (texts.U_LineNum == 0)
                {
                    // The cursor moves to the last row. If that row is filled, a new row is
                    // appended and selected. If it is unfilled, it is reused instead of adding
                    // another. For example, with three rows where the third is empty, the cursor
                    // stays on index 2 and no row is added.
                    udo.Texts.SetCurrentLine(udo.Texts.Count - 1);
                    // The collection is cast to IAdvancedUDOChildBean so IsRowFilled can be asked
                    // of the current row.
                    if ((udo.Texts as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Texts.Add();
                        udo.Texts.SetCurrentLine(udo.Texts.Count - 1);
                    }

                    // The collection object itself serves as the target line, so the field writes
                    // below go through it at whichever row SetCurrentLine just selected.
                    textsLine = udo.Texts;
                }
                else
                {
                    // The lookup uses the snapshot and stops at the first row with an equal
                    // U_LineNum. The as-cast turns that row into the texts interface, or yields
                    // null when nothing matches.
                    textsLine = textsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == texts.U_LineNum) as IItemDetailsTexts;
                    // The exception carries the interface property path and the missing number.
                    // For example, a model line with U_LineNum 7 and no row 7 throws with "7".
                    if (textsLine == null)
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetailsTexts.U_LineNum", $"{texts.U_LineNum}");
                }

                // Each field is copied only when the model value is non-null, so null means the
                // bean keeps its current value. Nullable dates are unwrapped with Value before
                // assignment.
                if (texts.U_TxtCode != null)
                    textsLine.U_TxtCode = texts.U_TxtCode;
                if (texts.U_FromDate != null)
                    textsLine.U_FromDate = texts.U_FromDate.Value;
                if (texts.U_ToDate != null)
                    textsLine.U_ToDate = texts.U_ToDate.Value;
                if (texts.U_AddDate != null)
                    textsLine.U_AddDate = texts.U_AddDate.Value;
                if (texts.U_UpdateDate != null)
                    textsLine.U_UpdateDate = texts.U_UpdateDate.Value;
                if (texts.U_ProdOrders != null)
                    textsLine.U_ProdOrders = texts.U_ProdOrders;
                if (texts.U_ShipDoc != null)
                    textsLine.U_ShipDoc = texts.U_ShipDoc;
                if (texts.U_PickLists != null)
                    textsLine.U_PickLists = texts.U_PickLists;
                if (texts.U_MSDS != null)
                    textsLine.U_MSDS = texts.U_MSDS;
                if (texts.U_PurOrders != null)
                    textsLine.U_PurOrders = texts.U_PurOrders;
                if (texts.U_Returns != null)
                    textsLine.U_Returns = texts.U_Returns;
                if (texts.U_Other != null)
                    textsLine.U_Other = texts.U_Other;

                // User-defined fields are copied after the fixed fields, onto the same row object,
                // with isMasterSerialization set to true.
                UDFsToUdo(textsLine, texts, isMasterSerialization: true);
            });

            // Origins repeat the Texts sequence exactly: snapshot, row predicate pass, Make, then
            // locate or append a row for each model line.
            List<IUDOChildBean> originsMasterBean = udo.Origins.Cast<IUDOChildBean>().ToList();

            // A row matches when its U_LineNum is found in no model origin, or when the row is not
            // filled.
            udo.Origins.GoTrough(childBean =>
                model.Origins.All(origins =>
                    ((IItemDetailsOrigins)childBean).U_LineNum != origins.U_LineNum)
                || !(childBean as IAdvancedUDOChildBean).IsRowFilled());

            udo.Origins.Make();
            model.Origins.ForEach(origins =>
            {
                IItemDetailsOrigins originsLine = null;

                // An origin with U_LineNum 0 goes to the last row, or to a newly added row if the
                // last one is filled. The collection is then used as the line object.
                if (origins.U_LineNum == 0)
                {
                    udo.Origins.SetCurrentLine(udo.Origins.Count - 1);
                    if ((udo.Origins as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Origins.Add();
                        udo.Origins.SetCurrentLine(udo.Origins.Count - 1);
                    }

                    originsLine = udo.Origins;
                }
                else
                {
                    // A numbered origin must exist in the snapshot taken before GoTrough.
                    // Otherwise a NotFoundException names the origins U_LineNum property and the
                    // number.
                    originsLine = originsMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == origins.U_LineNum) as IItemDetailsOrigins;
                    if (originsLine == null)
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetailsOrigins.U_LineNum", $"{origins.U_LineNum}");
                }

                // Only the country code is copied field by field, and only when it is non-null.
                // Every other value goes through UDFsToUdo.
                if (origins.U_CountryCode != null)
                    originsLine.U_CountryCode = origins.U_CountryCode;

                UDFsToUdo(originsLine, origins, isMasterSerialization: true);
            });

            // Inventory lines follow the same snapshot, row predicate, Make and locate-or-append
            // sequence as Texts and Origins.
            List<IUDOChildBean> inventoryLinesMasterBean = udo.InventoryLines.Cast<IUDOChildBean>().ToList();

            // An inventory row matches when its U_LineNum is absent from all model inventory
            // lines, or when it is not filled.
            udo.InventoryLines.GoTrough(childBean =>
                model.InventoryLines.All(inventoryLines =>
                    ((IItemDetailsInventoryLines)childBean).U_LineNum != inventoryLines.U_LineNum)
                || !(childBean as IAdvancedUDOChildBean).IsRowFilled());

            udo.InventoryLines.Make();
            model.InventoryLines.ForEach(inventoryLines =>
            {
                IItemDetailsInventoryLines inventoryLinesLine = null;

                // A new inventory line (U_LineNum 0) reuses an unfilled last row or appends one.
                // The collection then acts as the line at that cursor.
                if (inventoryLines.U_LineNum == 0)
                {
                    udo.InventoryLines.SetCurrentLine(udo.InventoryLines.Count - 1);
                    if ((udo.InventoryLines as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.InventoryLines.Add();
                        udo.InventoryLines.SetCurrentLine(udo.InventoryLines.Count - 1);
                    }

                    inventoryLinesLine = udo.InventoryLines;
                }
                else
                {
                    // A numbered inventory line is matched against the snapshot by U_LineNum. A
                    // missing match throws NotFoundException with that number.
                    inventoryLinesLine = inventoryLinesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == inventoryLines.U_LineNum) as IItemDetailsInventoryLines;
                    if (inventoryLinesLine == null)
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetailsInventoryLines.U_LineNum", $"{inventoryLines.U_LineNum}");
                }

                if (inventoryLines.U_ParentItemCode != null)
                    inventoryLinesLine.U_ParentItemCode = inventoryLines.U_ParentItemCode;
                if (inventoryLines.U_RevisionCode != null)
                    inventoryLinesLine.U_RevisionCode = inventoryLines.U_RevisionCode;
                if (inventoryLines.U_WhsCode != null)
                    inventoryLinesLine.U_WhsCode = inventoryLines.U_WhsCode;
                // Stock quantities are nullable in the model and cast to double when written. Each
                // is written only when it has a value.
                if (inventoryLines.U_MinStock != null)
                    inventoryLinesLine.U_MinStock = (double)inventoryLines.U_MinStock.Value;
                if (inventoryLines.U_MaxStock != null)
                    inventoryLinesLine.U_MaxStock = (double)inventoryLines.U_MaxStock.Value;
                if (inventoryLines.U_ReqStock != null)
                    inventoryLinesLine.U_ReqStock = (double)inventoryLines.U_ReqStock.Value;

                UDFsToUdo(inventoryLinesLine, inventoryLines, isMasterSerialization: true);
            });
        }

        /// <summary>
        /// For each of the five groups, a model line is written only when no bean row has an equal
        /// U_LineNum. Lines that already have a row are left untouched here. Unlike
        /// SerializeManual, an unmatched non-zero U_LineNum is written as a new row rather than
        /// throwing.
        /// </summary>
        protected override void SerializeMasterRecords(ItemDetails model, IItemDetails udo)
        {
            #region Group1

            // Make is called on Revisions before the existing rows are searched and before new
            // rows are appended.
            udo.Revisions.Make();
            model.Revisions.ForEach(revisions =>
            {
                // The search runs over the live Revisions rows, not a snapshot, so a row added for
                // an earlier model line in this loop is visible to later lookups. The result is
                // used only as a null check.
                IUDOChildBean revisionsLine = udo.Revisions.Cast<IUDOChildBean>().FirstOrDefault(childBean => childBean.U_LineNum == revisions.U_LineNum) as IUDOChildBean;
                // Only unmatched model lines are written. A model line with U_LineNum 0 is matched
                // only if some row also has U_LineNum 0.
                if (revisionsLine == null)
                {
                    // The cursor goes to the last row. A new row is appended only if that last row
                    // is filled, so an empty trailing row is reused.
                    udo.Revisions.SetCurrentLine(udo.Revisions.Count - 1);
                    if ((udo.Revisions as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Revisions.Add();
                        udo.Revisions.SetCurrentLine(udo.Revisions.Count - 1);
                    }
                    // Every field write goes through udo.Revisions at the row SetCurrentLine
                    // selected, and only when the model value is non-null.
                    if (revisions.U_Code != null)
                        udo.Revisions.U_Code = revisions.U_Code;
                    if (revisions.U_ParentItemCode != null)
                        udo.Revisions.U_ParentItemCode = revisions.U_ParentItemCode;
                    if (revisions.U_Description != null)
                        udo.Revisions.U_Description = revisions.U_Description;
                    if (revisions.U_Status != null)
                        udo.Revisions.U_Status = revisions.U_Status.Value;
                    if (revisions.U_ValidFrom != null)
                        udo.Revisions.U_ValidFrom = revisions.U_ValidFrom.Value;
                    if (revisions.U_ValidTo != null)
                        udo.Revisions.U_ValidTo = revisions.U_ValidTo.Value;
                    if (revisions.U_Remarks != null)
                        udo.Revisions.U_Remarks = revisions.U_Remarks;
                    if (revisions.U_Default != null)
                        udo.Revisions.U_Default = revisions.U_Default.Value;
                    if (revisions.U_IsCostingDefault != null)
                        udo.Revisions.U_IsCostingDefault = revisions.U_IsCostingDefault.Value;
                    if (revisions.U_IsMrpDefault != null)
                        udo.Revisions.U_IsMrpDefault = revisions.U_IsMrpDefault.Value;
                    if (revisions.U_MatPhantom != null)
                        udo.Revisions.U_MatPhantom = revisions.U_MatPhantom.Value;
                    if (revisions.U_ILeadTime != null)
                        udo.Revisions.U_ILeadTime = revisions.U_ILeadTime;
                    if (revisions.U_ILeadTimeScope != null)
                        udo.Revisions.U_ILeadTimeScope = revisions.U_ILeadTimeScope;
                    if (revisions.U_ManagInvByWhs != null)
                        udo.Revisions.U_ManagInvByWhs = revisions.U_ManagInvByWhs.Value;
                    // Stock and order quantities are cast to double as they are written. Interval,
                    // lead-time and day fields are assigned through Value without a cast.
                    if (revisions.U_MinStock != null)
                        udo.Revisions.U_MinStock = (double)revisions.U_MinStock.Value;
                    if (revisions.U_MaxStock != null)
                        udo.Revisions.U_MaxStock = (double)revisions.U_MaxStock.Value;
                    if (revisions.U_ReqStock != null)
                        udo.Revisions.U_ReqStock = (double)revisions.U_ReqStock.Value;
                    if (revisions.U_PlanningMethod != null)
                        udo.Revisions.U_PlanningMethod = revisions.U_PlanningMethod;
                    if (revisions.U_ProcurementMethod != null)
                        udo.Revisions.U_ProcurementMethod = revisions.U_ProcurementMethod;
                    if (revisions.U_ComponentWH != null)
                        udo.Revisions.U_ComponentWH = revisions.U_ComponentWH;
                    if (revisions.U_OrderInterval != null)
                        udo.Revisions.U_OrderInterval = revisions.U_OrderInterval.Value;
                    if (revisions.U_OrderMultiple != null)
                        udo.Revisions.U_OrderMultiple = (double)revisions.U_OrderMultiple.Value;
                    if (revisions.U_LeadTime != null)
                        udo.Revisions.U_LeadTime = revisions.U_LeadTime.Value;
                    if (revisions.U_ToleranceDays != null)
                        udo.Revisions.U_ToleranceDays = revisions.U_ToleranceDays.Value;
                    if (revisions.U_MinOrderQty != null)
                        udo.Revisions.U_MinOrderQty = (double)revisions.U_MinOrderQty.Value;
                    if (revisions.U_MaxOrderQty != null)
                        udo.Revisions.U_MaxOrderQty = (double)revisions.U_MaxOrderQty.Value;
                    if (revisions.U_ForcePrimaryDemand != null)
                        udo.Revisions.U_ForcePrimaryDemand = revisions.U_ForcePrimaryDemand.Value;
                    if (revisions.U_UseItmPerPurchUnit != null)
                        udo.Revisions.U_UseItmPerPurchUnit = revisions.U_UseItmPerPurchUnit.Value;
                    if (revisions.U_InternalLeadTimeTransfer != null)
                        udo.Revisions.U_InternalLeadTimeTransfer = revisions.U_InternalLeadTimeTransfer.Value;
                    if (revisions.U_PlanerI != null)
                        udo.Revisions.U_PlanerI = revisions.U_PlanerI.Value;
                    if (revisions.U_PlanerII != null)
                        udo.Revisions.U_PlanerII = revisions.U_PlanerII.Value;

                    // User-defined fields are written through the collection at the same current
                    // row, after the fixed fields.
                    UDFsToUdo(udo.Revisions, revisions, isMasterSerialization: true);
                }
            });

            #endregion

            #region Group2

            // Attachments use the same rule: search by U_LineNum, and only an unmatched model line
            // gets a reused or appended row.
            udo.Attachments.Make();
            model.Attachments.ForEach(attachments =>
            {
                // The lookup covers every current attachment row, including any appended earlier
                // in this loop.
                IUDOChildBean attachmentsLine = udo.Attachments.Cast<IUDOChildBean>().FirstOrDefault(childBean => childBean.U_LineNum == attachments.U_LineNum) as IUDOChildBean;
                if (attachmentsLine == null)
                {
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Attachments.Add();
                        udo.Attachments.SetCurrentLine(udo.Attachments.Count - 1);
                    }
                    if (attachments.U_FullPath != null)
                        udo.Attachments.U_FullPath = attachments.U_FullPath;
                    if (attachments.U_AttPath != null)
                        udo.Attachments.U_AttPath = attachments.U_AttPath;
                    if (attachments.U_AttFileName != null)
                        udo.Attachments.U_AttFileName = attachments.U_AttFileName;
                    if (attachments.U_AttDate != null)
                        udo.Attachments.U_AttDate = attachments.U_AttDate.Value;

                    UDFsToUdo(udo.Attachments, attachments, isMasterSerialization: true);
                }
            });

            #endregion

            #region Group3

            // Classifications follow the same match-or-append rule. A model line whose U_LineNum
            // already exists in the bean is skipped.
            udo.Classifications.Make();
            model.Classifications.ForEach(classifications =>
            {
                IUDOChildBean classificationsLine = udo.Classifications.Cast<IUDOChildBean>().FirstOrDefault(childBean => childBean.U_LineNum == classifications.U_LineNum) as IUDOChildBean;
                if (classificationsLine == null)
                {
                    udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                    if ((udo.Classifications as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Classifications.Add();
                        udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                    }
                    if (classifications.U_ClsCode != null)
                        udo.Classifications.U_ClsCode = classifications.U_ClsCode;
                    if (classifications.U_FromDate != null)
                        udo.Classifications.U_FromDate = classifications.U_FromDate.Value;
                    if (classifications.U_ToDate != null)
                        udo.Classifications.U_ToDate = classifications.U_ToDate.Value;
                    if (classifications.U_AddDate != null)
                        udo.Classifications.U_AddDate = classifications.U_AddDate.Value;
                    if (classifications.U_UpdateDate != null)
                        udo.Classifications.U_UpdateDate = classifications.U_UpdateDate.Value;
                    // In classifications, the document-usage fields are nullable values unwrapped
                    // with Value. In Texts and Groups, the same-named fields are assigned
                    // directly.
                    if (classifications.U_ProdOrders != null)
                        udo.Classifications.U_ProdOrders = classifications.U_ProdOrders.Value;
                    if (classifications.U_ShipDoc != null)
                        udo.Classifications.U_ShipDoc = classifications.U_ShipDoc.Value;
                    if (classifications.U_PickLists != null)
                        udo.Classifications.U_PickLists = classifications.U_PickLists.Value;
                    if (classifications.U_MSDS != null)
                        udo.Classifications.U_MSDS = classifications.U_MSDS.Value;
                    if (classifications.U_PurOrders != null)
                        udo.Classifications.U_PurOrders = classifications.U_PurOrders.Value;
                    if (classifications.U_Returns != null)
                        udo.Classifications.U_Returns = classifications.U_Returns.Value;
                    if (classifications.U_Other != null)
                        udo.Classifications.U_Other = classifications.U_Other.Value;

                    UDFsToUdo(udo.Classifications, classifications, isMasterSerialization: true);
                }
            });

            #endregion

            #region Group4

            // Properties use the same match-or-append pass. Range bounds are cast to double when
            // written.
            udo.Properties.Make();
            model.Properties.ForEach(properties =>
            {
                IUDOChildBean propertiesLine = udo.Properties.Cast<IUDOChildBean>().FirstOrDefault(childBean => childBean.U_LineNum == properties.U_LineNum) as IUDOChildBean;
                if (propertiesLine == null)
                {
                    udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                    if ((udo.Properties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Properties.Add();
                        udo.Properties.SetCurrentLine(udo.Properties.Count - 1);
                    }
                    if (properties.U_PrpCode != null)
                        udo.Properties.U_PrpCode = properties.U_PrpCode;
                    if (properties.U_Expression != null)
                        udo.Properties.U_Expression = properties.U_Expression.Value;
                    // Range bounds are written independently, so a model line may set only the
                    // lower or only the upper bound.
                    if (properties.U_RangeValueFrom != null)
                        udo.Properties.U_RangeValueFrom = (double)properties.U_RangeValueFrom.Value;
                    if (properties.U_RangeValueTo != null)
                        udo.Properties.U_RangeValueTo = (double)properties.U_RangeValueTo.Value;
                    if (properties.U_WordCode != null)
                        udo.Properties.U_WordCode = properties.U_WordCode;
                    if (properties.U_Remarks != null)
                        udo.Properties.U_Remarks = properties.U_Remarks;

                    UDFsToUdo(udo.Properties, properties, isMasterSerialization: true);
                }
            });

            #endregion

            #region Group5

            // Groups use the same match-or-append pass. Their usage fields are assigned without
            // unwrapping.
            udo.Groups.Make();
            model.Groups.ForEach(groups =>
            {
                IUDOChildBean groupsLine = udo.Groups.Cast<IUDOChildBean>().FirstOrDefault(childBean => childBean.U_LineNum == groups.U_LineNum) as IUDOChildBean;
                if (groupsLine == null)
                {
                    udo.Groups.SetCurrentLine(udo.Groups.Count - 1);
                    if ((udo.Groups as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Groups.Add();
                        udo.Groups.SetCurrentLine(udo.Groups.Count - 1);
                    }
                    if (groups.U_GrpCode != null)
                        udo.Groups.U_GrpCode = groups.U_GrpCode;
                    if (groups.U_FromDate != null)
                        udo.Groups.U_FromDate = groups.U_FromDate.Value;
                    if (groups.U_ToDate != null)
                        udo.Groups.U_ToDate = groups.U_ToDate.Value;
                    if (groups.U_AddDate != null)
                        udo.Groups.U_AddDate = groups.U_AddDate.Value;
                    if (groups.U_UpdateDate != null)
                        udo.Groups.U_UpdateDate = groups.U_UpdateDate.Value;
                    // Each usage field is copied only when it is non-null, leaving any existing
                    // bean value otherwise.
                    if (groups.U_ProdOrders != null)
                        udo.Groups.U_ProdOrders = groups.U_ProdOrders;
                    if (groups.U_ShipDoc != null)
                        udo.Groups.U_ShipDoc = groups.U_ShipDoc;
                    if (groups.U_PickLists != null)
                        udo.Groups.U_PickLists = groups.U_PickLists;
                    if (groups.U_MSDS != null)
                        udo.Groups.U_MSDS = groups.U_MSDS;
                    if (groups.U_PurOrders != null)
                        udo.Groups.U_PurOrders = groups.U_PurOrders;
                    if (groups.U_Returns != null)
                        udo.Groups.U_Returns = groups.U_Returns;
                    if (groups.U_Other != null)
                        udo.Groups.U_Other = groups.U_Other;

                    UDFsToUdo(udo.Groups, groups, isMasterSerialization: true);
                }
            });

            #endregion
        }

        /// <summary>
        ///     From IUDOChildBean remove all unused rows where:
        ///     <ul>
        ///         <li>row does not exist in the target model</li>
        ///         <li>row is empty</li>
        ///     </ul>
        ///     and repeat the "Serialize(Model target, IUDOBean source)" on remaining.
        /// </summary>
        protected override void SerializeMasterRecordsManual(ItemDetails model, IItemDetails udo)
        {

            #region Group1

            // The same row predicate as in SerializeManual is applied to the five groups. Texts,
            // Origins and InventoryLines get no predicate pass in this method, because theirs run
            // in SerializeManual.
            udo.Revisions.GoTrough(childBean =>
                model.Revisions.All(revisions =>
                            ((IItemDetailsRevisions)childBean).U_LineNum != revisions.U_LineNum)
                        || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            #endregion

            #region Group2

            udo.Attachments.GoTrough(childBean =>
                model.Attachments.All(attachments =>
                            ((IItemDetailsAttachments)childBean).U_LineNum != attachments.U_LineNum)
                        || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            #endregion

            #region Group3

            udo.Classifications.GoTrough(childBean =>
                model.Classifications.All(classifications =>
                            ((IItemDetailsClassifications)childBean).U_LineNum != classifications.U_LineNum)
                        || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            #endregion

            #region Group4

            udo.Properties.GoTrough(childBean =>
                model.Properties.All(properties =>
                            ((IItemDetailsProperties)childBean).U_LineNum != properties.U_LineNum)
                        || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            #endregion

            #region Group5

            udo.Groups.GoTrough(childBean =>
                model.Groups.All(groups =>
                            ((IItemDetailsGroups)childBean).U_LineNum != groups.U_LineNum)
                        || !(childBean as IAdvancedUDOChildBean).IsRowFilled());
            #endregion

            // Each bean row is paired with its model line by U_LineNum, and Serialize is re-run
            // for that pair. The collections are visited in the order Texts, Origins,
            // InventoryLines, then the five groups.
            udo.Texts.GetList().ForEach(childBean =>
            {
                // LINQ First throws InvalidOperationException if no model line has this row's
                // U_LineNum, so every row reached here needs a model match. With duplicate
                // U_LineNum values in the model, the first one wins.
                ItemDetailsTexts texts = model.Texts.First(_texts => _texts.U_LineNum == ((IItemDetailsTexts)childBean).U_LineNum);

                // The cursor is set to the row's LineId before Serialize runs, so any access
                // through udo.Texts during that call refers to this row.
                udo.Texts.SetCurrentLine(((IItemDetailsTexts)childBean).LineId);

                // The child row is cast to IUDOBean and passed as the target for the generic
                // Serialize of this model line.
                Serialize(texts, (IUDOBean)childBean);
            });

            udo.Origins.GetList().ForEach(childBean =>
            {
                ItemDetailsOrigins origins = model.Origins.First(_origins => _origins.U_LineNum == ((IItemDetailsOrigins)childBean).U_LineNum);

                udo.Origins.SetCurrentLine(((IItemDetailsOrigins)childBean).LineId);

                Serialize(origins, (IUDOBean)childBean);
            });

            udo.InventoryLines.GetList().ForEach(childBean =>
            {
                ItemDetailsInventoryLines inventoryLines = model.InventoryLines.First(_inventoryLines => _inventoryLines.U_LineNum == ((IItemDetailsInventoryLines)childBean).U_LineNum);

                udo.InventoryLines.SetCurrentLine(((IItemDetailsInventoryLines)childBean).LineId);

                Serialize(inventoryLines, (IUDOBean)childBean);
            });

            #region Group1

            // Revisions rows are paired with model revisions by U_LineNum. First throws if a row
            // has no matching model line.
            udo.Revisions.GetList().ForEach(childBean =>
            {
                ItemDetailsRevisions revisions = model.Revisions.First(_revisions => _revisions.U_LineNum == ((IItemDetailsRevisions)childBean).U_LineNum);

                udo.Revisions.SetCurrentLine(((IItemDetailsRevisions)childBean).LineId);

                Serialize(revisions, (IUDOBean)childBean);
            });

            #endregion

            #region Group2

            udo.Attachments.GetList().ForEach(childBean =>
            {
                ItemDetailsAttachments attachments = model.Attachments.First(_attachments => _attachments.U_LineNum == ((IItemDetailsAttachments)childBean).U_LineNum);

                udo.Attachments.SetCurrentLine(((IItemDetailsAttachments)childBean).LineId);

                Serialize(attachments, (IUDOBean)childBean);
            });

            #endregion

            #region Group3

            udo.Classifications.GetList().ForEach(childBean =>
            {
                ItemDetailsClassifications classifications = model.Classifications.First(_classifications => _classifications.U_LineNum == ((IItemDetailsClassifications)childBean).U_LineNum);

                udo.Classifications.SetCurrentLine(((IItemDetailsClassifications)childBean).LineId);

                Serialize(classifications, (IUDOBean)childBean);
            });

            #endregion

            #region Group4

            udo.Properties.GetList().ForEach(childBean =>
            {
                ItemDetailsProperties properties = model.Properties.First(_properties => _properties.U_LineNum == ((IItemDetailsProperties)childBean).U_LineNum);

                udo.Properties.SetCurrentLine(((IItemDetailsProperties)childBean).LineId);

                Serialize(properties, (IUDOBean)childBean);
            });

            #endregion

            #region Group5

            // The last pass covers Groups: each row is matched by U_LineNum, selected by LineId,
            // and then re-serialized.
            udo.Groups.GetList().ForEach(childBean =>
            {
                ItemDetailsGroups groups = model.Groups.First(_groups => _groups.U_LineNum == ((IItemDetailsGroups)childBean).U_LineNum);

                udo.Groups.SetCurrentLine(((IItemDetailsGroups)childBean).LineId);

                Serialize(groups, (IUDOBean)childBean);
            });

            #endregion
        }
    }
}
