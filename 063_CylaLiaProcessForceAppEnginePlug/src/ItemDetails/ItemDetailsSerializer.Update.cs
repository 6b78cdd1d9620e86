/*
 * Copies an ItemDetails model onto an existing IItemDetails bean and returns that same bean.
 * Header fields are copied first, each only when the model holds a value, and UDFsToUdo runs next.
 * After that, nine child tables are synced one after another with the same steps: Revisions,
 * Attachments, Classifications, Properties, Groups, Phrases, Texts, Origins and InventoryLines.
 * For each table, bean rows whose PrimaryKeyValueInt matches no model ObjectIndex are deleted,
 * highest position first. Then every model row is written, and a bean row is added when the row's
 * ObjectIndex is beyond the bean's LastIndex. A null child list in the model is treated as empty,
 * which empties that table in the bean.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System.Linq;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
using IItemDetails = CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetails;
using ItemDetailsModel = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    public partial class ItemDetailsSerializer : ProcessForceUdoBeanSerializer<ItemDetailsModel, IItemDetails>
    {
        /// <summary>
        /// Changes both arguments: the bean gets the model's data, and any null child list on the
        /// model is replaced with an empty list, which a caller reusing the model will see. Row
        /// matching depends on each model row's ObjectIndex equalling the PrimaryKeyValueInt of the
        /// bean row it represents.
        /// </summary>
        public override IItemDetails Update(IItemDetails udo, ItemDetailsModel model)
        {
            // Every header field is copied only when the model supplies a value, so a null keeps
            // the stored value.
            if (model.U_ItemCode != null)
            {
                udo.U_ItemCode = model.U_ItemCode;
            }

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
                // A cast to an enum type accepts any underlying number and does not check that a
                // named member exists, so an out-of-range model value reaches the bean unchanged.
                udo.U_AcptLowerQty = (Enums.YesNoType) model.U_AcptLowerQty;
            }

            if (model.U_InspDays != null)
            {
                // The null check above each cast is what keeps the conversion from ever being
                // given a missing value; keep the check and the cast together when adding fields.
                udo.U_InspDays = (int) model.U_InspDays;
            }

            if (model.U_ExpWarn != null)
            {
                udo.U_ExpWarn = (int) model.U_ExpWarn;
            }

            if (model.U_ConsWarn != null)
            {
                udo.U_ConsWarn = (int) model.U_ConsWarn;
            }

            if (model.U_Expiry != null)
            {
                udo.U_Expiry = (Enums.YesNoType) model.U_Expiry;
            }

            if (model.U_Consume != null)
            {
                udo.U_Consume = (Enums.YesNoType) model.U_Consume;
            }

            if (model.U_ShelfTime != null)
            {
                udo.U_ShelfTime = model.U_ShelfTime;
            }

            if (model.U_Inherit != null)
            {
                udo.U_Inherit = (Enums.YesNoType) model.U_Inherit;
            }

            if (model.U_InheritSerial != null)
            {
                udo.U_InheritSerial = (Enums.YesNoType) model.U_InheritSerial;
            }

            if (model.U_InheritBatch != null)
            {
                udo.U_InheritBatch = (Enums.YesNoType) model.U_InheritBatch;
            }

            if (model.U_BatchSize != null)
            {
                // BatchSize and, further down, Yield are converted to double for the bean once the
                // model is known to hold a value.
                udo.U_BatchSize = (double) model.U_BatchSize;
            }

            if (model.U_BatchQueue != null)
            {
                udo.U_BatchQueue = (Enums.BatchQueueType) model.U_BatchQueue;
            }

            if (model.U_InheritQueue != null)
            {
                udo.U_InheritQueue = (Enums.YesNoType) model.U_InheritQueue;
            }

            if (model.U_InheritStatus != null)
            {
                udo.U_InheritStatus = (Enums.YesNoType) model.U_InheritStatus;
            }

            if (model.U_SapDfBS != null)
            {
                // The SAP and PF default batch statuses share the BatchStatus enum, and the two QC
                // defaults below share QCStatus, so a value swapped between the pairs still
                // compiles.
                udo.U_SapDfBS = (Enums.BatchStatus) model.U_SapDfBS;
            }

            if (model.U_PFDfBS != null)
            {
                udo.U_PFDfBS = (Enums.BatchStatus) model.U_PFDfBS;
            }

            if (model.U_SapDfQCS != null)
            {
                udo.U_SapDfQCS = (Enums.QCStatus) model.U_SapDfQCS;
            }

            if (model.U_PFDfQCS != null)
            {
                udo.U_PFDfQCS = (Enums.QCStatus) model.U_PFDfQCS;
            }

            if (model.U_ExpTmpl != null)
            {
                udo.U_ExpTmpl = model.U_ExpTmpl;
            }

            if (model.U_ExpTyp != null)
            {
                udo.U_ExpTyp = (Enums.ExpiryDateEvaluation) model.U_ExpTyp;
            }

            if (model.U_DftOrigin != null)
            {
                udo.U_DftOrigin = model.U_DftOrigin;
            }

            if (model.U_InheritFromItmGrp != null)
            {
                udo.U_InheritFromItmGrp = (Enums.YesNoType) model.U_InheritFromItmGrp;
            }

            if (model.U_BatchCreate != null)
            {
                udo.U_BatchCreate = (Enums.YesNoType) model.U_BatchCreate;
            }

            if (model.U_GenBatchPoint != null)
            {
                udo.U_GenBatchPoint = (Enums.GeneratingBatchStatus) model.U_GenBatchPoint;
            }

            if (model.U_InhCstTpFromItmGrp != null)
            {
                udo.U_InhCstTpFromItmGrp = (Enums.YesNoType) model.U_InhCstTpFromItmGrp;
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
                udo.U_IgnoreYield = (Enums.YesNoType) model.U_IgnoreYield;
            }

            if (model.U_Yield != null)
            {
                udo.U_Yield = (double) model.U_Yield;
            }

            // Runs after the fixed header fields and before any child table, passing true as its
            // third argument, so anything it sets on the bean is in place before rows are added or
            // removed.
            UDFsToUdo(udo, model, true);
            // Treating a missing list as empty makes the delete query below match every existing
            // row. For example, with three revision rows in the bean and model.Revisions null, all
            // three are removed, and the update loop then writes nothing.
            if (model.Revisions == null)
            {
                model.Revisions = new System.Collections.Generic.List<ItemDetailsRevisions>();
            }

            // Reaches the child collection through the master bean by casting to
            // IAdvancedUDOChildBean. The same collection serves both the delete query and the
            // LastIndex checks in the add loop.
            IUDOChildBeans revisionsMasterBean = ((IAdvancedUDOChildBean) udo.Revisions).IMasterBean.Childs;
            // Picks each bean row whose PrimaryKeyValueInt has no model row with an equal
            // ObjectIndex, takes its Row.Key and orders the keys from highest to lowest. Because
            // orderby reads the whole source before yielding anything, the collection is fully
            // enumerated before the first deletion. With keys 1 and 3 to remove, 3 goes first, so
            // removing 1 happens below any position still pending.
            foreach (var revisionsRowsToDelete in from revisionsChild in revisionsMasterBean
                where model.Revisions.FirstOrDefault(a => a.ObjectIndex == revisionsChild.PrimaryKeyValueInt) == null
                select revisionsChild.Row.Key
                into revisionsPool
                orderby revisionsPool descending 
                select revisionsPool)
            {
                // Row.Key is passed as the position to delete, so the descending order from the
                // query is what this call relies on.
                udo.Revisions.DelRowAtPos(revisionsRowsToDelete);
            }
            
            // Runs in model list order and only after every deletion is done, so LastIndex is
            // compared against the pruned table.
            model.Revisions.ForEach(modelRevisions =>
            {
                int revisionsObjectIndex = modelRevisions.ObjectIndex;
                // A row is added only when the model index lies past the last existing one. For
                // example, if LastIndex is 2, ObjectIndex 3 triggers AddNewRow, while ObjectIndex
                // 2 does not.
                if (revisionsMasterBean.LastIndex < revisionsObjectIndex)
                {
                    udo.Revisions.AddNewRow();
                }
                var currentRevisions = (ItemDetailsRevisions) modelRevisions;
                // These writes name no row index; they go to udo.Revisions as it stands after the
                // optional AddNewRow. Unlike the header fields, child fields are copied without a
                // null check, so a null in the model is passed straight through.
                udo.Revisions.Revision = currentRevisions.Revision;
                udo.Revisions.ModDate = currentRevisions.ModDate;
                udo.Revisions.ModTime = currentRevisions.ModTime;
                udo.Revisions.ModUser = currentRevisions.ModUser;
                udo.Revisions.ReviseReason = currentRevisions.ReviseReason;
                udo.Revisions.RevisionFrom = currentRevisions.RevisionFrom;
            });
            // Attachments repeat the same delete-then-write steps. ObjectIndex is compared only
            // with rows of this table's own master bean, never with Revisions.
            if (model.Attachments == null)
            {
                model.Attachments = new System.Collections.Generic.List<ItemDetailsAttachments>();
            }

            IUDOChildBeans attachmentsMasterBean = ((IAdvancedUDOChildBean) udo.Attachments).IMasterBean.Childs;
            foreach (var attachmentsRowsToDelete in from attachmentsChild in attachmentsMasterBean
                where model.Attachments.FirstOrDefault(a => a.ObjectIndex == attachmentsChild.PrimaryKeyValueInt) == null
                select attachmentsChild.Row.Key
                into attachmentsPool
                orderby attachmentsPool descending 
                select attachmentsPool)
            {
                udo.Attachments.DelRowAtPos(attachmentsRowsToDelete);
            }
            
            model.Attachments.ForEach(modelAttachments =>
            {
                int attachmentsObjectIndex = modelAttachments.ObjectIndex;
                // LastIndex is read from this table's collection on each iteration, not cached
                // before the loop.
                if (attachmentsMasterBean.LastIndex < attachmentsObjectIndex)
                {
                    udo.Attachments.AddNewRow();
                }
                var currentAttachments = (ItemDetailsAttachments) modelAttachments;
                // Only the date and the path are copied for an attachment; other bean columns of
                // the row are left untouched.
                udo.Attachments.AttachmentDate = currentAttachments.AttachmentDate;
                udo.Attachments.AttachmentPath = currentAttachments.AttachmentPath;
            });
            if (model.Classifications == null)
            {
                model.Classifications = new System.Collections.Generic.List<ItemDetailsClassifications>();
            }

            // Classifications are matched by ObjectIndex, not by U_ClassCode, so changing a code
            // on an existing model row rewrites that row instead of replacing it.
            IUDOChildBeans classificationsMasterBean = ((IAdvancedUDOChildBean) udo.Classifications).IMasterBean.Childs;
            foreach (var classificationsRowsToDelete in from classificationsChild in classificationsMasterBean
                where model.Classifications.FirstOrDefault(a => a.ObjectIndex == classificationsChild.PrimaryKeyValueInt) == null
                select classificationsChild.Row.Key
                into classificationsPool
                orderby classificationsPool descending 
                select classificationsPool)
            {
                udo.Classifications.DelRowAtPos(classificationsRowsToDelete);
            }
            
            model.Classifications.ForEach(modelClassifications =>
            {
                int classificationsObjectIndex = modelClassifications.ObjectIndex;
                if (classificationsMasterBean.LastIndex < classificationsObjectIndex)
                {
                    udo.Classifications.AddNewRow();
                }
                var currentClassifications = (ItemDetailsClassifications) modelClassifications;
                // The minimum, maximum and default values are copied as given, with no check that
                // the default lies between the limits.
                udo.Classifications.U_ClassCode = currentClassifications.U_ClassCode;
                udo.Classifications.U_MinVal = currentClassifications.U_MinVal;
                udo.Classifications.U_MaxVal = currentClassifications.U_MaxVal;
                udo.Classifications.U_DfltVal = currentClassifications.U_DfltVal;
            });
            if (model.Properties == null)
            {
                model.Properties = new System.Collections.Generic.List<ItemDetailsProperties>();
            }

            // Properties use the same steps and copy the same min, max and default columns as
            // classifications, keyed here by U_PropCode.
            IUDOChildBeans propertiesMasterBean = ((IAdvancedUDOChildBean) udo.Properties).IMasterBean.Childs;
            foreach (var propertiesRowsToDelete in from propertiesChild in propertiesMasterBean
                where model.Properties.FirstOrDefault(a => a.ObjectIndex == propertiesChild.PrimaryKeyValueInt) == null
                select propertiesChild.Row.Key
                into propertiesPool
                orderby propertiesPool descending 
                select propertiesPool)
            {
                udo.Properties.DelRowAtPos(propertiesRowsToDelete);
            }
            
            model.Properties.ForEach(modelProperties =>
            {
                int propertiesObjectIndex = modelProperties.ObjectIndex;
                if (propertiesMasterBean.LastIndex < propertiesObjectIndex)
                {
                    udo.Properties.AddNewRow();
                }
                var currentProperties = (ItemDetailsProperties) modelProperties;
                udo.Properties.U_PropCode = currentProperties.U_PropCode;
                udo.Properties.U_MinVal = currentProperties.U_MinVal;
                udo.Properties.U_MaxVal = currentProperties.U_MaxVal;
                udo.Properties.U_DfltVal = currentProperties.U_DfltVal;
            });
            if (model.Groups == null)
            {
                model.Groups = new System.Collections.Generic.List<ItemDetailsGroups>();
            }

            // Groups are synced like the tables above. U_Seq is copied from the model, and the
            // rows are not reordered by it.
            IUDOChildBeans groupsMasterBean = ((IAdvancedUDOChildBean) udo.Groups).IMasterBean.Childs;
            foreach (var groupsRowsToDelete in from groupsChild in groupsMasterBean
                where model.Groups.FirstOrDefault(a => a.ObjectIndex == groupsChild.PrimaryKeyValueInt) == null
                select groupsChild.Row.Key
                into groupsPool
                orderby groupsPool descending 
                select groupsPool)
            {
                udo.Groups.DelRowAtPos(groupsRowsToDelete);
            }
            
            model.Groups.ForEach(modelGroups =>
            {
                int groupsObjectIndex = modelGroups.ObjectIndex;
                if (groupsMasterBean.LastIndex < groupsObjectIndex)
                {
                    udo.Groups.AddNewRow();
                }
                var currentGroups = (ItemDetailsGroups) modelGroups;
                udo.Groups.U_GrpCode = currentGroups.U_GrpCode;
                udo.Groups.U_Seq = currentGroups.U_Seq;
            });
            if (model.Phrases == null)
            {
                model.Phrases = new System.Collections.Generic.List<ItemDetailsPhrases>();
            }

            IUDOChildBeans phrasesMasterBean = ((IAdvancedUDOChildBean) udo.Phrases).IMasterBean.Childs;
            // Phrases follow the same delete-then-write steps, and U_Default is copied per row,
            // with nothing here that limits how many rows carry it.
            foreach (var phrasesRowsToDelete in from phrasesChild in phrasesMasterBean
                where model.Phrases.FirstOrDefault(a => a.ObjectIndex == phrasesChild.PrimaryKeyValueInt) == null
                select phrasesChild.Row.Key
                into phrasesPool
                orderby phrasesPool descending 
                select phrasesPool)
            {
                udo.Phrases.DelRowAtPos(phrasesRowsToDelete);
            }
            
            model.Phrases.ForEach(modelPhrases =>
            {
                int phrasesObjectIndex = modelPhrases.ObjectIndex;
                if (phrasesMasterBean.LastIndex < phrasesObjectIndex)
                {
                    udo.Phrases.AddNewRow();
                }
                var currentPhrases = (ItemDetailsPhrases) modelPhrases;
                udo.Phrases.U_Code = currentPhrases.U_Code;
                udo.Phrases.U_Phrase = currentPhrases.U_Phrase;
                udo.Phrases.U_PhraseType = currentPhrases.U_PhraseType;
                udo.Phrases.U_Default = currentPhrases.U_Default;
            });
            if (model.Texts == null)
            {
                model.Texts = new System.Collections.Generic.List<ItemDetailsTexts>();
            }

            IUDOChildBeans textsMasterBean = ((IAdvancedUDOChildBean) udo.Texts).IMasterBean.Childs;
            // Texts are pruned and written in the same order, deletions first, so a removed row
            // can never receive text meant for another index.
            foreach (var textsRowsToDelete in from textsChild in textsMasterBean
                where model.Texts.FirstOrDefault(a => a.ObjectIndex == textsChild.PrimaryKeyValueInt) == null
                select textsChild.Row.Key
                into textsPool
                orderby textsPool descending 
                select textsPool)
            {
                udo.Texts.DelRowAtPos(textsRowsToDelete);
            }
            
            model.Texts.ForEach(modelTexts =>
            {
                int textsObjectIndex = modelTexts.ObjectIndex;
                if (textsMasterBean.LastIndex < textsObjectIndex)
                {
                    udo.Texts.AddNewRow();
                }
                var currentTexts = (ItemDetailsTexts) modelTexts;
                udo.Texts.U_DocNumber = currentTexts.U_DocNumber;
                udo.Texts.U_Template = currentTexts.U_Template;
                udo.Texts.U_Text = currentTexts.U_Text;
                udo.Texts.U_IgnoreStatus = currentTexts.U_IgnoreStatus;
            });
            if (model.Origins == null)
            {
                model.Origins = new System.Collections.Generic.List<ItemDetailsOrigins>();
            }

            IUDOChildBeans originsMasterBean = ((IAdvancedUDOChildBean) udo.Origins).IMasterBean.Childs;
            // Origins use the same steps. U_Order is stored as a column value and does not decide
            // the order in which rows are written.
            foreach (var originsRowsToDelete in from originsChild in originsMasterBean
                where model.Origins.FirstOrDefault(a => a.ObjectIndex == originsChild.PrimaryKeyValueInt) == null
                select originsChild.Row.Key
                into originsPool
                orderby originsPool descending 
                select originsPool)
            {
                udo.Origins.DelRowAtPos(originsRowsToDelete);
            }
            
            model.Origins.ForEach(modelOrigins =>
            {
                int originsObjectIndex = modelOrigins.ObjectIndex;
                if (originsMasterBean.LastIndex < originsObjectIndex)
                {
                    udo.Origins.AddNewRow();
                }
                var currentOrigins = (ItemDetailsOrigins) modelOrigins;
                udo.Origins.U_OrgLevel = currentOrigins.U_OrgLevel;
                udo.Origins.U_Order = currentOrigins.U_Order;
                udo.Origins.U_OrgName = currentOrigins.U_OrgName;
                udo.Origins.U_Supplier = currentOrigins.U_Supplier;
                udo.Origins.U_CntryCode = currentOrigins.U_CntryCode;
                // This row-level U_Inherit is separate from the header U_Inherit set earlier; each
                // is copied from its own model field.
                udo.Origins.U_Inherit = currentOrigins.U_Inherit;
            });
            if (model.InventoryLines == null)
            {
                model.InventoryLines = new System.Collections.Generic.List<ItemDetailsInventoryLines>();
            }

            IUDOChildBeans inventoryLinesMasterBean = ((IAdvancedUDOChildBean) udo.InventoryLines).IMasterBean.Childs;
            // InventoryLines are the last table synced. A null list here clears all warehouse
            // minimum-level rows, as with every other table.
            foreach (var inventoryLinesRowsToDelete in from inventoryLinesChild in inventoryLinesMasterBean
                where model.InventoryLines.FirstOrDefault(a => a.ObjectIndex == inventoryLinesChild.PrimaryKeyValueInt) == null
                select inventoryLinesChild.Row.Key
                into inventoryLinesPool
                orderby inventoryLinesPool descending 
                select inventoryLinesPool)
            {
                udo.InventoryLines.DelRowAtPos(inventoryLinesRowsToDelete);
            }
            
            model.InventoryLines.ForEach(modelInventoryLines =>
            {
                int inventoryLinesObjectIndex = modelInventoryLines.ObjectIndex;
                if (inventoryLinesMasterBean.LastIndex < inventoryLinesObjectIndex)
                {
                    udo.InventoryLines.AddNewRow();
                }
                var currentInventoryLines = (ItemDetailsInventoryLines) modelInventoryLines;
                udo.InventoryLines.U_WhsCode = currentInventoryLines.U_WhsCode;
                udo.InventoryLines.U_MinLevel = currentInventoryLines.U_MinLevel;
            });
            // Returns the same bean instance that was passed in, now holding the model's data.
            return udo;
        }
    }
}
