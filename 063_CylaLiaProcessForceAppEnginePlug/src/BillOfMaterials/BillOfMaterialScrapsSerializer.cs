/*
 * Maps bill-of-materials scrap rows between the ProcessForce UDO child and the plugin model.
 * ToModel copies every field out, casting the two enum fields by value between the API enumerators
 * and the model enums, and adds the row's line number and user-defined fields. Update, FillNew and
 * FillNewExtended write back only the model values that are not null, so a null leaves the UDO
 * field unchanged. FillNewExtended is the only one that first writes Code, Object, LogInst, the
 * two result fields and the line number through the string indexer, without null checks.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    /// <summary>
    /// UDFsToModel and UDFsToUdo, called in every method here, come from the base serializer.
    /// </summary>
    public class BillOfMaterialScrapsSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialScraps, IBillOfMaterialScraps>
    {
        /// <summary>
        /// Reads each UDO field into the model with no null checks. This includes fields that
        /// Update leaves out (Code, Object, LogInst, U_Result, U_BatchResult), so a model read here
        /// and passed to Update does not write those back.
        /// </summary>
        public override BillOfMaterialScraps ToModel(IBillOfMaterialScraps udoChild)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;

            var model = new BillOfMaterialScraps();
            model.U_Sequence = udoChild.U_Sequence;
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_Revision = udoChild.U_Revision;
            model.Code = udoChild.Code;
            model.Object = udoChild.Object;
            model.LogInst = udoChild.LogInst;
            model.U_Description = udoChild.U_Description;
            model.U_Factor = udoChild.U_Factor;
            model.U_FactorDescription = udoChild.U_FactorDescription;
            model.U_Quantity = udoChild.U_Quantity;
            model.U_Result = udoChild.U_Result;
            model.U_BatchResult = udoChild.U_BatchResult;
            model.U_Formula = udoChild.U_Formula;
            model.U_InventoryUoM = udoChild.U_InventoryUoM;
            // Enums are converted by numeric value, so the API ScrapType and the model ScrapType
            // must keep matching underlying values. The same holds for the cost type below and for
            // the reverse casts in the write methods.
            model.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ScrapType?)(udoChild.U_Type);
            model.U_IssueType = udoChild.U_IssueType;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_OcrCode = udoChild.U_OcrCode;
            model.U_OcrCode2 = udoChild.U_OcrCode2;
            model.U_OcrCode3 = udoChild.U_OcrCode3;
            model.U_OcrCode4 = udoChild.U_OcrCode4;
            model.U_OcrCode5 = udoChild.U_OcrCode5;
            model.U_Project = udoChild.U_Project;
            model.U_Yield = udoChild.U_Yield;
            model.U_CostPrcnt = udoChild.U_CostPrcnt;
            model.U_CostType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CoproductScrapCostType?)(udoChild.U_CostType);

            // The line number is read through the IUDOChildBean view of the row.
            model.U_LineNum = ((IUDOChildBean)udoChild).U_LineNum;

            // User-defined fields are copied last onto the same model object.
            UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// Writes back only non-null model values onto the existing row; Code, Object, LogInst,
        /// U_Result, U_BatchResult and the line number are not touched here.
        /// </summary>
        public override IBillOfMaterialScraps Update(IBillOfMaterialScraps udoChild, BillOfMaterialScraps model)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;


            // Value-type fields are unwrapped with Value, or cast to double, only after the null
            // check. Example: a null U_Quantity keeps the row's quantity, while 2.5 is stored as
            // the double 2.5.
            if (model.U_Sequence != null) { udoChild.U_Sequence = model.U_Sequence.Value; }
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Revision != null) { udoChild.U_Revision = model.U_Revision; }
            if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
            if (model.U_Factor != null) { udoChild.U_Factor = (double)model.U_Factor; }
            if (model.U_FactorDescription != null) { udoChild.U_FactorDescription = model.U_FactorDescription; }
            if (model.U_Quantity != null) { udoChild.U_Quantity = (double)model.U_Quantity; }
            if (model.U_Formula != null) { udoChild.U_Formula = model.U_Formula; }
            if (model.U_InventoryUoM != null) { udoChild.U_InventoryUoM = model.U_InventoryUoM; }
            // The model enum is cast back to the API enumerator by its numeric value.
            if (model.U_Type != null) { udoChild.U_Type = (global::CylaLia.ProcessForce.API.Enumerators.ScrapType)(model.U_Type.Value); }
            if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
            if (model.U_OcrCode != null) { udoChild.U_OcrCode = model.U_OcrCode; }
            if (model.U_OcrCode2 != null) { udoChild.U_OcrCode2 = model.U_OcrCode2; }
            if (model.U_OcrCode3 != null) { udoChild.U_OcrCode3 = model.U_OcrCode3; }
            if (model.U_OcrCode4 != null) { udoChild.U_OcrCode4 = model.U_OcrCode4; }
            if (model.U_OcrCode5 != null) { udoChild.U_OcrCode5 = model.U_OcrCode5; }
            if (model.U_Project != null) { udoChild.U_Project = model.U_Project; }
            // Yield and cost percentage are narrowed to double like the other numeric fields.
            if (model.U_Yield != null) { udoChild.U_Yield = (double)model.U_Yield; }
            if (model.U_CostPrcnt != null) { udoChild.U_CostPrcnt = (double)model.U_CostPrcnt; }
            if (model.U_CostType != null) { udoChild.U_CostType = (global::CylaLia.ProcessForce.API.Enumerators.CoproductScrapCostType)(model.U_CostType.Value); }

            // User-defined fields are written after the standard fields.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Performs the same null-skipping assignments as Update, field for field, and writes none
        /// of the system fields.
        /// </summary>
        public override IBillOfMaterialScraps FillNew(IBillOfMaterialScraps udoChild, BillOfMaterialScraps model)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;

            // A null model value leaves whatever the row already holds in that field.
            if (model.U_Sequence != null) { udoChild.U_Sequence = model.U_Sequence.Value; }
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Revision != null) { udoChild.U_Revision = model.U_Revision; }
            if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
            if (model.U_Factor != null) { udoChild.U_Factor = (double)model.U_Factor; }
            if (model.U_FactorDescription != null) { udoChild.U_FactorDescription = model.U_FactorDescription; }
            if (model.U_Quantity != null) { udoChild.U_Quantity = (double)model.U_Quantity; }
            if (model.U_Formula != null) { udoChild.U_Formula = model.U_Formula; }
            if (model.U_InventoryUoM != null) { udoChild.U_InventoryUoM = model.U_InventoryUoM; }
            if (model.U_Type != null) { udoChild.U_Type = (global::CylaLia.ProcessForce.API.Enumerators.ScrapType)(model.U_Type.Value); }
            if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
            if (model.U_OcrCode != null) { udoChild.U_OcrCode = model.U_OcrCode; }
            if (model.U_OcrCode2 != null) { udoChild.U_OcrCode2 = model.U_OcrCode2; }
            if (model.U_OcrCode3 != null) { udoChild.U_OcrCode3 = model.U_OcrCode3; }
            if (model.U_OcrCode4 != null) { udoChild.U_OcrCode4 = model.U_OcrCode4; }
            if (model.U_OcrCode5 != null) { udoChild.U_OcrCode5 = model.U_OcrCode5; }
            if (model.U_Project != null) { udoChild.U_Project = model.U_Project; }
            if (model.U_Yield != null) { udoChild.U_Yield = (double)model.U_Yield; }
            if (model.U_CostPrcnt != null) { udoChild.U_CostPrcnt = (double)model.U_CostPrcnt; }
            if (model.U_CostType != null) { udoChild.U_CostType = (global::CylaLia.ProcessForce.API.Enumerators.CoproductScrapCostType)(model.U_CostType.Value); }

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// FillNewExtended writes the system fields without checks, so null model values go to the
        /// indexer as they are. The typed fields then follow with the usual null checks.
        /// </summary>
        protected override IBillOfMaterialScraps FillNewExtended(IBillOfMaterialScraps udoChild, BillOfMaterialScraps model)
        {
            var parent = ((IAdvancedUDOChildBean)udoChild).Parent;

            // Extended fields
            ((IUDOChildBean)udoChild)["Code"] = model.Code;
            ((IUDOChildBean)udoChild)["Object"] = model.Object;
            ((IUDOChildBean)udoChild)["LogInst"] = model.LogInst;
            ((IUDOChildBean)udoChild)["U_Result"] = model.U_Result;
            ((IUDOChildBean)udoChild)["U_BatchResult"] = model.U_BatchResult;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;

            // From here on, the assignments match FillNew and Update line for line.
            if (model.U_Sequence != null) { udoChild.U_Sequence = model.U_Sequence.Value; }
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Revision != null) { udoChild.U_Revision = model.U_Revision; }
            if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
            if (model.U_Factor != null) { udoChild.U_Factor = (double)model.U_Factor; }
            if (model.U_FactorDescription != null) { udoChild.U_FactorDescription = model.U_FactorDescription; }
            if (model.U_Quantity != null) { udoChild.U_Quantity = (double)model.U_Quantity; }
            if (model.U_Formula != null) { udoChild.U_Formula = model.U_Formula; }
            if (model.U_InventoryUoM != null) { udoChild.U_InventoryUoM = model.U_InventoryUoM; }
            if (model.U_Type != null) { udoChild.U_Type = (global::CylaLia.ProcessForce.API.Enumerators.ScrapType)(model.U_Type.Value); }
            if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
            if (model.U_Remarks != null) { udoChild.U_Remarks = model.U_Remarks; }
            if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
            if (model.U_OcrCode != null) { udoChild.U_OcrCode = model.U_OcrCode; }
            if (model.U_OcrCode2 != null) { udoChild.U_OcrCode2 = model.U_OcrCode2; }
            if (model.U_OcrCode3 != null) { udoChild.U_OcrCode3 = model.U_OcrCode3; }
            if (model.U_OcrCode4 != null) { udoChild.U_OcrCode4 = model.U_OcrCode4; }
            if (model.U_OcrCode5 != null) { udoChild.U_OcrCode5 = model.U_OcrCode5; }
            if (model.U_Project != null) { udoChild.U_Project = model.U_Project; }
            if (model.U_Yield != null) { udoChild.U_Yield = (double)model.U_Yield; }
            if (model.U_CostPrcnt != null) { udoChild.U_CostPrcnt = (double)model.U_CostPrcnt; }
            if (model.U_CostType != null) { udoChild.U_CostType = (global::CylaLia.ProcessForce.API.Enumerators.CoproductScrapCostType)(model.U_CostType.Value); }

            // User-defined fields are written last, after both the system fields and the typed
            // fields.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
