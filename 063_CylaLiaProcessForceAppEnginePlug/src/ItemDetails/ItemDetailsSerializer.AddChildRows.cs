/*
 * Copies child-row models of an item-details record into the matching child collections of an
 * IItemDetails UDO bean, one row per call. Every Add method first calls FillChild, which leaves
 * the child's current line on a usable row at the end. It then writes fields through the child's
 * current-row properties, so the order must be FillChild, then field writes, then UDFsToUdo. A
 * field is written only when the model supplies it: null references and nullable values without a
 * value are skipped. The WithoutLineNum variants differ from their counterparts only in not
 * writing U_LineNum. AddRevisions, AddAttachments, AddClassifications, AddProperties and AddGroups
 * have no such variant here.
 */
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    public partial class ItemDetailsSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetails, IItemDetails>
    {
        /// <summary>
        /// Moves to the last row of the child, and adds a new empty row if the last one is filled.
        /// </summary>
        /// <typeparam name="TChild">Type of the child udo bean</typeparam>
        /// <param name="udo">Udo</param>
        /// <param name="childGetter">Function which extracts relevant child from udo bean (e.g. udo => udo.Phrases)</param>
        void FillChild<TChild>(IItemDetails udo, Func<IItemDetails, TChild> childGetter)
            where TChild : IUDOChildBean
        {
            // The getter picks which child collection to work on. Callers later write through the
            // bean's typed property for that child, so both must refer to the same child.
            TChild child = childGetter(udo);
            // Moves to the last existing row. Example: with Count 3 the current line becomes index
            // 2, since indexes run from 0 to Count - 1.
            child.SetCurrentLine(child.Count - 1);
            // The child must also implement IAdvancedUDOChildBean; if it does not, the as-cast
            // yields null and this call throws a NullReferenceException. A last row that is not
            // filled is reused rather than appending another.
            if ((child as IAdvancedUDOChildBean).IsRowFilled())
            {
                // A filled last row must not be overwritten, so a new row is appended, which
                // raises Count by one.
                child.Add();
                // The current line is set again to the new last index: with Count 3 before Add,
                // Count is now 4 and the current line becomes 3.
                child.SetCurrentLine(child.Count - 1);
            }
        }
        /// <summary>
        /// Writes one Phrases row like AddPhrases, but leaves U_LineNum untouched, so that column
        /// keeps whatever the reused or new row already holds.
        /// </summary>
        void AddPhrasesWithoutLineNum(IItemDetails udo, ItemDetailsPhrases phrases)
        {
            // Must run before any write below, since every udo.Phrases setter targets the current
            // line that FillChild selects.
            FillChild(udo, d => d.Phrases);
            
            // Reference-typed fields are copied only when non-null, so a missing value leaves the
            // selected row's value as it was.
            if (phrases.U_PhCode != null)
            {
                udo.Phrases.U_PhCode = phrases.U_PhCode;
            }
            
            // Nullable dates are read through .Value only when HasValue is true; without the
            // check, .Value would throw InvalidOperationException.
            if (phrases.U_FromDate.HasValue)
            {
                udo.Phrases.U_FromDate = phrases.U_FromDate.Value;
            }
            
            if (phrases.U_ToDate.HasValue)
            {
                udo.Phrases.U_ToDate = phrases.U_ToDate.Value;
            }
            
            if (phrases.U_AddDate.HasValue)
            {
                udo.Phrases.U_AddDate = phrases.U_AddDate.Value;
            }
            
            if (phrases.U_UpdateDate.HasValue)
            {
                udo.Phrases.U_UpdateDate = phrases.U_UpdateDate.Value;
            }
            
            // Unlike in AddClassifications, the document-usage flags here are copied as they are,
            // without a cast to YesNoType.
            if (phrases.U_ProdOrders != null)
            {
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
            // Runs after the typed fields on the same current line, so the model's user-defined
            // fields land on the row just written.
            UDFsToUdo(udo.Phrases, phrases, true);
        }
    
        /// <summary>
        /// Same flow as AddPhrasesWithoutLineNum, applied to the Texts child, again without writing
        /// U_LineNum.
        /// </summary>
        void AddTextsWithoutLineNum(IItemDetails udo, ItemDetailsTexts texts)
        {
            // Selects or appends the Texts row that all following setters write to.
            FillChild(udo, d => d.Texts);
            
            // Each field follows the same rule: skipped when the model has no value, copied
            // otherwise.
            if (texts.U_TxtCode != null)
            {
                udo.Texts.U_TxtCode = texts.U_TxtCode;
            }
            
            if (texts.U_FromDate.HasValue)
            {
                udo.Texts.U_FromDate = texts.U_FromDate.Value;
            }
            
            if (texts.U_ToDate.HasValue)
            {
                udo.Texts.U_ToDate = texts.U_ToDate.Value;
            }
            
            if (texts.U_AddDate.HasValue)
            {
                udo.Texts.U_AddDate = texts.U_AddDate.Value;
            }
            
            if (texts.U_UpdateDate.HasValue)
            {
                udo.Texts.U_UpdateDate = texts.U_UpdateDate.Value;
            }
            
            if (texts.U_ProdOrders != null)
            {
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
            // Runs last so the user-defined fields go onto the same Texts row.
            UDFsToUdo(udo.Texts, texts, true);
        }
    
        /// <summary>
        /// Writes a single country code onto a fresh or reused Origins row, without U_LineNum.
        /// </summary>
        void AddOriginsWithoutLineNum(IItemDetails udo, ItemDetailsOrigins origins)
        {
            FillChild(udo, d => d.Origins);
            
            if (origins.U_CountryCode != null)
            {
                udo.Origins.U_CountryCode = origins.U_CountryCode;
            }
            // Called even when U_CountryCode was skipped, so the row selected by FillChild can
            // still receive user-defined fields alone.
            UDFsToUdo(udo.Origins, origins, true);
        }
    
        /// <summary>
        /// Fills an InventoryLines row with parent item, revision, warehouse and stock levels,
        /// leaving U_LineNum as the row holds it.
        /// </summary>
        void AddInventoryLinesWithoutLineNum(IItemDetails udo, ItemDetailsInventoryLines inventoryLines)
        {
            FillChild(udo, d => d.InventoryLines);
            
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
            
            // Stock quantities are explicitly cast to double before assignment to the bean's
            // setter.
            if (inventoryLines.U_MinStock.HasValue)
            {
                udo.InventoryLines.U_MinStock = (double)inventoryLines.U_MinStock.Value;
            }
            
            if (inventoryLines.U_MaxStock.HasValue)
            {
                udo.InventoryLines.U_MaxStock = (double)inventoryLines.U_MaxStock.Value;
            }
            
            if (inventoryLines.U_ReqStock.HasValue)
            {
                udo.InventoryLines.U_ReqStock = (double)inventoryLines.U_ReqStock.Value;
            }
            // User-defined fields are applied after the stock values, on the same row.
            UDFsToUdo(udo.InventoryLines, inventoryLines, true);
        }

        /// <summary>
        /// Writes one Revisions row, U_LineNum included. The many planning and stock fields each
        /// follow the skip-when-absent rule.
        /// </summary>
        void AddRevisions(IItemDetails udo, ItemDetailsRevisions revisions)
        {
            FillChild(udo, d => d.Revisions);
            // Written by column name through the indexer and unconditionally, so it is set even
            // when the model's value is its default.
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
            
            if (revisions.U_Status.HasValue)
            {
                // The status is cast to RevisionStatus by its underlying number. A C# enum cast
                // does not check that the number names a defined member, so an undefined value is
                // stored as that raw number.
                udo.Revisions.U_Status = (global::CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionStatus)(revisions.U_Status.Value);
            }
            
            if (revisions.U_ValidFrom.HasValue)
            {
                udo.Revisions.U_ValidFrom = revisions.U_ValidFrom.Value;
            }
            
            if (revisions.U_ValidTo.HasValue)
            {
                udo.Revisions.U_ValidTo = revisions.U_ValidTo.Value;
            }
            
            if (revisions.U_Remarks != null)
            {
                udo.Revisions.U_Remarks = revisions.U_Remarks;
            }
            
            if (revisions.U_Default.HasValue)
            {
                // Yes/no flags are cast to YesNoType the same way, with no check that the value is
                // a defined member.
                udo.Revisions.U_Default = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_Default.Value);
            }
            
            if (revisions.U_IsCostingDefault.HasValue)
            {
                udo.Revisions.U_IsCostingDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_IsCostingDefault.Value);
            }
            
            if (revisions.U_IsMrpDefault.HasValue)
            {
                udo.Revisions.U_IsMrpDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_IsMrpDefault.Value);
            }
            
            if (revisions.U_MatPhantom.HasValue)
            {
                udo.Revisions.U_MatPhantom = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_MatPhantom.Value);
            }
            
            // The lead-time fields here are references copied only when non-null, unlike
            // U_LeadTime further down, which is a nullable value.
            if (revisions.U_ILeadTime != null)
            {
                udo.Revisions.U_ILeadTime = revisions.U_ILeadTime;
            }
            
            if (revisions.U_ILeadTimeScope != null)
            {
                udo.Revisions.U_ILeadTimeScope = revisions.U_ILeadTimeScope;
            }
            
            if (revisions.U_ManagInvByWhs.HasValue)
            {
                udo.Revisions.U_ManagInvByWhs = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_ManagInvByWhs.Value);
            }
            
            if (revisions.U_MinStock.HasValue)
            {
                // Stock and order quantities are cast to double before assignment, as in
                // AddInventoryLines.
                udo.Revisions.U_MinStock = (double)revisions.U_MinStock.Value;
            }
            
            if (revisions.U_MaxStock.HasValue)
            {
                udo.Revisions.U_MaxStock = (double)revisions.U_MaxStock.Value;
            }
            
            if (revisions.U_ReqStock.HasValue)
            {
                udo.Revisions.U_ReqStock = (double)revisions.U_ReqStock.Value;
            }
            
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
            
            // Assigned without a cast, unlike the quantity fields, because the model value is
            // already assignable to the bean property.
            if (revisions.U_OrderInterval.HasValue)
            {
                udo.Revisions.U_OrderInterval = revisions.U_OrderInterval.Value;
            }
            
            if (revisions.U_OrderMultiple.HasValue)
            {
                udo.Revisions.U_OrderMultiple = (double)revisions.U_OrderMultiple.Value;
            }
            
            if (revisions.U_LeadTime.HasValue)
            {
                udo.Revisions.U_LeadTime = revisions.U_LeadTime.Value;
            }
            
            if (revisions.U_ToleranceDays.HasValue)
            {
                udo.Revisions.U_ToleranceDays = revisions.U_ToleranceDays.Value;
            }
            
            if (revisions.U_MinOrderQty.HasValue)
            {
                udo.Revisions.U_MinOrderQty = (double)revisions.U_MinOrderQty.Value;
            }
            
            if (revisions.U_MaxOrderQty.HasValue)
            {
                udo.Revisions.U_MaxOrderQty = (double)revisions.U_MaxOrderQty.Value;
            }
            
            if (revisions.U_ForcePrimaryDemand.HasValue)
            {
                udo.Revisions.U_ForcePrimaryDemand = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_ForcePrimaryDemand.Value);
            }
            
            if (revisions.U_UseItmPerPurchUnit.HasValue)
            {
                udo.Revisions.U_UseItmPerPurchUnit = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(revisions.U_UseItmPerPurchUnit.Value);
            }
            
            if (revisions.U_InternalLeadTimeTransfer.HasValue)
            {
                udo.Revisions.U_InternalLeadTimeTransfer = revisions.U_InternalLeadTimeTransfer.Value;
            }
            
            if (revisions.U_PlanerI.HasValue)
            {
                udo.Revisions.U_PlanerI = revisions.U_PlanerI.Value;
            }
            
            if (revisions.U_PlanerII.HasValue)
            {
                udo.Revisions.U_PlanerII = revisions.U_PlanerII.Value;
            }
            // User-defined fields are copied after all revision columns, on the same row.
            UDFsToUdo(udo.Revisions, revisions, true);
        }

        /// <summary>
        /// Writes one Attachments row. Four key columns are written unconditionally; the path, file
        /// name and date are written only when present.
        /// </summary>
        void AddAttachments(IItemDetails udo, ItemDetailsAttachments attachments)
        {
            FillChild(udo, d => d.Attachments);
            // Code, Object, LogInst and U_LineNum go through the string indexer and are written
            // even when null or default, so they always overwrite what the selected row held.
            udo.Attachments["Code"] = attachments.Code;
            udo.Attachments["Object"] = attachments.Object;
            udo.Attachments["LogInst"] = attachments.LogInst;
            udo.Attachments["U_LineNum"] = attachments.U_LineNum;
            
            // From here on the skip-when-absent rule applies again.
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
            
            // The attachment date is read through .Value only after HasValue confirms it is set.
            if (attachments.U_AttDate.HasValue)
            {
                udo.Attachments.U_AttDate = attachments.U_AttDate.Value;
            }
            // Runs last so user-defined fields go onto the attachment row written above.
            UDFsToUdo(udo.Attachments, attachments, true);
        }

        /// <summary>
        /// Writes one Classifications row with U_LineNum, class code, dates and document-usage
        /// flags.
        /// </summary>
        void AddClassifications(IItemDetails udo, ItemDetailsClassifications classifications)
        {
            FillChild(udo, d => d.Classifications);
            // Set unconditionally right after FillChild, before any optional field.
            udo.Classifications["U_LineNum"] = classifications.U_LineNum;
            
            if (classifications.U_ClsCode != null)
            {
                udo.Classifications.U_ClsCode = classifications.U_ClsCode;
            }
            
            if (classifications.U_FromDate.HasValue)
            {
                udo.Classifications.U_FromDate = classifications.U_FromDate.Value;
            }
            
            if (classifications.U_ToDate.HasValue)
            {
                udo.Classifications.U_ToDate = classifications.U_ToDate.Value;
            }
            
            if (classifications.U_AddDate.HasValue)
            {
                udo.Classifications.U_AddDate = classifications.U_AddDate.Value;
            }
            
            if (classifications.U_UpdateDate.HasValue)
            {
                udo.Classifications.U_UpdateDate = classifications.U_UpdateDate.Value;
            }
            
            // Here the document-usage flags are nullable values cast to YesNoType, unlike the
            // reference-typed flags copied directly in the Phrases, Texts and Groups methods.
            if (classifications.U_ProdOrders.HasValue)
            {
                udo.Classifications.U_ProdOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_ProdOrders.Value);
            }
            
            if (classifications.U_ShipDoc.HasValue)
            {
                udo.Classifications.U_ShipDoc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_ShipDoc.Value);
            }
            
            if (classifications.U_PickLists.HasValue)
            {
                udo.Classifications.U_PickLists = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_PickLists.Value);
            }
            
            if (classifications.U_MSDS.HasValue)
            {
                udo.Classifications.U_MSDS = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_MSDS.Value);
            }
            
            if (classifications.U_PurOrders.HasValue)
            {
                udo.Classifications.U_PurOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_PurOrders.Value);
            }
            
            if (classifications.U_Returns.HasValue)
            {
                udo.Classifications.U_Returns = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_Returns.Value);
            }
            
            if (classifications.U_Other.HasValue)
            {
                udo.Classifications.U_Other = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(classifications.U_Other.Value);
            }
            // User-defined fields follow the flags on the same row.
            UDFsToUdo(udo.Classifications, classifications, true);
        }

        /// <summary>
        /// Writes one Properties row: property code, condition expression, numeric range, word code
        /// and remarks, plus U_LineNum.
        /// </summary>
        void AddProperties(IItemDetails udo, ItemDetailsProperties properties)
        {
            FillChild(udo, d => d.Properties);
            udo.Properties["U_LineNum"] = properties.U_LineNum;
            
            if (properties.U_PrpCode != null)
            {
                udo.Properties.U_PrpCode = properties.U_PrpCode;
            }
            
            if (properties.U_Expression.HasValue)
            {
                // The expression is cast to ConditionType with no check that the value is a
                // defined member.
                udo.Properties.U_Expression = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(properties.U_Expression.Value);
            }
            
            if (properties.U_RangeValueFrom.HasValue)
            {
                // Range bounds are cast to double and written independently, so a row can receive
                // only one of the two bounds.
                udo.Properties.U_RangeValueFrom = (double)properties.U_RangeValueFrom.Value;
            }
            
            if (properties.U_RangeValueTo.HasValue)
            {
                udo.Properties.U_RangeValueTo = (double)properties.U_RangeValueTo.Value;
            }
            
            if (properties.U_WordCode != null)
            {
                udo.Properties.U_WordCode = properties.U_WordCode;
            }
            
            if (properties.U_Remarks != null)
            {
                udo.Properties.U_Remarks = properties.U_Remarks;
            }
            // Applied last, on the same Properties row.
            UDFsToUdo(udo.Properties, properties, true);
        }

        /// <summary>
        /// Writes one Groups row, U_LineNum included. Apart from the group code, the fields mirror
        /// those of AddPhrases.
        /// </summary>
        void AddGroups(IItemDetails udo, ItemDetailsGroups groups)
        {
            FillChild(udo, d => d.Groups);
            // Written by column name and unconditionally, before the optional fields.
            udo.Groups["U_LineNum"] = groups.U_LineNum;
            
            if (groups.U_GrpCode != null)
            {
                udo.Groups.U_GrpCode = groups.U_GrpCode;
            }
            
            if (groups.U_FromDate.HasValue)
            {
                udo.Groups.U_FromDate = groups.U_FromDate.Value;
            }
            
            if (groups.U_ToDate.HasValue)
            {
                udo.Groups.U_ToDate = groups.U_ToDate.Value;
            }
            
            if (groups.U_AddDate.HasValue)
            {
                udo.Groups.U_AddDate = groups.U_AddDate.Value;
            }
            
            if (groups.U_UpdateDate.HasValue)
            {
                udo.Groups.U_UpdateDate = groups.U_UpdateDate.Value;
            }
            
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
            // User-defined fields go onto the same Groups row.
            UDFsToUdo(udo.Groups, groups, true);
        }

        /// <summary>
        /// Same as AddPhrasesWithoutLineNum plus an unconditional U_LineNum write right after the
        /// row is selected.
        /// </summary>
        void AddPhrases(IItemDetails udo, ItemDetailsPhrases phrases)
        {
            FillChild(udo, d => d.Phrases);
            // Written through the indexer regardless of value, so this variant always sets the
            // line number that the WithoutLineNum variant leaves alone.
            udo.Phrases["U_LineNum"] = phrases.U_LineNum;
            
            if (phrases.U_PhCode != null)
            {
                udo.Phrases.U_PhCode = phrases.U_PhCode;
            }
            
            if (phrases.U_FromDate.HasValue)
            {
                udo.Phrases.U_FromDate = phrases.U_FromDate.Value;
            }
            
            if (phrases.U_ToDate.HasValue)
            {
                udo.Phrases.U_ToDate = phrases.U_ToDate.Value;
            }
            
            if (phrases.U_AddDate.HasValue)
            {
                udo.Phrases.U_AddDate = phrases.U_AddDate.Value;
            }
            
            if (phrases.U_UpdateDate.HasValue)
            {
                udo.Phrases.U_UpdateDate = phrases.U_UpdateDate.Value;
            }
            
            if (phrases.U_ProdOrders != null)
            {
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
            // Runs last on the row selected by FillChild.
            UDFsToUdo(udo.Phrases, phrases, true);
        }

        /// <summary>
        /// Same as AddTextsWithoutLineNum, but also writes U_LineNum.
        /// </summary>
        void AddTexts(IItemDetails udo, ItemDetailsTexts texts)
        {
            FillChild(udo, d => d.Texts);
            // Set unconditionally by column name before the optional fields.
            udo.Texts["U_LineNum"] = texts.U_LineNum;
            
            if (texts.U_TxtCode != null)
            {
                udo.Texts.U_TxtCode = texts.U_TxtCode;
            }
            
            if (texts.U_FromDate.HasValue)
            {
                udo.Texts.U_FromDate = texts.U_FromDate.Value;
            }
            
            if (texts.U_ToDate.HasValue)
            {
                udo.Texts.U_ToDate = texts.U_ToDate.Value;
            }
            
            if (texts.U_AddDate.HasValue)
            {
                udo.Texts.U_AddDate = texts.U_AddDate.Value;
            }
            
            if (texts.U_UpdateDate.HasValue)
            {
                udo.Texts.U_UpdateDate = texts.U_UpdateDate.Value;
            }
            
            if (texts.U_ProdOrders != null)
            {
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
            // User-defined fields follow on the same Texts row.
            UDFsToUdo(udo.Texts, texts, true);
        }

        /// <summary>
        /// Like AddOriginsWithoutLineNum, with U_LineNum also written.
        /// </summary>
        void AddOrigins(IItemDetails udo, ItemDetailsOrigins origins)
        {
            FillChild(udo, d => d.Origins);
            // Written unconditionally, so even a row with no country code gets a line number.
            udo.Origins["U_LineNum"] = origins.U_LineNum;
            
            if (origins.U_CountryCode != null)
            {
                udo.Origins.U_CountryCode = origins.U_CountryCode;
            }
            // Applied even when the country code was skipped.
            UDFsToUdo(udo.Origins, origins, true);
        }

        /// <summary>
        /// Like AddInventoryLinesWithoutLineNum, with U_LineNum also written.
        /// </summary>
        void AddInventoryLines(IItemDetails udo, ItemDetailsInventoryLines inventoryLines)
        {
            FillChild(udo, d => d.InventoryLines);
            // Set unconditionally right after FillChild, before the optional columns.
            udo.InventoryLines["U_LineNum"] = inventoryLines.U_LineNum;
            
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
            
            // Stock levels are cast to double and each written only when present, so a missing
            // maximum leaves the row's value as it was.
            if (inventoryLines.U_MinStock.HasValue)
            {
                udo.InventoryLines.U_MinStock = (double)inventoryLines.U_MinStock.Value;
            }
            
            if (inventoryLines.U_MaxStock.HasValue)
            {
                udo.InventoryLines.U_MaxStock = (double)inventoryLines.U_MaxStock.Value;
            }
            
            if (inventoryLines.U_ReqStock.HasValue)
            {
                udo.InventoryLines.U_ReqStock = (double)inventoryLines.U_ReqStock.Value;
            }
            // Last step, on the same InventoryLines row.
            UDFsToUdo(udo.InventoryLines, inventoryLines, true);
        }
    }
}
