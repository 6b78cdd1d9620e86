/*
 * Converts an ingredient master data record between its UDO bean form and the plugin's plain
 * model. The bean form is a header with four child row tables: allergens, classifications,
 * certificates and specifications. ToModel reads the header and every filled child row into lists.
 * Update merges a model into an existing bean: it deletes stored rows the model no longer lists,
 * edits rows matched by U_LineNum and appends rows whose U_LineNum is 0. FillNew and
 * FillNewExtended fill a freshly created bean, first clearing or keeping its existing rows
 * according to WithDefauls, then appending every model row; FillNewExtended also writes key fields
 * and row line numbers through the string indexer. Child rows are written through a cursor: the
 * child property is itself the current row, moved with SetCurrentLine, so each write goes to
 * whichever row was selected last.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Ingredients;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Ingredients;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Ingredients
{
    /// <summary>
    /// Pairs the IngredientMasterData model with the IIngredientMasterData bean for the base
    /// serializer. The inherited UDFsToModel and UDFsToUdo helpers are called for the header and
    /// for every row, always after the named fields of that level.
    /// </summary>
    public class IngredientMasterDataSerializer : ProcessForceUdoBeanSerializer<IngredientMasterData, IIngredientMasterData>
    {
        /// <summary>
        /// Builds a new model from the bean. Header fields are copied as they are, with no null
        /// checks. Each child table becomes a fresh list, so a model returned here always has four
        /// non-null lists, even when the bean holds no rows.
        /// </summary>
        public override IngredientMasterData ToModel(IIngredientMasterData udo)
        {
            var model = new IngredientMasterData();

            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_PFVersion = udo.U_PFVersion;
            model.U_PFDBVersion = udo.U_PFDBVersion;
            model.U_Code = udo.U_Code;
            model.U_AltCode = udo.U_AltCode;
            model.U_Desc = udo.U_Desc;
            model.U_Category = udo.U_Category;
            model.U_UoM = udo.U_UoM;
            model.U_Remarks = udo.U_Remarks;
            // Header user-defined fields are copied with the inherited helper after the named
            // header fields and before any child table is read.
            UDFsToModel(udo, model);
            model.Allergens = new List<IngredientAllergens>();
            // Only rows that report IsRowFilled are carried over, so blank rows in the bean never
            // become empty model entries. ToList buffers the filtered rows before any model row is
            // built.
            udo
                .Allergens
                .Where(udoAllergens => (udoAllergens as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoAllergens =>
                {
                    IngredientAllergens allergens = new IngredientAllergens();
                    // The row is added to the list before its fields are set. The list holds the
                    // reference, so the assignments that follow still show up in it.
                    model.Allergens.Add(allergens);
                    allergens.U_AlgCode = udoAllergens.U_AlgCode;
                    // U_LineNum is kept so that a later Update can match this row back to its
                    // stored row; Update matches rows by this number, not by position.
                    allergens.U_LineNum = udoAllergens.U_LineNum;
                    // Row-level user-defined fields are copied last, onto the same model row.
                    UDFsToModel(udoAllergens, allergens);
                });
            model.Classifications = new List<IngredientClassifications>();
            // Classification rows use the same filled-row filter and copy pattern as allergens.
            udo
                .Classifications
                .Where(udoClassifications => (udoClassifications as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoClassifications =>
                {
                    IngredientClassifications classifications = new IngredientClassifications();
                    model.Classifications.Add(classifications);
                    classifications.U_ClassCode = udoClassifications.U_ClassCode;
                    classifications.U_LineNum = udoClassifications.U_LineNum;
                    UDFsToModel(udoClassifications, classifications);
                });
            model.Certificates = new List<IngredientCertificates>();
            // Certificate rows use the same filter; they carry more fields, including a status and
            // two dates.
            udo
                .Certificates
                .Where(udoCertificates => (udoCertificates as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoCertificates =>
                {
                    IngredientCertificates certificates = new IngredientCertificates();
                    model.Certificates.Add(certificates);
                    certificates.U_BPCode = udoCertificates.U_BPCode;
                    certificates.U_CertNum = udoCertificates.U_CertNum;
                    certificates.U_CertDate = udoCertificates.U_CertDate;
                    // The status crosses between two enum types by a numeric cast, so a bean
                    // status with underlying value N becomes the model member with value N. This
                    // mapping holds only while the API enum and the model enum keep the same
                    // numbering.
                    certificates.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IngredientClasificationStatus?)(udoCertificates.U_Status);
                    certificates.U_StatDate = udoCertificates.U_StatDate;
                    certificates.U_Attachment = udoCertificates.U_Attachment;
                    certificates.U_Remarks = udoCertificates.U_Remarks;
                    certificates.U_ClassCode = udoCertificates.U_ClassCode;
                    certificates.U_LineNum = udoCertificates.U_LineNum;
                    UDFsToModel(udoCertificates, certificates);
                });
            model.Specifications = new List<IngredientSpecifications>();
            // Specification rows use the same filter. Unlike certificates, they copy no
            // U_ClassCode.
            udo
                .Specifications
                .Where(udoSpecifications => (udoSpecifications as IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoSpecifications =>
                {
                    IngredientSpecifications specifications = new IngredientSpecifications();
                    model.Specifications.Add(specifications);
                    specifications.U_BPCode = udoSpecifications.U_BPCode;
                    specifications.U_SpecNum = udoSpecifications.U_SpecNum;
                    specifications.U_SpecDate = udoSpecifications.U_SpecDate;
                    // Same numeric enum cast as for certificates, here between the two
                    // specification status enums.
                    specifications.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.IngredientSpecificationStatus?)(udoSpecifications.U_Status);
                    specifications.U_StatDate = udoSpecifications.U_StatDate;
                    specifications.U_Attachment = udoSpecifications.U_Attachment;
                    specifications.U_Remarks = udoSpecifications.U_Remarks;
                    specifications.U_LineNum = udoSpecifications.U_LineNum;
                    UDFsToModel(udoSpecifications, specifications);
                });
            return model;
        }

        /// <summary>
        /// Merges a model into an existing bean in place and returns that same bean. Each child
        /// table is handled in a fixed order: a null list becomes empty, stored rows the model does
        /// not keep are deleted, then model rows are written. Deleting first settles row positions
        /// before new rows are appended at the end.
        /// </summary>
        public override IIngredientMasterData Update(IIngredientMasterData udo, IngredientMasterData model)
        {
            // Null model header fields leave the stored value unchanged, so a partial model only
            // overwrites what it carries.
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            if (model.U_Code != null)
            {
                udo.U_Code = model.U_Code;
            }
            if (model.U_AltCode != null)
            {
                udo.U_AltCode = model.U_AltCode;
            }
            if (model.U_Desc != null)
            {
                udo.U_Desc = model.U_Desc;
            }
            if (model.U_Category != null)
            {
                udo.U_Category = model.U_Category;
            }
            if (model.U_UoM != null)
            {
                udo.U_UoM = model.U_UoM;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            // Header user-defined fields are written after the named header fields and before any
            // child table is touched.
            UDFsToUdo(udo, model, true);
            // A null Allergens list is treated as an empty one, not as an instruction to leave
            // rows alone. The deletion pass below then removes every stored allergen row. This
            // assignment also changes the model object the caller passed in.
            if (model.Allergens == null)
            {
                model.Allergens = new List<IngredientAllergens>();
            }
            // Childs is the full row set behind the Allergens cursor. It is read once here and
            // used both to choose rows to delete and to look up rows by U_LineNum.
            var allergensMasterBean = (udo.Allergens as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Selects the position of every stored row whose U_LineNum matches no model row, plus
            // every row that is not filled. OrderByDescending buffers the whole selection before
            // the loop starts, so deleting does not disturb the enumeration of Childs. Deleting
            // the highest position first keeps the lower positions valid. Example: stored rows at
            // positions 0, 1 and 2 with U_LineNum 1, 2 and 3, and a model listing 2 and 0, give
            // positions 2 then 0 to delete, leaving the row numbered 2.
            foreach (var x in allergensMasterBean.Where(childBean => !model.Allergens.Any(allergens => (childBean as IIngredientAllergens).U_LineNum == allergens.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Allergens.DelRowAtPos(x);
            }
            model.Allergens.ForEach(allergens =>
            {
                IIngredientAllergens childBean = null;
                // U_LineNum 0 marks a row to append. The cursor moves to the last row; if that row
                // is filled, a new row is added and selected, otherwise the empty last row is
                // reused. Each model row numbered 0 gets its own row, as long as the row before it
                // counts as filled.
                if (allergens.U_LineNum == 0)
                {
                    udo.Allergens.SetCurrentLine(udo.Allergens.Count - 1);
                    if ((udo.Allergens as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Allergens.Add();
                        udo.Allergens.SetCurrentLine(udo.Allergens.Count - 1);
                    }
                    // The cursor bean itself stands for the selected row, so writes through
                    // childBean land on the row chosen above.
                    childBean = udo.Allergens;
                }
                else
                {
                    // A nonzero number must match a stored row, looked up by U_LineNum in the row
                    // set. A number the bean does not hold raises NotFoundException with the field
                    // name and the number; no row is created for it. If two model rows carry the
                    // same number, both write to the same stored row and the later one wins.
                    childBean = allergensMasterBean.FirstOrDefault(bean => (bean as IIngredientAllergens).U_LineNum == allergens.U_LineNum) as IIngredientAllergens;
                    if (childBean == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Ingredients.IIngredientAllergens.U_LineNum", string.Format("{0}", allergens.U_LineNum));
                    }
                }
                // The allergen code is written with no null check, unlike the guarded certificate
                // and specification fields, so a null code in the model is passed through to the
                // row.
                childBean.U_AlgCode = allergens.U_AlgCode;
                UDFsToUdo(childBean, allergens, true);
            });
            // Classifications follow the same merge as allergens: null is treated as empty,
            // unlisted or unfilled rows are deleted from the highest position down, rows numbered
            // 0 are appended and other numbers are matched.
            if (model.Classifications == null)
            {
                model.Classifications = new List<IngredientClassifications>();
            }
            var classificationsMasterBean = (udo.Classifications as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same delete selection as for allergens, buffered by OrderByDescending before any row
            // is removed.
            foreach (var x in classificationsMasterBean.Where(childBean => !model.Classifications.Any(classifications => (childBean as IIngredientClassifications).U_LineNum == classifications.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Classifications.DelRowAtPos(x);
            }
            model.Classifications.ForEach(classifications =>
            {
                IIngredientClassifications childBean = null;
                // Zero appends a row at the end, reusing a blank last row if there is one.
                if (classifications.U_LineNum == 0)
                {
                    udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                    if ((udo.Classifications as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Classifications.Add();
                        udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                    }
                    childBean = udo.Classifications;
                }
                else
                {
                    // A nonzero number with no stored row raises NotFoundException for the
                    // classification line number.
                    childBean = classificationsMasterBean.FirstOrDefault(bean => (bean as IIngredientClassifications).U_LineNum == classifications.U_LineNum) as IIngredientClassifications;
                    if (childBean == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Ingredients.IIngredientClassifications.U_LineNum", string.Format("{0}", classifications.U_LineNum));
                    }
                }
                // Like the allergen code, the classification code is written even when null.
                childBean.U_ClassCode = classifications.U_ClassCode;
                UDFsToUdo(childBean, classifications, true);
            });
            // Certificates use the same null-to-empty, delete-then-write sequence as the tables
            // above.
            if (model.Certificates == null)
            {
                model.Certificates = new List<IngredientCertificates>();
            }
            var certificatesMasterBean = (udo.Certificates as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Removes every certificate row not kept by the model or not filled, highest position
            // first.
            foreach (var x in certificatesMasterBean.Where(childBean => !model.Certificates.Any(certificates => (childBean as IIngredientCertificates).U_LineNum == certificates.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Certificates.DelRowAtPos(x);
            }
            model.Certificates.ForEach(certificates =>
            {
                IIngredientCertificates childBean = null;
                // Zero appends a certificate row, reusing a blank last row if there is one.
                if (certificates.U_LineNum == 0)
                {
                    udo.Certificates.SetCurrentLine(udo.Certificates.Count - 1);
                    if ((udo.Certificates as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Certificates.Add();
                        udo.Certificates.SetCurrentLine(udo.Certificates.Count - 1);
                    }
                    childBean = udo.Certificates;
                }
                else
                {
                    // A nonzero number must match a stored certificate row, or NotFoundException
                    // is raised.
                    childBean = certificatesMasterBean.FirstOrDefault(bean => (bean as IIngredientCertificates).U_LineNum == certificates.U_LineNum) as IIngredientCertificates;
                    if (childBean == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Ingredients.IIngredientCertificates.U_LineNum", string.Format("{0}", certificates.U_LineNum));
                    }
                }
                // Certificate fields are guarded one by one, so a partial row overwrites only the
                // fields it carries. Nullable dates and the status are unwrapped with Value only
                // after their null check, so Value is never read on an empty value.
                if (certificates.U_BPCode != null)
                {
                    childBean.U_BPCode = certificates.U_BPCode;
                }
                if (certificates.U_CertNum != null)
                {
                    childBean.U_CertNum = certificates.U_CertNum;
                }
                if (certificates.U_CertDate != null)
                {
                    childBean.U_CertDate = certificates.U_CertDate.Value;
                }
                if (certificates.U_Status != null)
                {
                    // Status goes back to the API enum by numeric cast, the reverse of the cast in
                    // ToModel.
                    childBean.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientClasificationStatus)(certificates.U_Status.Value);
                }
                if (certificates.U_StatDate != null)
                {
                    childBean.U_StatDate = certificates.U_StatDate.Value;
                }
                if (certificates.U_Attachment != null)
                {
                    childBean.U_Attachment = certificates.U_Attachment;
                }
                if (certificates.U_Remarks != null)
                {
                    childBean.U_Remarks = certificates.U_Remarks;
                }
                if (certificates.U_ClassCode != null)
                {
                    childBean.U_ClassCode = certificates.U_ClassCode;
                }
                // Row user-defined fields are written after the guarded named fields.
                UDFsToUdo(childBean, certificates, true);
            });
            // Specifications use the same sequence; their rows have no U_ClassCode to write.
            if (model.Specifications == null)
            {
                model.Specifications = new List<IngredientSpecifications>();
            }
            var specificationsMasterBean = (udo.Specifications as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Deletes unkept or unfilled specification rows, highest position first.
            foreach (var x in specificationsMasterBean.Where(childBean => !model.Specifications.Any(specifications => (childBean as IIngredientSpecifications).U_LineNum == specifications.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Specifications.DelRowAtPos(x);
            }
            model.Specifications.ForEach(specifications =>
            {
                IIngredientSpecifications childBean = null;
                // Zero appends a specification row at the end.
                if (specifications.U_LineNum == 0)
                {
                    udo.Specifications.SetCurrentLine(udo.Specifications.Count - 1);
                    if ((udo.Specifications as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Specifications.Add();
                        udo.Specifications.SetCurrentLine(udo.Specifications.Count - 1);
                    }
                    childBean = udo.Specifications;
                }
                else
                {
                    // A nonzero number must match a stored specification row, or NotFoundException
                    // is raised.
                    childBean = specificationsMasterBean.FirstOrDefault(bean => (bean as IIngredientSpecifications).U_LineNum == specifications.U_LineNum) as IIngredientSpecifications;
                    if (childBean == null)
                    {
                        throw new NotFoundException("CylaLia.ProcessForce.API.Documents.Ingredients.IIngredientSpecifications.U_LineNum", string.Format("{0}", specifications.U_LineNum));
                    }
                }
                // Each specification field is written only when the model supplies it.
                if (specifications.U_BPCode != null)
                {
                    childBean.U_BPCode = specifications.U_BPCode;
                }
                if (specifications.U_SpecNum != null)
                {
                    childBean.U_SpecNum = specifications.U_SpecNum;
                }
                if (specifications.U_SpecDate != null)
                {
                    childBean.U_SpecDate = specifications.U_SpecDate.Value;
                }
                if (specifications.U_Status != null)
                {
                    // Numeric cast back to the API specification status enum.
                    childBean.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientSpecificationStatus)(specifications.U_Status.Value);
                }
                if (specifications.U_StatDate != null)
                {
                    childBean.U_StatDate = specifications.U_StatDate.Value;
                }
                if (specifications.U_Attachment != null)
                {
                    childBean.U_Attachment = specifications.U_Attachment;
                }
                if (specifications.U_Remarks != null)
                {
                    childBean.U_Remarks = specifications.U_Remarks;
                }
                UDFsToUdo(childBean, specifications, true);
            });
            return udo;
        }

        /// <summary>
        /// Fills a bean meant to become a new record. Unlike Update, U_Code is assigned even when
        /// null, and model U_LineNum values are never read: every model row is appended. For each
        /// child table, WithDefauls decides whether the rows the bean already holds are deleted
        /// first or kept.
        /// </summary>
        public override IIngredientMasterData FillNew(IIngredientMasterData udo, IngredientMasterData model)
        {
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            // U_Code has no null check, so a model without it passes null to the bean.
            udo.U_Code = model.U_Code;
            if (model.U_AltCode != null)
            {
                udo.U_AltCode = model.U_AltCode;
            }
            if (model.U_Desc != null)
            {
                udo.U_Desc = model.U_Desc;
            }
            if (model.U_Category != null)
            {
                udo.U_Category = model.U_Category;
            }
            if (model.U_UoM != null)
            {
                udo.U_UoM = model.U_UoM;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udo, model, true);
            // A null list becomes empty; with WithDefauls false, this leaves the table with no
            // rows at all.
            if (model.Allergens == null)
            {
                model.Allergens = new List<IngredientAllergens>();
            }
            var allergensMasterBean = (udo.Allergens as IAdvancedUDOChildBean).IMasterBean.Childs;
            // WithDefauls must hold a value, since Value is read. When it is false, every row the
            // bean already holds is deleted, highest position first so positions stay valid, and
            // only model rows remain. When it is true, those rows are kept and the model rows come
            // after them.
            if (!model.WithDefauls.Value)
            {
                foreach (var x in allergensMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Allergens.DelRowAtPos(x);
                }
            }
            model.Allergens.ForEach(allergens =>
            {
                // Append step, for example: a bean left with one blank row has Count 1. The first
                // model row selects position 0, finds it not filled and writes into it. The second
                // finds position 0 filled, adds a row so Count becomes 2, and selects position 1.
                udo.Allergens.SetCurrentLine(udo.Allergens.Count - 1);
                if ((udo.Allergens as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Allergens.Add();
                    udo.Allergens.SetCurrentLine(udo.Allergens.Count - 1);
                }
                // Writes go through the cursor property, which now points at the row selected
                // above.
                udo.Allergens.U_AlgCode = allergens.U_AlgCode;
                UDFsToUdo(udo.Allergens, allergens, true);
            });
            if (model.Classifications == null)
            {
                model.Classifications = new List<IngredientClassifications>();
            }
            var classificationsMasterBean = (udo.Classifications as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same keep-or-clear choice for classification rows.
            if (!model.WithDefauls.Value)
            {
                foreach (var x in classificationsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Classifications.DelRowAtPos(x);
                }
            }
            model.Classifications.ForEach(classifications =>
            {
                // Classification rows are appended the same way, with no line number taken from
                // the model.
                udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                if ((udo.Classifications as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Classifications.Add();
                    udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                }
                udo.Classifications.U_ClassCode = classifications.U_ClassCode;
                UDFsToUdo(udo.Classifications, classifications, true);
            });
            if (model.Certificates == null)
            {
                model.Certificates = new List<IngredientCertificates>();
            }
            var certificatesMasterBean = (udo.Certificates as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same keep-or-clear choice for certificate rows.
            if (!model.WithDefauls.Value)
            {
                foreach (var x in certificatesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Certificates.DelRowAtPos(x);
                }
            }
            model.Certificates.ForEach(certificates =>
            {
                // Each certificate is appended as a new row; its fields below are null-guarded as
                // in Update.
                udo.Certificates.SetCurrentLine(udo.Certificates.Count - 1);
                if ((udo.Certificates as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Certificates.Add();
                    udo.Certificates.SetCurrentLine(udo.Certificates.Count - 1);
                }
                if (certificates.U_BPCode != null)
                {
                    udo.Certificates.U_BPCode = certificates.U_BPCode;
                }
                if (certificates.U_CertNum != null)
                {
                    udo.Certificates.U_CertNum = certificates.U_CertNum;
                }
                if (certificates.U_CertDate != null)
                {
                    udo.Certificates.U_CertDate = certificates.U_CertDate.Value;
                }
                if (certificates.U_Status != null)
                {
                    // Numeric cast to the API certificate status enum.
                    udo.Certificates.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientClasificationStatus)(certificates.U_Status.Value);
                }
                if (certificates.U_StatDate != null)
                {
                    udo.Certificates.U_StatDate = certificates.U_StatDate.Value;
                }
                if (certificates.U_Attachment != null)
                {
                    udo.Certificates.U_Attachment = certificates.U_Attachment;
                }
                if (certificates.U_Remarks != null)
                {
                    udo.Certificates.U_Remarks = certificates.U_Remarks;
                }
                if (certificates.U_ClassCode != null)
                {
                    udo.Certificates.U_ClassCode = certificates.U_ClassCode;
                }
                UDFsToUdo(udo.Certificates, certificates, true);
            });
            if (model.Specifications == null)
            {
                model.Specifications = new List<IngredientSpecifications>();
            }
            var specificationsMasterBean = (udo.Specifications as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same keep-or-clear choice for specification rows.
            if (!model.WithDefauls.Value)
            {
                foreach (var x in specificationsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Specifications.DelRowAtPos(x);
                }
            }
            model.Specifications.ForEach(specifications =>
            {
                // Each specification is appended as a new row, reusing a blank last row.
                udo.Specifications.SetCurrentLine(udo.Specifications.Count - 1);
                if ((udo.Specifications as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Specifications.Add();
                    udo.Specifications.SetCurrentLine(udo.Specifications.Count - 1);
                }
                if (specifications.U_BPCode != null)
                {
                    udo.Specifications.U_BPCode = specifications.U_BPCode;
                }
                if (specifications.U_SpecNum != null)
                {
                    udo.Specifications.U_SpecNum = specifications.U_SpecNum;
                }
                if (specifications.U_SpecDate != null)
                {
                    udo.Specifications.U_SpecDate = specifications.U_SpecDate.Value;
                }
                if (specifications.U_Status != null)
                {
                    // Numeric cast to the API specification status enum.
                    udo.Specifications.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientSpecificationStatus)(specifications.U_Status.Value);
                }
                if (specifications.U_StatDate != null)
                {
                    udo.Specifications.U_StatDate = specifications.U_StatDate.Value;
                }
                if (specifications.U_Attachment != null)
                {
                    udo.Specifications.U_Attachment = specifications.U_Attachment;
                }
                if (specifications.U_Remarks != null)
                {
                    udo.Specifications.U_Remarks = specifications.U_Remarks;
                }
                UDFsToUdo(udo.Specifications, specifications, true);
            });
            return udo;

        }

        /// <summary>
        /// Works like FillNew, but also writes Code, Name, DocEntry, Object, LogInst and UserSign
        /// on the header, and U_LineNum on each row, through the string indexer. These six header
        /// values and the row line numbers are written without null checks. A model read with
        /// ToModel can therefore be refilled here with its identifiers and row numbers intact.
        /// </summary>
        protected override IIngredientMasterData FillNewExtended(IIngredientMasterData udo, IngredientMasterData model)
        {
            // Key and system fields are set by column name through the indexer, before the named
            // header fields.
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            if (model.U_PFVersion != null)
            {
                udo.U_PFVersion = model.U_PFVersion;
            }
            if (model.U_PFDBVersion != null)
            {
                udo.U_PFDBVersion = model.U_PFDBVersion;
            }
            // As in FillNew, U_Code is assigned without a null check.
            udo.U_Code = model.U_Code;
            if (model.U_AltCode != null)
            {
                udo.U_AltCode = model.U_AltCode;
            }
            if (model.U_Desc != null)
            {
                udo.U_Desc = model.U_Desc;
            }
            if (model.U_Category != null)
            {
                udo.U_Category = model.U_Category;
            }
            if (model.U_UoM != null)
            {
                udo.U_UoM = model.U_UoM;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udo, model, true);
            if (model.Allergens == null)
            {
                model.Allergens = new List<IngredientAllergens>();
            }
            var allergensMasterBean = (udo.Allergens as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same keep-or-clear choice as in FillNew for allergen rows.
            if (!model.WithDefauls.Value)
            {
                foreach (var x in allergensMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Allergens.DelRowAtPos(x);
                }
            }
            model.Allergens.ForEach(allergens =>
            {
                udo.Allergens.SetCurrentLine(udo.Allergens.Count - 1);
                if ((udo.Allergens as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Allergens.Add();
                    udo.Allergens.SetCurrentLine(udo.Allergens.Count - 1);
                }
                // The model's line number is written only after the append step, so it lands on
                // the row just selected rather than on an earlier one.
                udo.Allergens["U_LineNum"] = allergens.U_LineNum;
                udo.Allergens.U_AlgCode = allergens.U_AlgCode;
                UDFsToUdo(udo.Allergens, allergens, true);
            });
            if (model.Classifications == null)
            {
                model.Classifications = new List<IngredientClassifications>();
            }
            var classificationsMasterBean = (udo.Classifications as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same keep-or-clear choice for classification rows.
            if (!model.WithDefauls.Value)
            {
                foreach (var x in classificationsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Classifications.DelRowAtPos(x);
                }
            }
            model.Classifications.ForEach(classifications =>
            {
                udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                if ((udo.Classifications as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Classifications.Add();
                    udo.Classifications.SetCurrentLine(udo.Classifications.Count - 1);
                }
                // Classification rows also receive the model's line number through the indexer.
                udo.Classifications["U_LineNum"] = classifications.U_LineNum;
                udo.Classifications.U_ClassCode = classifications.U_ClassCode;
                UDFsToUdo(udo.Classifications, classifications, true);
            });
            if (model.Certificates == null)
            {
                model.Certificates = new List<IngredientCertificates>();
            }
            var certificatesMasterBean = (udo.Certificates as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same keep-or-clear choice for certificate rows.
            if (!model.WithDefauls.Value)
            {
                foreach (var x in certificatesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Certificates.DelRowAtPos(x);
                }
            }
            model.Certificates.ForEach(certificates =>
            {
                udo.Certificates.SetCurrentLine(udo.Certificates.Count - 1);
                if ((udo.Certificates as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Certificates.Add();
                    udo.Certificates.SetCurrentLine(udo.Certificates.Count - 1);
                }
                // Certificate rows receive the model's line number before their guarded fields are
                // written.
                udo.Certificates["U_LineNum"] = certificates.U_LineNum;
                if (certificates.U_BPCode != null)
                {
                    udo.Certificates.U_BPCode = certificates.U_BPCode;
                }
                if (certificates.U_CertNum != null)
                {
                    udo.Certificates.U_CertNum = certificates.U_CertNum;
                }
                if (certificates.U_CertDate != null)
                {
                    udo.Certificates.U_CertDate = certificates.U_CertDate.Value;
                }
                if (certificates.U_Status != null)
                {
                    udo.Certificates.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientClasificationStatus)(certificates.U_Status.Value);
                }
                if (certificates.U_StatDate != null)
                {
                    udo.Certificates.U_StatDate = certificates.U_StatDate.Value;
                }
                if (certificates.U_Attachment != null)
                {
                    udo.Certificates.U_Attachment = certificates.U_Attachment;
                }
                if (certificates.U_Remarks != null)
                {
                    udo.Certificates.U_Remarks = certificates.U_Remarks;
                }
                if (certificates.U_ClassCode != null)
                {
                    udo.Certificates.U_ClassCode = certificates.U_ClassCode;
                }
                UDFsToUdo(udo.Certificates, certificates, true);
            });
            if (model.Specifications == null)
            {
                model.Specifications = new List<IngredientSpecifications>();
            }
            var specificationsMasterBean = (udo.Specifications as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Same keep-or-clear choice for specification rows.
            if (!model.WithDefauls.Value)
            {
                foreach (var x in specificationsMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Specifications.DelRowAtPos(x);
                }
            }
            model.Specifications.ForEach(specifications =>
            {
                udo.Specifications.SetCurrentLine(udo.Specifications.Count - 1);
                if ((udo.Specifications as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Specifications.Add();
                    udo.Specifications.SetCurrentLine(udo.Specifications.Count - 1);
                }
                // Specification rows receive the model's line number too, as do all four tables in
                // this method.
                udo.Specifications["U_LineNum"] = specifications.U_LineNum;
                if (specifications.U_BPCode != null)
                {
                    udo.Specifications.U_BPCode = specifications.U_BPCode;
                }
                if (specifications.U_SpecNum != null)
                {
                    udo.Specifications.U_SpecNum = specifications.U_SpecNum;
                }
                if (specifications.U_SpecDate != null)
                {
                    udo.Specifications.U_SpecDate = specifications.U_SpecDate.Value;
                }
                if (specifications.U_Status != null)
                {
                    udo.Specifications.U_Status = (global::CylaLia.ProcessForce.API.Documents.Ingredients.IngredientSpecificationStatus)(specifications.U_Status.Value);
                }
                if (specifications.U_StatDate != null)
                {
                    udo.Specifications.U_StatDate = specifications.U_StatDate.Value;
                }
                if (specifications.U_Attachment != null)
                {
                    udo.Specifications.U_Attachment = specifications.U_Attachment;
                }
                if (specifications.U_Remarks != null)
                {
                    udo.Specifications.U_Remarks = specifications.U_Remarks;
                }
                UDFsToUdo(udo.Specifications, specifications, true);
            });
            // Returns the same bean that was passed in, now filled.
            return udo;
        }


    }
}
