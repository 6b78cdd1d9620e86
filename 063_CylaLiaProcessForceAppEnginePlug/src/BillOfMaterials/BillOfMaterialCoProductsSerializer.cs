/*
 * Maps a co-product line of a bill of materials between the API child bean and the plugin model.
 * ToModel copies every mapped field, wraps numeric bean values as nullables and converts the cost
 * type enum by its numeric value. Update and FillNew write back the editable fields, each only
 * when the model supplies a non-null string or a nullable with a value. U_Result, U_BatchResult,
 * DS_ItemName and U_LineNum return to the bean only in FillNewExtended, through the untyped
 * indexer. Each method starts by reading Parent from the bean cast to IAdvancedUDOChildBean and
 * ends with the base UDF copy.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
  public class BillOfMaterialCoProductsSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.BillOfMaterials.BillOfMaterialCoProducts, IBillOfMaterialCoProducts>
  {
    /// <summary>
    /// Creates a new model on every call. U_Sequence, U_Factor, U_Quantity, U_CostPrcnt and U_Yield
    /// are value types on the bean, so their nullable model counterparts always hold a value after
    /// this method, zeros included.
    /// </summary>
    public override Models.Models.BillOfMaterials.BillOfMaterialCoProducts ToModel(IBillOfMaterialCoProducts udoChild)
    {
      // A discarded read. With the as cast, a bean lacking IAdvancedUDOChildBean gives null, and
      // this line throws NullReferenceException.
      _ = (udoChild as IAdvancedUDOChildBean).Parent;
      Models.Models.BillOfMaterials.BillOfMaterialCoProducts model = new Models.Models.BillOfMaterials.BillOfMaterialCoProducts();
      model.U_Sequence = new int?(udoChild.U_Sequence);
      model.U_ItemCode = udoChild.U_ItemCode;
      model.U_Revision = udoChild.U_Revision;
      model.U_Description = udoChild.U_Description;
      model.U_Factor = new double?(udoChild.U_Factor);
      model.U_FactorDescription = udoChild.U_FactorDescription;
      model.U_Quantity = new double?(udoChild.U_Quantity);
      // U_Result and U_BatchResult are read here, but Update and FillNew never write them back;
      // only FillNewExtended does.
      model.U_Result = udoChild.U_Result;
      model.U_BatchResult = udoChild.U_BatchResult;
      model.U_Formula = udoChild.U_Formula;
      model.U_InventoryUoM = udoChild.U_InventoryUoM;
      model.U_IssueType = udoChild.U_IssueType;
      model.U_Remarks = udoChild.U_Remarks;
      model.U_WhsCode = udoChild.U_WhsCode;
      model.U_OcrCode = udoChild.U_OcrCode;
      model.U_OcrCode2 = udoChild.U_OcrCode2;
      model.U_OcrCode3 = udoChild.U_OcrCode3;
      model.U_OcrCode4 = udoChild.U_OcrCode4;
      model.U_OcrCode5 = udoChild.U_OcrCode5;
      model.U_Project = udoChild.U_Project;
      model.U_CostPrcnt = new double?(udoChild.U_CostPrcnt);
      // A numeric cast between the API and model CoproductScrapCostType enums. Both must give the
      // same numbers to the same members, otherwise the model receives a different member or an
      // unnamed value.
      model.U_CostType = new Enums.CoproductScrapCostType?((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CoproductScrapCostType)(udoChild.U_CostType));
      // DS_ItemName follows the same one-way rule as U_Result: it is copied out here and written
      // back only by FillNewExtended.
      model.DS_ItemName = udoChild.DS_ItemName;
      model.U_Yield = new double?(udoChild.U_Yield);
      // The line number comes from the IUDOChildBean view of the bean, as in the other child
      // serializers.
      model.U_LineNum = ((IUDOChildBean) udoChild).U_LineNum;
      this.UDFsToModel(udoChild, model);
      return model;
    }

    /// <summary>
    /// Applies a partial update to an existing line. A null or valueless model field leaves the
    /// bean field unchanged, so a caller cannot clear a value to null this way, while an empty
    /// string or a zero is a value and does overwrite. For example, a model whose only set field is
    /// U_Quantity = 5 changes just the quantity on the bean, then copies the UDFs.
    /// </summary>
    public override IBillOfMaterialCoProducts Update(IBillOfMaterialCoProducts udoChild, Models.Models.BillOfMaterials.BillOfMaterialCoProducts model)
    {
      _ = (udoChild as IAdvancedUDOChildBean).Parent;
      if (model.U_Sequence.HasValue)
        udoChild.U_Sequence = model.U_Sequence.Value;
      if (model.U_ItemCode != null)
        udoChild.U_ItemCode = model.U_ItemCode;
      if (model.U_Revision != null)
        udoChild.U_Revision = model.U_Revision;
      if (model.U_Description != null)
        udoChild.U_Description = model.U_Description;
      if (model.U_Factor.HasValue)
        udoChild.U_Factor = (double) model.U_Factor.Value;
      if (model.U_FactorDescription != null)
        udoChild.U_FactorDescription = model.U_FactorDescription;
      if (model.U_Quantity.HasValue)
        udoChild.U_Quantity = (double) model.U_Quantity.Value;
      if (model.U_Formula != null)
        udoChild.U_Formula = model.U_Formula;
      if (model.U_InventoryUoM != null)
        udoChild.U_InventoryUoM = model.U_InventoryUoM;
      if (model.U_IssueType != null)
        udoChild.U_IssueType = model.U_IssueType;
      if (model.U_Remarks != null)
        udoChild.U_Remarks = model.U_Remarks;
      if (model.U_WhsCode != null)
        udoChild.U_WhsCode = model.U_WhsCode;
      if (model.U_OcrCode != null)
        udoChild.U_OcrCode = model.U_OcrCode;
      if (model.U_OcrCode2 != null)
        udoChild.U_OcrCode2 = model.U_OcrCode2;
      if (model.U_OcrCode3 != null)
        udoChild.U_OcrCode3 = model.U_OcrCode3;
      if (model.U_OcrCode4 != null)
        udoChild.U_OcrCode4 = model.U_OcrCode4;
      if (model.U_OcrCode5 != null)
        udoChild.U_OcrCode5 = model.U_OcrCode5;
      if (model.U_Project != null)
        udoChild.U_Project = model.U_Project;
      if (model.U_CostPrcnt.HasValue)
        udoChild.U_CostPrcnt = (double) model.U_CostPrcnt.Value;
      // The reverse of the enum cast in ToModel, again by numeric value, so the two enum
      // definitions must stay aligned in both directions.
      if (model.U_CostType.HasValue)
        udoChild.U_CostType = (global::CylaLia.ProcessForce.API.Enumerators.CoproductScrapCostType)(model.U_CostType.Value);
      if (model.U_Yield.HasValue)
        udoChild.U_Yield = (double) model.U_Yield.Value;
      // The UDF copy runs after all fixed fields are set and receives the same true argument as
      // the other write methods.
      this.UDFsToUdo(udoChild, model, true);
      return udoChild;
    }

    /// <summary>
    /// Has the same body as Update, so a mapping change must be repeated in Update, FillNew and
    /// FillNewExtended.
    /// </summary>
    public override IBillOfMaterialCoProducts FillNew(IBillOfMaterialCoProducts udoChild, Models.Models.BillOfMaterials.BillOfMaterialCoProducts model)
    {
      _ = (udoChild as IAdvancedUDOChildBean).Parent;
      if (model.U_Sequence.HasValue)
        udoChild.U_Sequence = model.U_Sequence.Value;
      if (model.U_ItemCode != null)
        udoChild.U_ItemCode = model.U_ItemCode;
      if (model.U_Revision != null)
        udoChild.U_Revision = model.U_Revision;
      if (model.U_Description != null)
        udoChild.U_Description = model.U_Description;
      if (model.U_Factor.HasValue)
        udoChild.U_Factor = (double) model.U_Factor.Value;
      if (model.U_FactorDescription != null)
        udoChild.U_FactorDescription = model.U_FactorDescription;
      if (model.U_Quantity.HasValue)
        udoChild.U_Quantity = (double) model.U_Quantity.Value;
      if (model.U_Formula != null)
        udoChild.U_Formula = model.U_Formula;
      if (model.U_InventoryUoM != null)
        udoChild.U_InventoryUoM = model.U_InventoryUoM;
      if (model.U_IssueType != null)
        udoChild.U_IssueType = model.U_IssueType;
      if (model.U_Remarks != null)
        udoChild.U_Remarks = model.U_Remarks;
      if (model.U_WhsCode != null)
        udoChild.U_WhsCode = model.U_WhsCode;
      if (model.U_OcrCode != null)
        udoChild.U_OcrCode = model.U_OcrCode;
      if (model.U_OcrCode2 != null)
        udoChild.U_OcrCode2 = model.U_OcrCode2;
      if (model.U_OcrCode3 != null)
        udoChild.U_OcrCode3 = model.U_OcrCode3;
      if (model.U_OcrCode4 != null)
        udoChild.U_OcrCode4 = model.U_OcrCode4;
      if (model.U_OcrCode5 != null)
        udoChild.U_OcrCode5 = model.U_OcrCode5;
      if (model.U_Project != null)
        udoChild.U_Project = model.U_Project;
      if (model.U_CostPrcnt.HasValue)
        udoChild.U_CostPrcnt = (double) model.U_CostPrcnt.Value;
      if (model.U_CostType.HasValue)
        udoChild.U_CostType = (global::CylaLia.ProcessForce.API.Enumerators.CoproductScrapCostType)(model.U_CostType.Value);
      if (model.U_Yield.HasValue)
        udoChild.U_Yield = (double) model.U_Yield.Value;
      this.UDFsToUdo(udoChild, model, true);
      return udoChild;
    }

    /// <summary>
    /// Writes U_Result, U_BatchResult, DS_ItemName and U_LineNum first, through the indexer, boxed
    /// and without a guard, so a null in the model reaches the bean as null. These are the only
    /// write paths for those four fields in this serializer.
    /// </summary>
    protected override IBillOfMaterialCoProducts FillNewExtended(
      IBillOfMaterialCoProducts udoChild,
      Models.Models.BillOfMaterials.BillOfMaterialCoProducts model)
    {
      _ = (udoChild as IAdvancedUDOChildBean).Parent;
      ((IUDOChildBean) udoChild)["U_Result"] = (object) model.U_Result;
      ((IUDOChildBean) udoChild)["U_BatchResult"] = (object) model.U_BatchResult;
      ((IUDOChildBean) udoChild)["DS_ItemName"] = (object) model.DS_ItemName;
      ((IUDOChildBean) udoChild)["U_LineNum"] = (object) model.U_LineNum;
      // From here on, the body matches FillNew field for field.
      if (model.U_Sequence.HasValue)
        udoChild.U_Sequence = model.U_Sequence.Value;
      if (model.U_ItemCode != null)
        udoChild.U_ItemCode = model.U_ItemCode;
      if (model.U_Revision != null)
        udoChild.U_Revision = model.U_Revision;
      if (model.U_Description != null)
        udoChild.U_Description = model.U_Description;
      if (model.U_Factor.HasValue)
        udoChild.U_Factor = (double) model.U_Factor.Value;
      if (model.U_FactorDescription != null)
        udoChild.U_FactorDescription = model.U_FactorDescription;
      if (model.U_Quantity.HasValue)
        udoChild.U_Quantity = (double) model.U_Quantity.Value;
      if (model.U_Formula != null)
        udoChild.U_Formula = model.U_Formula;
      if (model.U_InventoryUoM != null)
        udoChild.U_InventoryUoM = model.U_InventoryUoM;
      if (model.U_IssueType != null)
        udoChild.U_IssueType = model.U_IssueType;
      if (model.U_Remarks != null)
        udoChild.U_Remarks = model.U_Remarks;
      if (model.U_WhsCode != null)
        udoChild.U_WhsCode = model.U_WhsCode;
      if (model.U_OcrCode != null)
        udoChild.U_OcrCode = model.U_OcrCode;
      if (model.U_OcrCode2 != null)
        udoChild.U_OcrCode2 = model.U_OcrCode2;
      if (model.U_OcrCode3 != null)
        udoChild.U_OcrCode3 = model.U_OcrCode3;
      if (model.U_OcrCode4 != null)
        udoChild.U_OcrCode4 = model.U_OcrCode4;
      if (model.U_OcrCode5 != null)
        udoChild.U_OcrCode5 = model.U_OcrCode5;
      if (model.U_Project != null)
        udoChild.U_Project = model.U_Project;
      if (model.U_CostPrcnt.HasValue)
        udoChild.U_CostPrcnt = (double) model.U_CostPrcnt.Value;
      if (model.U_CostType.HasValue)
        udoChild.U_CostType = (global::CylaLia.ProcessForce.API.Enumerators.CoproductScrapCostType)(model.U_CostType.Value);
      if (model.U_Yield.HasValue)
        udoChild.U_Yield = (double) model.U_Yield.Value;
      this.UDFsToUdo(udoChild, model, true);
      return udoChild;
    }
  }
}
