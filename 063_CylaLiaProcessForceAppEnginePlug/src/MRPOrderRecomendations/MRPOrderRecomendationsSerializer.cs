/*
 * Converts MRP order recommendations between a ProcessForce UDO (a header bean with a Links
 * child-row collection) and a plugin model, in both directions. ToModel builds a new model from
 * the header fields and from every filled Links row. Update, FillNew and FillNewExtended write
 * model values onto a UDO the caller passes in, and skip null model values so that unset fields
 * keep what the UDO already holds. Update matches existing rows by U_LineNum and deletes the rest.
 * FillNew and FillNewExtended append rows, and may first clear the rows already present.
 * FillNewExtended also writes key and system fields through the UDO's string indexer.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations;
using CylaLia.ProcessForce.API.Documents.MRP.OrderRecomendations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MRPOrderRecomendations
{

    /// <summary>
    /// The base type is generic over the model type and the UDO interface. The overrides here do
    /// the per-field mapping, and user-defined fields go through the UDFsToModel and UDFsToUdo
    /// helpers.
    /// </summary>
    public class MRPOrderRecomendationsSerializer : ProcessForceUdoBeanSerializer<Models.Models.MRPOrderRecomendations.MRPOrderRecomendations, IMRPOrderRecomendations>
    {
        /// <summary>
        /// Every header property is copied whatever its value, so a null or default UDO value
        /// reaches the model unchanged. Rows are filtered before they are copied, as shown below.
        /// </summary>
        public override Models.Models.MRPOrderRecomendations.MRPOrderRecomendations ToModel(API.Documents.MRPOrderRecomendations.IMRPOrderRecomendations udo)
        {
            var model = new Models.Models.MRPOrderRecomendations.MRPOrderRecomendations();
            // Identity and system fields (Code, Name, DocEntry, Object, LogInst, UserSign) are
            // read here, but only FillNewExtended writes them back. Update and FillNew leave them
            // alone.
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            {
                // A cast between two enum types keeps the underlying integer. Both enums must
                // therefore number their members the same way. A value with no matching member
                // still converts, with no error.
                model.U_Opened = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RecommendationStatus?)(udo.U_Opened);
                model.U_ScenarioCode = udo.U_ScenarioCode;
                model.U_RecToken = udo.U_RecToken;
                model.U_RecomendationDate = udo.U_RecomendationDate;
                model.U_RecomendationTime = udo.U_RecomendationTime;
                model.U_DocumentType = udo.U_DocumentType;
                model.U_CardCode = udo.U_CardCode;
                model.U_ItemCode = udo.U_ItemCode;
                model.U_DueDate = udo.U_DueDate;
                model.U_DueTime = udo.U_DueTime;
                model.U_Revision = udo.U_Revision;
                model.U_BaseInvntQty = udo.U_BaseInvntQty;
                model.U_InvntQty = udo.U_InvntQty;
                model.U_OpenInvntQty = udo.U_OpenInvntQty;
                model.U_SelectedQty = udo.U_SelectedQty;
                model.U_InvntUoM = udo.U_InvntUoM;
                model.U_WhsCode = udo.U_WhsCode;
                model.U_ToWhsCode = udo.U_ToWhsCode;
                model.U_Remarks = udo.U_Remarks;
                // Each YesNoType flag below converts the same way, by underlying integer value.
                model.U_CustomRcmDateSet = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_CustomRcmDateSet);
                model.U_CustomRcmDate = udo.U_CustomRcmDate;
                model.U_CustomRcmTime = udo.U_CustomRcmTime;
                model.U_CustomPriceSet = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_CustomPriceSet);
                model.U_CustomPrice = udo.U_CustomPrice;
                model.U_CustomCurrency = udo.U_CustomCurrency;
                model.U_CustomDiscountSet = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_CustomDiscountSet);
                model.U_CusDiscount = udo.U_CusDiscount;
                model.U_Create = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Create);
                model.U_IsExtraRecommendation = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IsExtraRecommendation);
                model.U_IsExtraRecommendationBOM = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IsExtraRecommendationBOM);
                model.U_RunId = udo.U_RunId;
                model.U_DocSeries = udo.U_DocSeries;
                model.U_InvntUoMCode = udo.U_InvntUoMCode;
                model.U_InvntUoMGroupName = udo.U_InvntUoMGroupName;
                model.U_IsFromPlannedStock = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IsFromPlannedStock);
                model.U_IsDelayedSupply = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IsDelayedSupply);
                model.U_Classification = udo.U_Classification;
                model.U_Project = udo.U_Project;
                model.U_OcrCode = udo.U_OcrCode;
                model.U_OcrCode2 = udo.U_OcrCode2;
                model.U_OcrCode3 = udo.U_OcrCode3;
                model.U_OcrCode4 = udo.U_OcrCode4;
                model.U_OcrCode5 = udo.U_OcrCode5;

            }

            // User-defined fields are copied separately from the named U_ properties above. If
            // this helper writes a property that was already set above, its value is the one kept,
            // because it runs last.
            UDFsToModel(udo, model);

            // Links is always a fresh list, so callers get an empty list rather than null when the
            // UDO has no usable rows.
            model.Links = new List<Models.Models.MRPOrderRecomendations.MRPOrderRecomendationLinks>();
            // Only rows for which IsRowFilled is true are mapped, which drops blank rows kept in
            // the collection. For example, a UDO with three rows whose last row is blank yields
            // two model links, in the same order. ToList fixes the set of rows before ForEach
            // runs.
            udo.Links.Where(udoLinks => ((IAdvancedUDOChildBean)udoLinks).IsRowFilled()).ToList().ForEach(udoLinks =>
            {
                // The new link is added to the list before its fields are set. This works because
                // the list holds a reference, so the later assignments still show up in the entry.
                var links = new Models.Models.MRPOrderRecomendations.MRPOrderRecomendationLinks();
                model.Links.Add(links);
                links.U_SourceRecCode = udoLinks.U_SourceRecCode;
                links.U_BaseDocEntry = udoLinks.U_BaseDocEntry;
                links.U_IdentifierName = udoLinks.U_IdentifierName;
                links.U_InverntoryQty = udoLinks.U_InverntoryQty;
                links.U_BaseLineNum = udoLinks.U_BaseLineNum;
                links.U_DocType = udoLinks.U_DocType;
                links.U_ItemCode = udoLinks.U_ItemCode;
                links.U_Revision = udoLinks.U_Revision;
                links.U_Classification = udoLinks.U_Classification;
                links.U_Project = udoLinks.U_Project;
                links.U_OcrCode = udoLinks.U_OcrCode;
                links.U_OcrCode2 = udoLinks.U_OcrCode2;
                links.U_OcrCode3 = udoLinks.U_OcrCode3;
                links.U_OcrCode4 = udoLinks.U_OcrCode4;
                links.U_OcrCode5 = udoLinks.U_OcrCode5;
                // The line number is read through the IUDOChildBean interface. It is the key that
                // Update later uses to match model links back to UDO rows.
                links.U_LineNum = ((IUDOChildBean)udoLinks).U_LineNum;
                UDFsToModel(udoLinks, links);
            });

            return model;
        }

        /// <summary>
        /// Works as a partial update: each model property that is null leaves the UDO value as it
        /// is, so this path cannot clear a field. Code, Name, DocEntry, U_RecToken,
        /// U_RecomendationDate, U_RecomendationTime, U_BaseInvntQty and U_RunId are never written
        /// here. Rows are reconciled against model.Links, and rows missing from the model are
        /// deleted.
        /// </summary>
        public override IMRPOrderRecomendations Update(IMRPOrderRecomendations udo, Models.Models.MRPOrderRecomendations.MRPOrderRecomendations model)
        {

            {
                // Converts the plugin enum back to the API enum by underlying integer value, the
                // reverse of the conversion in ToModel.
                if (model.U_Opened != null)
                    udo.U_Opened = (CylaLia.ProcessForce.API.Enumerators.RecommendationStatus)model.U_Opened;

                if (model.U_ScenarioCode != null)
                    udo.U_ScenarioCode = model.U_ScenarioCode;

                if (model.U_DocumentType != null)
                    udo.U_DocumentType = model.U_DocumentType;

                if (model.U_CardCode != null)
                    udo.U_CardCode = model.U_CardCode;

                if (model.U_ItemCode != null)
                    udo.U_ItemCode = model.U_ItemCode;

                // The explicit cast unwraps the nullable. The null check above is what keeps the
                // cast from throwing InvalidOperationException.
                if (model.U_DueDate != null)
                    udo.U_DueDate = (System.DateTime)model.U_DueDate;

                if (model.U_DueTime != null)
                    udo.U_DueTime = (System.DateTime)model.U_DueTime;

                if (model.U_Revision != null)
                    udo.U_Revision = model.U_Revision;

                // Quantities are unwrapped to double the same way, and only when a value is
                // present.
                if (model.U_InvntQty != null)
                    udo.U_InvntQty = (double)model.U_InvntQty;

                if (model.U_OpenInvntQty != null)
                    udo.U_OpenInvntQty = (double)model.U_OpenInvntQty;

                if (model.U_SelectedQty != null)
                    udo.U_SelectedQty = (double)model.U_SelectedQty;

                if (model.U_InvntUoM != null)
                    udo.U_InvntUoM = model.U_InvntUoM;

                if (model.U_WhsCode != null)
                    udo.U_WhsCode = model.U_WhsCode;

                if (model.U_ToWhsCode != null)
                    udo.U_ToWhsCode = model.U_ToWhsCode;

                if (model.U_Remarks != null)
                    udo.U_Remarks = model.U_Remarks;

                if (model.U_CustomRcmDateSet != null)
                    udo.U_CustomRcmDateSet = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_CustomRcmDateSet;

                if (model.U_CustomRcmDate != null)
                    udo.U_CustomRcmDate = (System.DateTime)model.U_CustomRcmDate;

                if (model.U_CustomRcmTime != null)
                    udo.U_CustomRcmTime = (System.DateTime)model.U_CustomRcmTime;

                if (model.U_CustomPriceSet != null)
                    udo.U_CustomPriceSet = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_CustomPriceSet;

                if (model.U_CustomPrice != null)
                    udo.U_CustomPrice = (double)model.U_CustomPrice;

                if (model.U_CustomCurrency != null)
                    udo.U_CustomCurrency = model.U_CustomCurrency;

                if (model.U_CustomDiscountSet != null)
                    udo.U_CustomDiscountSet = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_CustomDiscountSet;

                if (model.U_CusDiscount != null)
                    udo.U_CusDiscount = (double)model.U_CusDiscount;

                if (model.U_Create != null)
                    udo.U_Create = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Create;

                if (model.U_IsExtraRecommendation != null)
                    udo.U_IsExtraRecommendation = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsExtraRecommendation;

                if (model.U_IsExtraRecommendationBOM != null)
                    udo.U_IsExtraRecommendationBOM = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsExtraRecommendationBOM;

                // The document series is unwrapped to int, and only when the model carries one.
                if (model.U_DocSeries != null)
                    udo.U_DocSeries = (int)model.U_DocSeries;

                if (model.U_InvntUoMCode != null)
                    udo.U_InvntUoMCode = model.U_InvntUoMCode;

                if (model.U_InvntUoMGroupName != null)
                    udo.U_InvntUoMGroupName = model.U_InvntUoMGroupName;

                if (model.U_IsFromPlannedStock != null)
                    udo.U_IsFromPlannedStock = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsFromPlannedStock;

                if (model.U_IsDelayedSupply != null)
                    udo.U_IsDelayedSupply = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsDelayedSupply;

                if (model.U_Classification != null)
                    udo.U_Classification = model.U_Classification;

                if (model.U_Project != null)
                    udo.U_Project = model.U_Project;

                if (model.U_OcrCode != null)
                    udo.U_OcrCode = model.U_OcrCode;

                if (model.U_OcrCode2 != null)
                    udo.U_OcrCode2 = model.U_OcrCode2;

                if (model.U_OcrCode3 != null)
                    udo.U_OcrCode3 = model.U_OcrCode3;

                if (model.U_OcrCode4 != null)
                    udo.U_OcrCode4 = model.U_OcrCode4;

                if (model.U_OcrCode5 != null)
                    udo.U_OcrCode5 = model.U_OcrCode5;


            }
            // Header user-defined fields are written after the named fields, so a value set
            // through this helper replaces one written above.
            UDFsToUdo(udo, model, true);

            // A null Links list is treated as empty. As a result, the deletion step below removes
            // every existing row, because no row can match a line number.
            if (model.Links == null)
                model.Links = new List<Models.Models.MRPOrderRecomendations.MRPOrderRecomendationLinks>();

            // This is the current set of child rows as the master bean holds them. It is used both
            // to choose the rows to delete and to look up the rows to update.
            var linksMasterBean = (udo.Links as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is deleted when no model link has its U_LineNum, or when it is not filled.
            // Positions are deleted from highest to lowest so that each deletion leaves the
            // remaining positions valid. For example, to remove positions 1 and 3, deleting 3
            // first keeps 1 in place; deleting 1 first would shift row 3 to position 2.
            foreach (var posToDel in linksMasterBean
                     .Where(childBean => !model.Links.Any(links => ((IMRPOrderRecomendationLinks)childBean).U_LineNum == links.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled())
                     .Select(i => (i as IAdvancedUDOChildBean).CurrentPosition)
                     .OrderByDescending(i => i))
                udo.Links.DelRowAtPos(posToDel);

            // A model link with U_LineNum 0 becomes a new row. Any other value must match a row
            // that already exists.
            model.Links.ForEach(links =>
            {
                IMRPOrderRecomendationLinks links1 = null;
                if (links.U_LineNum == 0)
                {
                    // The cursor moves to the last row. If that row is already filled, a new row
                    // is added and selected; otherwise the blank trailing row is reused. For
                    // example, with two filled rows, Add makes the count 3 and the current line
                    // becomes 2.
                    udo.Links.SetCurrentLine(udo.Links.Count - 1);
                    if ((udo.Links as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Links.Add();
                        udo.Links.SetCurrentLine(udo.Links.Count - 1);
                    }
                    // The Links object itself stands for the current row. Assignments through
                    // links1 therefore write to whichever line the cursor selected above.
                    links1 = udo.Links;
                }
                else
                {
                    // Looks the row up by line number among the existing rows. If two rows share a
                    // number, FirstOrDefault picks the first.
                    links1 = linksMasterBean.FirstOrDefault(childBean => ((IMRPOrderRecomendationLinks)childBean).U_LineNum == links.U_LineNum) as IMRPOrderRecomendationLinks;
                    // The exception names the property's full name and the line number that was
                    // not found. By this point the header and any earlier links have already been
                    // written to the UDO.
                    if (links1 == null)
                        throw new NotFoundException(typeof(IMRPOrderRecomendationLinks).FullName + "." + nameof(IMRPOrderRecomendationLinks.U_LineNum), string.Format("{0}", links.U_LineNum));
                }
                // Row fields follow the same rule as the header: a null model value leaves the row
                // field unchanged.
                if (links.U_SourceRecCode != null) links1.U_SourceRecCode = links.U_SourceRecCode;
                if (links.U_BaseDocEntry != null) links1.U_BaseDocEntry = (int)links.U_BaseDocEntry;
                if (links.U_IdentifierName != null) links1.U_IdentifierName = links.U_IdentifierName;
                if (links.U_InverntoryQty != null) links1.U_InverntoryQty = (double)links.U_InverntoryQty;
                if (links.U_BaseLineNum != null) links1.U_BaseLineNum = (int)links.U_BaseLineNum;
                if (links.U_DocType != null) links1.U_DocType = links.U_DocType;
                if (links.U_ItemCode != null) links1.U_ItemCode = links.U_ItemCode;
                if (links.U_Revision != null) links1.U_Revision = links.U_Revision;
                if (links.U_Classification != null) links1.U_Classification = links.U_Classification;
                if (links.U_Project != null) links1.U_Project = links.U_Project;
                if (links.U_OcrCode != null) links1.U_OcrCode = links.U_OcrCode;
                if (links.U_OcrCode2 != null) links1.U_OcrCode2 = links.U_OcrCode2;
                if (links.U_OcrCode3 != null) links1.U_OcrCode3 = links.U_OcrCode3;
                if (links.U_OcrCode4 != null) links1.U_OcrCode4 = links.U_OcrCode4;
                if (links.U_OcrCode5 != null) links1.U_OcrCode5 = links.U_OcrCode5;

                // Row user-defined fields are written to the same row object that was chosen
                // above, whether that is a new line or an existing one.
                UDFsToUdo(links1, links, true);
            });

            // Returns the same instance it was given, after changing it in place.
            return udo;
        }

        /// <summary>
        /// Fills a UDO for a new document. Header fields use the same null-skipping rule as Update,
        /// without the identity and system fields. Links are always appended as new rows, and their
        /// model U_LineNum values are not used.
        /// </summary>
        public override IMRPOrderRecomendations FillNew(API.Documents.MRPOrderRecomendations.IMRPOrderRecomendations udo, Models.Models.MRPOrderRecomendations.MRPOrderRecomendations model)
        {
            {
                if (model.U_Opened != null) udo.U_Opened = (CylaLia.ProcessForce.API.Enumerators.RecommendationStatus)model.U_Opened;
                if (model.U_ScenarioCode != null) udo.U_ScenarioCode = model.U_ScenarioCode;
                if (model.U_DocumentType != null) udo.U_DocumentType = model.U_DocumentType;
                if (model.U_CardCode != null) udo.U_CardCode = model.U_CardCode;
                if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
                if (model.U_DueDate != null) udo.U_DueDate = (System.DateTime)model.U_DueDate;
                if (model.U_DueTime != null) udo.U_DueTime = (System.DateTime)model.U_DueTime;
                if (model.U_Revision != null) udo.U_Revision = model.U_Revision;
                if (model.U_InvntQty != null) udo.U_InvntQty = (double)model.U_InvntQty;
                if (model.U_OpenInvntQty != null) udo.U_OpenInvntQty = (double)model.U_OpenInvntQty;
                if (model.U_SelectedQty != null) udo.U_SelectedQty = (double)model.U_SelectedQty;
                if (model.U_InvntUoM != null) udo.U_InvntUoM = model.U_InvntUoM;
                if (model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
                if (model.U_ToWhsCode != null) udo.U_ToWhsCode = model.U_ToWhsCode;
                if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
                if (model.U_CustomRcmDateSet != null) udo.U_CustomRcmDateSet = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_CustomRcmDateSet;
                if (model.U_CustomRcmDate != null) udo.U_CustomRcmDate = (System.DateTime)model.U_CustomRcmDate;
                if (model.U_CustomRcmTime != null) udo.U_CustomRcmTime = (System.DateTime)model.U_CustomRcmTime;
                if (model.U_CustomPriceSet != null) udo.U_CustomPriceSet = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_CustomPriceSet;
                if (model.U_CustomPrice != null) udo.U_CustomPrice = (double)model.U_CustomPrice;
                if (model.U_CustomCurrency != null) udo.U_CustomCurrency = model.U_CustomCurrency;
                if (model.U_CustomDiscountSet != null) udo.U_CustomDiscountSet = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_CustomDiscountSet;
                if (model.U_CusDiscount != null) udo.U_CusDiscount = (double)model.U_CusDiscount;
                if (model.U_Create != null) udo.U_Create = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Create;
                if (model.U_IsExtraRecommendation != null) udo.U_IsExtraRecommendation = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsExtraRecommendation;
                if (model.U_IsExtraRecommendationBOM != null) udo.U_IsExtraRecommendationBOM = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsExtraRecommendationBOM;
                if (model.U_DocSeries != null) udo.U_DocSeries = (int)model.U_DocSeries;
                if (model.U_InvntUoMCode != null) udo.U_InvntUoMCode = model.U_InvntUoMCode;
                if (model.U_InvntUoMGroupName != null) udo.U_InvntUoMGroupName = model.U_InvntUoMGroupName;
                if (model.U_IsFromPlannedStock != null) udo.U_IsFromPlannedStock = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsFromPlannedStock;
                if (model.U_IsDelayedSupply != null) udo.U_IsDelayedSupply = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsDelayedSupply;
                if (model.U_Classification != null) udo.U_Classification = model.U_Classification;
                if (model.U_Project != null) udo.U_Project = model.U_Project;
                if (model.U_OcrCode != null) udo.U_OcrCode = model.U_OcrCode;
                if (model.U_OcrCode2 != null) udo.U_OcrCode2 = model.U_OcrCode2;
                if (model.U_OcrCode3 != null) udo.U_OcrCode3 = model.U_OcrCode3;
                if (model.U_OcrCode4 != null) udo.U_OcrCode4 = model.U_OcrCode4;
                if (model.U_OcrCode5 != null) udo.U_OcrCode5 = model.U_OcrCode5;
            }

            // Header user-defined fields are written after the named fields, as in Update.
            UDFsToUdo(udo, model, true);

            // A null Links list is treated as empty. The header is then filled and no rows are
            // appended.
            if (model.Links == null) model.Links = new List<Models.Models.MRPOrderRecomendations.MRPOrderRecomendationLinks>();
            var linksMasterBean = (udo.Links as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every existing row is removed first, so only the model's
            // rows remain. When it is true, rows already on the UDO are kept, and the model rows
            // come after them.
            if (!model.WithDefauls.Value)
            {
                // Positions are deleted from highest to lowest so that earlier positions stay
                // valid while rows are removed.
                foreach (var i in linksMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.Links.DelRowAtPos(i);
            }
            // Every model link gets its own row, in list order. No matching by line number takes
            // place.
            model.Links.ForEach(links =>
            {
                // A blank trailing row is reused; otherwise a row is added. If no filled row
                // remains after clearing, the first link can land on the leftover blank row.
                udo.Links.SetCurrentLine(udo.Links.Count - 1);
                if ((udo.Links as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Links.Add();
                    udo.Links.SetCurrentLine(udo.Links.Count - 1);
                }


                // Fields are written straight through udo.Links, which addresses the row the
                // cursor just selected.
                if (links.U_SourceRecCode != null) udo.Links.U_SourceRecCode = links.U_SourceRecCode;
                if (links.U_BaseDocEntry != null) udo.Links.U_BaseDocEntry = (int)links.U_BaseDocEntry;
                if (links.U_IdentifierName != null) udo.Links.U_IdentifierName = links.U_IdentifierName;
                if (links.U_InverntoryQty != null) udo.Links.U_InverntoryQty = (double)links.U_InverntoryQty;
                if (links.U_BaseLineNum != null) udo.Links.U_BaseLineNum = (int)links.U_BaseLineNum;
                if (links.U_DocType != null) udo.Links.U_DocType = links.U_DocType;
                if (links.U_ItemCode != null) udo.Links.U_ItemCode = links.U_ItemCode;
                if (links.U_Revision != null) udo.Links.U_Revision = links.U_Revision;
                if (links.U_Classification != null) udo.Links.U_Classification = links.U_Classification;
                if (links.U_Project != null) udo.Links.U_Project = links.U_Project;
                if (links.U_OcrCode != null) udo.Links.U_OcrCode = links.U_OcrCode;
                if (links.U_OcrCode2 != null) udo.Links.U_OcrCode2 = links.U_OcrCode2;
                if (links.U_OcrCode3 != null) udo.Links.U_OcrCode3 = links.U_OcrCode3;
                if (links.U_OcrCode4 != null) udo.Links.U_OcrCode4 = links.U_OcrCode4;
                if (links.U_OcrCode5 != null) udo.Links.U_OcrCode5 = links.U_OcrCode5;

                // Row user-defined fields go to the current row, before the next iteration moves
                // the cursor.
                UDFsToUdo(udo.Links, links, true);
            });
            // Returns the same UDO instance, changed in place.
            return udo;
        }


        /// <summary>
        /// Same as FillNew, with two additions. It first writes identity, system and
        /// recommendation-run fields through the UDO's string indexer, and it carries each link's
        /// U_LineNum over to its row. The indexer keys come from nameof on model properties, so
        /// each model property name must equal the UDO field name it targets.
        /// </summary>
        protected override IMRPOrderRecomendations FillNewExtended(API.Documents.MRPOrderRecomendations.IMRPOrderRecomendations udo, Models.Models.MRPOrderRecomendations.MRPOrderRecomendations model)
        {
            // These indexer writes have no null check, so a null model value is passed to the UDO
            // as it is.
            udo[nameof(model.Code)] = model.Code;
            udo[nameof(model.Name)] = model.Name;
            udo[nameof(model.DocEntry)] = model.DocEntry;
            udo[nameof(model.Object)] = model.Object;
            udo[nameof(model.LogInst)] = model.LogInst;
            udo[nameof(model.UserSign)] = model.UserSign;

            {
                // These recommendation fields are written only here. ToModel reads them, but
                // Update and FillNew never set them.
                udo[nameof(model.U_RecToken)] = model.U_RecToken;
                udo[nameof(model.U_RecomendationDate)] = model.U_RecomendationDate;
                udo[nameof(model.U_RecomendationTime)] = model.U_RecomendationTime;
                udo[nameof(model.U_BaseInvntQty)] = model.U_BaseInvntQty;
                udo[nameof(model.U_RunId)] = model.U_RunId;

                // From here on, the typed setters follow the same null-skipping rule as FillNew.
                if (model.U_Opened != null) udo.U_Opened = (CylaLia.ProcessForce.API.Enumerators.RecommendationStatus)model.U_Opened;
                if (model.U_ScenarioCode != null) udo.U_ScenarioCode = model.U_ScenarioCode;
                if (model.U_DocumentType != null) udo.U_DocumentType = model.U_DocumentType;
                if (model.U_CardCode != null) udo.U_CardCode = model.U_CardCode;
                if (model.U_ItemCode != null) udo.U_ItemCode = model.U_ItemCode;
                if (model.U_DueDate != null) udo.U_DueDate = (System.DateTime)model.U_DueDate;
                if (model.U_DueTime != null) udo.U_DueTime = (System.DateTime)model.U_DueTime;
                if (model.U_Revision != null) udo.U_Revision = model.U_Revision;
                if (model.U_InvntQty != null) udo.U_InvntQty = (double)model.U_InvntQty;
                if (model.U_OpenInvntQty != null) udo.U_OpenInvntQty = (double)model.U_OpenInvntQty;
                if (model.U_SelectedQty != null) udo.U_SelectedQty = (double)model.U_SelectedQty;
                if (model.U_InvntUoM != null) udo.U_InvntUoM = model.U_InvntUoM;
                if (model.U_WhsCode != null) udo.U_WhsCode = model.U_WhsCode;
                if (model.U_ToWhsCode != null) udo.U_ToWhsCode = model.U_ToWhsCode;
                if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
                if (model.U_CustomRcmDateSet != null) udo.U_CustomRcmDateSet = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_CustomRcmDateSet;
                if (model.U_CustomRcmDate != null) udo.U_CustomRcmDate = (System.DateTime)model.U_CustomRcmDate;
                if (model.U_CustomRcmTime != null) udo.U_CustomRcmTime = (System.DateTime)model.U_CustomRcmTime;
                if (model.U_CustomPriceSet != null) udo.U_CustomPriceSet = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_CustomPriceSet;
                if (model.U_CustomPrice != null) udo.U_CustomPrice = (double)model.U_CustomPrice;
                if (model.U_CustomCurrency != null) udo.U_CustomCurrency = model.U_CustomCurrency;
                if (model.U_CustomDiscountSet != null) udo.U_CustomDiscountSet = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_CustomDiscountSet;
                if (model.U_CusDiscount != null) udo.U_CusDiscount = (double)model.U_CusDiscount;
                if (model.U_Create != null) udo.U_Create = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Create;
                if (model.U_IsExtraRecommendation != null) udo.U_IsExtraRecommendation = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsExtraRecommendation;
                if (model.U_IsExtraRecommendationBOM != null) udo.U_IsExtraRecommendationBOM = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsExtraRecommendationBOM;
                if (model.U_DocSeries != null) udo.U_DocSeries = (int)model.U_DocSeries;
                if (model.U_InvntUoMCode != null) udo.U_InvntUoMCode = model.U_InvntUoMCode;
                if (model.U_InvntUoMGroupName != null) udo.U_InvntUoMGroupName = model.U_InvntUoMGroupName;
                if (model.U_IsFromPlannedStock != null) udo.U_IsFromPlannedStock = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsFromPlannedStock;
                if (model.U_IsDelayedSupply != null) udo.U_IsDelayedSupply = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsDelayedSupply;
                if (model.U_Classification != null) udo.U_Classification = model.U_Classification;
                if (model.U_Project != null) udo.U_Project = model.U_Project;
                if (model.U_OcrCode != null) udo.U_OcrCode = model.U_OcrCode;
                if (model.U_OcrCode2 != null) udo.U_OcrCode2 = model.U_OcrCode2;
                if (model.U_OcrCode3 != null) udo.U_OcrCode3 = model.U_OcrCode3;
                if (model.U_OcrCode4 != null) udo.U_OcrCode4 = model.U_OcrCode4;
                if (model.U_OcrCode5 != null) udo.U_OcrCode5 = model.U_OcrCode5;
            }

            // Header user-defined fields are applied after both the indexer and the typed writes.
            UDFsToUdo(udo, model, true);

            if (model.Links == null) model.Links = new List<Models.Models.MRPOrderRecomendations.MRPOrderRecomendationLinks>();
            var linksMasterBean = (udo.Links as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Existing rows are cleared first unless WithDefauls is true, the same as in FillNew.
            if (!model.WithDefauls.Value)
            {
                foreach (var i in linksMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                    udo.Links.DelRowAtPos(i);
            }
            // Each model link is appended as its own row, in list order.
            model.Links.ForEach(links =>
            {
                // The same row choice as in FillNew: reuse the blank trailing row, or add one and
                // select it.
                udo.Links.SetCurrentLine(udo.Links.Count - 1);
                if ((udo.Links as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Links.Add();
                    udo.Links.SetCurrentLine(udo.Links.Count - 1);
                }

                // nameof gives the key "U_LineNum". The model's line number, including 0, is
                // written as it is rather than left for the UDO to assign.
                udo.Links[nameof(links.U_LineNum)] = links.U_LineNum;
                // The remaining row fields are written only when the model value is not null.
                if (links.U_SourceRecCode != null) udo.Links.U_SourceRecCode = links.U_SourceRecCode;
                if (links.U_BaseDocEntry != null) udo.Links.U_BaseDocEntry = (int)links.U_BaseDocEntry;
                if (links.U_IdentifierName != null) udo.Links.U_IdentifierName = links.U_IdentifierName;
                if (links.U_InverntoryQty != null) udo.Links.U_InverntoryQty = (double)links.U_InverntoryQty;
                if (links.U_BaseLineNum != null) udo.Links.U_BaseLineNum = (int)links.U_BaseLineNum;
                if (links.U_DocType != null) udo.Links.U_DocType = links.U_DocType;
                if (links.U_ItemCode != null) udo.Links.U_ItemCode = links.U_ItemCode;
                if (links.U_Revision != null) udo.Links.U_Revision = links.U_Revision;
                if (links.U_Classification != null) udo.Links.U_Classification = links.U_Classification;
                if (links.U_Project != null) udo.Links.U_Project = links.U_Project;
                if (links.U_OcrCode != null) udo.Links.U_OcrCode = links.U_OcrCode;
                if (links.U_OcrCode2 != null) udo.Links.U_OcrCode2 = links.U_OcrCode2;
                if (links.U_OcrCode3 != null) udo.Links.U_OcrCode3 = links.U_OcrCode3;
                if (links.U_OcrCode4 != null) udo.Links.U_OcrCode4 = links.U_OcrCode4;
                if (links.U_OcrCode5 != null) udo.Links.U_OcrCode5 = links.U_OcrCode5;

                // Row user-defined fields are written to the current row after its named fields.
                UDFsToUdo(udo.Links, links, true);
            });
            // Returns the same UDO instance that was passed in, now filled.
            return udo;
        }
    }
}
