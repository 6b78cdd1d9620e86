/*
 * Converts bulk-change item child rows between the API child interface and the plugin model.
 * ToModel reads every fixed field, and then the base helper adds the user-defined fields. Update
 * and FillNew run the same null-skipping copy back into the child. FillNewExtended adds three
 * fields that the other two methods never write: U_Result, U_BatchResult and U_LineNum. Enum
 * fields are cast between the API and model enum namespaces, and nullable numeric model fields are
 * unwrapped with .Value only after a null check.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Base;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public class BulkChangeItemsSerializer : ProcessForceUdoChildBeanSerializer<BulkChangeItems, IBulkChangeItems>
    {
        /// <summary>
        /// The read is a full copy with no skipping, so the model mirrors the child's current
        /// state, including U_Result, U_BatchResult and U_LineNum, which only FillNewExtended
        /// writes back.
        /// </summary>
        public override BulkChangeItems ToModel(IBulkChangeItems udoChild)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var bulkchangeitemsModel = new BulkChangeItems();

            bulkchangeitemsModel.U_ItemCode = udoChild.U_ItemCode;
            bulkchangeitemsModel.U_Revision = udoChild.U_Revision;
            // The cast converts by underlying number, so a component type numbered 2 in the API
            // enum becomes the model member numbered 2; the cast does not check whether that
            // member exists.
            bulkchangeitemsModel.U_BCComponentType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ManufacturingComponentType?)(udoChild.U_BCComponentType);
            bulkchangeitemsModel.U_BCBaseLineNum = udoChild.U_BCBaseLineNum;
            bulkchangeitemsModel.U_BCBOMCode = udoChild.U_BCBOMCode;
            bulkchangeitemsModel.U_BCBOMItemCode = udoChild.U_BCBOMItemCode;
            bulkchangeitemsModel.U_BCBOMRevision = udoChild.U_BCBOMRevision;
            bulkchangeitemsModel.U_BCNewItemCode = udoChild.U_BCNewItemCode;
            bulkchangeitemsModel.U_BCNewRevision = udoChild.U_BCNewRevision;
            // The changed-fields value is copied as it stands in both directions; this class never
            // parses or checks its content.
            bulkchangeitemsModel.U_BCChangedFields = udoChild.U_BCChangedFields;
            bulkchangeitemsModel.U_BCSelected = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_BCSelected);
            bulkchangeitemsModel.U_BCIsNew = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_BCIsNew);
            bulkchangeitemsModel.U_BCToDelete = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_BCToDelete);
            bulkchangeitemsModel.U_Sequence = udoChild.U_Sequence;
            bulkchangeitemsModel.U_Description = udoChild.U_Description;
            bulkchangeitemsModel.U_Factor = udoChild.U_Factor;
            bulkchangeitemsModel.U_FactorDescription = udoChild.U_FactorDescription;
            bulkchangeitemsModel.U_Quantity = udoChild.U_Quantity;
            // U_Result and U_BatchResult are read here through typed properties, but Update and
            // FillNew do not write them back, so a round trip through those methods leaves both
            // fields on the child untouched.
            bulkchangeitemsModel.U_Result = udoChild.U_Result;
            bulkchangeitemsModel.U_BatchResult = udoChild.U_BatchResult;
            bulkchangeitemsModel.U_Formula = udoChild.U_Formula;
            bulkchangeitemsModel.U_InventoryUoM = udoChild.U_InventoryUoM;
            bulkchangeitemsModel.U_ScrapPercentage = udoChild.U_ScrapPercentage;
            bulkchangeitemsModel.U_IssueType = udoChild.U_IssueType;
            bulkchangeitemsModel.U_Remarks = udoChild.U_Remarks;
            bulkchangeitemsModel.U_WhsCode = udoChild.U_WhsCode;
            bulkchangeitemsModel.U_Price = udoChild.U_Price;
            bulkchangeitemsModel.U_PriceList = udoChild.U_PriceList;
            bulkchangeitemsModel.U_Currency = udoChild.U_Currency;
            bulkchangeitemsModel.U_OccrCode = udoChild.U_OccrCode;
            bulkchangeitemsModel.U_OcrCode = udoChild.U_OcrCode;
            bulkchangeitemsModel.U_OcrCode2 = udoChild.U_OcrCode2;
            bulkchangeitemsModel.U_OcrCode3 = udoChild.U_OcrCode3;
            bulkchangeitemsModel.U_OcrCode4 = udoChild.U_OcrCode4;
            bulkchangeitemsModel.U_OcrCode5 = udoChild.U_OcrCode5;
            bulkchangeitemsModel.U_Project = udoChild.U_Project;
            // The same numeric enum cast as the other yes/no fields applies here.
            bulkchangeitemsModel.U_SubRecepitItem = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_SubRecepitItem);
            bulkchangeitemsModel.U_Yield = udoChild.U_Yield;
            // U_LineNum is read into the model but written back only by FillNewExtended, through
            // the indexer.
            bulkchangeitemsModel.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, bulkchangeitemsModel);

            return bulkchangeitemsModel;
        }

        /// <summary>
        /// Patch-style write: each model field left null keeps the child's value. For example, a
        /// model with only U_Quantity set to 5 changes that one field on the child. A field cannot
        /// be cleared to null through this method, because null means "skip".
        /// </summary>
        public override IBulkChangeItems Update(IBulkChangeItems udoChild, BulkChangeItems model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            // Model values are cast back to the API enum by underlying number; the null check
            // comes first, so .Value never throws here.
            if (model.U_BCComponentType != null) udoChild.U_BCComponentType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_BCComponentType.Value);
            // For nullable numeric model fields, .Value unwraps the number after the check. A
            // model value of 0 is not null, so it is written and overwrites the child's value.
            if (model.U_BCBaseLineNum != null) udoChild.U_BCBaseLineNum = model.U_BCBaseLineNum.Value;
            if (model.U_BCBOMCode != null) udoChild.U_BCBOMCode = model.U_BCBOMCode;
            if (model.U_BCBOMItemCode != null) udoChild.U_BCBOMItemCode = model.U_BCBOMItemCode;
            if (model.U_BCBOMRevision != null) udoChild.U_BCBOMRevision = model.U_BCBOMRevision;
            if (model.U_BCNewItemCode != null) udoChild.U_BCNewItemCode = model.U_BCNewItemCode;
            if (model.U_BCNewRevision != null) udoChild.U_BCNewRevision = model.U_BCNewRevision;
            // Any non-null string is written, including an empty one; only null is skipped.
            if (model.U_BCChangedFields != null) udoChild.U_BCChangedFields = model.U_BCChangedFields;
            if (model.U_BCSelected != null) udoChild.U_BCSelected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCSelected.Value);
            if (model.U_BCIsNew != null) udoChild.U_BCIsNew = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCIsNew.Value);
            if (model.U_BCToDelete != null) udoChild.U_BCToDelete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCToDelete.Value);
            // U_Sequence, U_Factor, U_Quantity, U_ScrapPercentage and the price fields share the
            // same pattern: the nullable value is unwrapped only when present.
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            if (model.U_Description != null) udoChild.U_Description = model.U_Description;
            if (model.U_Factor != null) udoChild.U_Factor = model.U_Factor.Value;
            if (model.U_FactorDescription != null) udoChild.U_FactorDescription = model.U_FactorDescription;
            // No range or sign check is applied to U_Quantity, so a negative number from the model
            // reaches the child unchanged.
            if (model.U_Quantity != null) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_Formula != null) udoChild.U_Formula = model.U_Formula;
            if (model.U_InventoryUoM != null) udoChild.U_InventoryUoM = model.U_InventoryUoM;
            // U_ScrapPercentage is copied as given; this code applies no bound or scaling.
            if (model.U_ScrapPercentage != null) udoChild.U_ScrapPercentage = model.U_ScrapPercentage.Value;
            if (model.U_IssueType != null) udoChild.U_IssueType = model.U_IssueType;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            // U_Price and U_PriceList are set independently, so a model can change one without the
            // other.
            if (model.U_Price != null) udoChild.U_Price = model.U_Price.Value;
            if (model.U_PriceList != null) udoChild.U_PriceList = model.U_PriceList.Value;
            if (model.U_Currency != null) udoChild.U_Currency = model.U_Currency;
            if (model.U_OccrCode != null) udoChild.U_OccrCode = model.U_OccrCode;
            if (model.U_OcrCode != null) udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udoChild.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_Project != null) udoChild.U_Project = model.U_Project;
            // U_SubRecepitItem uses the spelling of the API and model properties; the name must
            // match on both sides for the code to compile.
            if (model.U_SubRecepitItem != null) udoChild.U_SubRecepitItem = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SubRecepitItem.Value);
            // U_Yield is the last fixed field written; U_Result, U_BatchResult and U_LineNum are
            // left out of this method.
            if (model.U_Yield != null) udoChild.U_Yield = model.U_Yield.Value;

            // User-defined fields follow the fixed fields, with patch set to true as in every
            // method here.
            UDFsToUdo(udoChild, model, patch: true);

            return udoChild;
        }

        /// <summary>
        /// FillNew has the same body as Update, field for field, so a new child gets only the
        /// non-null model fields, and every other field keeps whatever value the child already
        /// holds.
        /// </summary>
        public override IBulkChangeItems FillNew(IBulkChangeItems udoChild, BulkChangeItems model)
        {
             IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            // The component type, like the other enum fields, is cast from the model enum to the
            // API enum by underlying number.
            if (model.U_BCComponentType != null) udoChild.U_BCComponentType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_BCComponentType.Value);
            if (model.U_BCBaseLineNum != null) udoChild.U_BCBaseLineNum = model.U_BCBaseLineNum.Value;
            if (model.U_BCBOMCode != null) udoChild.U_BCBOMCode = model.U_BCBOMCode;
            if (model.U_BCBOMItemCode != null) udoChild.U_BCBOMItemCode = model.U_BCBOMItemCode;
            if (model.U_BCBOMRevision != null) udoChild.U_BCBOMRevision = model.U_BCBOMRevision;
            if (model.U_BCNewItemCode != null) udoChild.U_BCNewItemCode = model.U_BCNewItemCode;
            if (model.U_BCNewRevision != null) udoChild.U_BCNewRevision = model.U_BCNewRevision;
            if (model.U_BCChangedFields != null) udoChild.U_BCChangedFields = model.U_BCChangedFields;
            if (model.U_BCSelected != null) udoChild.U_BCSelected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCSelected.Value);
            if (model.U_BCIsNew != null) udoChild.U_BCIsNew = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCIsNew.Value);
            if (model.U_BCToDelete != null) udoChild.U_BCToDelete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCToDelete.Value);
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            if (model.U_Description != null) udoChild.U_Description = model.U_Description;
            if (model.U_Factor != null) udoChild.U_Factor = model.U_Factor.Value;
            if (model.U_FactorDescription != null) udoChild.U_FactorDescription = model.U_FactorDescription;
            if (model.U_Quantity != null) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_Formula != null) udoChild.U_Formula = model.U_Formula;
            if (model.U_InventoryUoM != null) udoChild.U_InventoryUoM = model.U_InventoryUoM;
            if (model.U_ScrapPercentage != null) udoChild.U_ScrapPercentage = model.U_ScrapPercentage.Value;
            if (model.U_IssueType != null) udoChild.U_IssueType = model.U_IssueType;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            // The warehouse code and the cost-centre codes below are plain strings and are copied
            // whenever they are not null.
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_Price != null) udoChild.U_Price = model.U_Price.Value;
            if (model.U_PriceList != null) udoChild.U_PriceList = model.U_PriceList.Value;
            if (model.U_Currency != null) udoChild.U_Currency = model.U_Currency;
            if (model.U_OccrCode != null) udoChild.U_OccrCode = model.U_OccrCode;
            if (model.U_OcrCode != null) udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udoChild.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_Project != null) udoChild.U_Project = model.U_Project;
            if (model.U_SubRecepitItem != null) udoChild.U_SubRecepitItem = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SubRecepitItem.Value);
            // As in Update, the fixed fields end with U_Yield; the three fields written only by
            // FillNewExtended are not set here.
            if (model.U_Yield != null) udoChild.U_Yield = model.U_Yield.Value;

            // User-defined fields are written after all fixed fields, with the same patch flag
            // used in the other write methods.
            UDFsToUdo(udoChild, model, patch: true);

            return udoChild;
        }

        /// <summary>
        /// This method extends FillNew with the three fields that it and Update leave out, and
        /// writes them first through the string indexer.
        /// </summary>
        protected override IBulkChangeItems FillNewExtended(IBulkChangeItems udoChild, BulkChangeItems model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // U_Result and U_BatchResult are written by column name with no null check, so the
            // model's values go to the child whatever they hold.
            udoChild["U_Result"] = model.U_Result;
            udoChild["U_BatchResult"] = model.U_BatchResult;
            // The line number is also written through the indexer without a check, as in the other
            // serializers here.
            udoChild["U_LineNum"] = model.U_LineNum;
            // From this line on, the body is the same null-skipping copy as in FillNew.
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            if (model.U_BCComponentType != null) udoChild.U_BCComponentType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_BCComponentType.Value);
            if (model.U_BCBaseLineNum != null) udoChild.U_BCBaseLineNum = model.U_BCBaseLineNum.Value;
            if (model.U_BCBOMCode != null) udoChild.U_BCBOMCode = model.U_BCBOMCode;
            if (model.U_BCBOMItemCode != null) udoChild.U_BCBOMItemCode = model.U_BCBOMItemCode;
            if (model.U_BCBOMRevision != null) udoChild.U_BCBOMRevision = model.U_BCBOMRevision;
            if (model.U_BCNewItemCode != null) udoChild.U_BCNewItemCode = model.U_BCNewItemCode;
            if (model.U_BCNewRevision != null) udoChild.U_BCNewRevision = model.U_BCNewRevision;
            if (model.U_BCChangedFields != null) udoChild.U_BCChangedFields = model.U_BCChangedFields;
            if (model.U_BCSelected != null) udoChild.U_BCSelected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCSelected.Value);
            if (model.U_BCIsNew != null) udoChild.U_BCIsNew = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCIsNew.Value);
            if (model.U_BCToDelete != null) udoChild.U_BCToDelete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCToDelete.Value);
            if (model.U_Sequence != null) udoChild.U_Sequence = model.U_Sequence.Value;
            if (model.U_Description != null) udoChild.U_Description = model.U_Description;
            if (model.U_Factor != null) udoChild.U_Factor = model.U_Factor.Value;
            if (model.U_FactorDescription != null) udoChild.U_FactorDescription = model.U_FactorDescription;
            if (model.U_Quantity != null) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_Formula != null) udoChild.U_Formula = model.U_Formula;
            if (model.U_InventoryUoM != null) udoChild.U_InventoryUoM = model.U_InventoryUoM;
            if (model.U_ScrapPercentage != null) udoChild.U_ScrapPercentage = model.U_ScrapPercentage.Value;
            if (model.U_IssueType != null) udoChild.U_IssueType = model.U_IssueType;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            // Price values are unwrapped only when present, as in the other write methods.
            if (model.U_Price != null) udoChild.U_Price = model.U_Price.Value;
            if (model.U_PriceList != null) udoChild.U_PriceList = model.U_PriceList.Value;
            if (model.U_Currency != null) udoChild.U_Currency = model.U_Currency;
            if (model.U_OccrCode != null) udoChild.U_OccrCode = model.U_OccrCode;
            if (model.U_OcrCode != null) udoChild.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null) udoChild.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null) udoChild.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null) udoChild.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null) udoChild.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_Project != null) udoChild.U_Project = model.U_Project;
            if (model.U_SubRecepitItem != null) udoChild.U_SubRecepitItem = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_SubRecepitItem.Value);
            // U_Yield again closes the fixed fields before the user-defined fields are written.
            if (model.U_Yield != null) udoChild.U_Yield = model.U_Yield.Value;

            // The user-defined fields are written last, with the same patch flag as in Update and
            // FillNew.
            UDFsToUdo(udoChild, model, patch: true);

            return udoChild;
        }
    }
}
