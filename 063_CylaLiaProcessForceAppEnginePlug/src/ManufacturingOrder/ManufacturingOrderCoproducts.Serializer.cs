/*
 * Maps the co-product lines of a manufacturing order between the ProcessForce UDO child interface
 * and the plugin model. ToModel builds a new model by copying each field of the UDO child,
 * converting the two enum fields to the plugin's own enum types, and then calls the base class's
 * UDFsToModel. Update and FillNew run the same sequence of guarded assignments onto the UDO child
 * the caller supplies, skipping any model field that is null. Both end with UDFsToUdo and then
 * return that same instance. The mapping is not symmetric: several fields that ToModel reads are
 * never written back.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
  /// <summary>
  /// Binds ManufacturingOrderCoproducts to IManufacturingOrderCoproducts through the generic base
  /// serializer, whose UDFsToModel and UDFsToUdo helpers the methods below call.
  /// </summary>
  public class ManufacturingOrderCoproductsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderCoproducts, IManufacturingOrderCoproducts>
  {
    /// <summary>
    /// Reads from the UDO child only. The returned model is a new object, so changes made to it
    /// reach udoChild only when the model is later passed to Update or FillNew.
    /// </summary>
    public override ManufacturingOrderCoproducts ToModel(IManufacturingOrderCoproducts udoChild)
    {
      var parentUDOClass = udoChild as IAdvancedUDOChildBean;
      var parent = parentUDOClass.Parent;


      // U_Locked and U_Origin are converted by enum cast, which keeps the underlying number: a UDO
      // value numbered 1 becomes the plugin enum member numbered 1, so each enum pair must keep
      // matching numbers. U_Origin is cast to a nullable type, while U_Locked becomes a
      // non-nullable YesNoType.
      var x = new ManufacturingOrderCoproducts()
      {
        U_Sequence = udoChild.U_Sequence,
        U_ItemCode = udoChild.U_ItemCode,
        U_Description = udoChild.U_Description,
        U_Revision = udoChild.U_Revision,
        U_Factor = udoChild.U_Factor,
        U_FactorDescription = udoChild.U_FactorDescription,
        U_Quantity = udoChild.U_Quantity,
        U_Result = udoChild.U_Result,
        U_BatchResult = udoChild.U_BatchResult,
        U_Formula = udoChild.U_Formula,
        U_InventoryUoM = udoChild.U_InventoryUoM,
        U_Type = udoChild.U_Type,
        U_IssueType = udoChild.U_IssueType,
        U_Remarks = udoChild.U_Remarks,
        U_BaseQty = udoChild.U_BaseQty,
        U_PlannedQty = udoChild.U_PlannedQty,
        U_ActualQty = udoChild.U_ActualQty,
        U_WhsCode = udoChild.U_WhsCode,
        U_Editable = udoChild.U_Editable,
        U_BaseLine = udoChild.U_BaseLine,
        U_OcrCode = udoChild.U_OcrCode,
        U_OcrCode2 = udoChild.U_OcrCode2,
        U_OcrCode3 = udoChild.U_OcrCode3,
        U_OcrCode4 = udoChild.U_OcrCode4,
        U_OcrCode5 = udoChild.U_OcrCode5,
        U_Project = udoChild.U_Project,
        U_Price = udoChild.U_Price,
        U_Locked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChild.U_Locked),
        U_Origin = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemOriginType?)(udoChild.U_Origin),
        U_ItemCost = udoChild.U_ItemCost,
        U_FixedCost = udoChild.U_FixedCost,
        U_VariableCost = udoChild.U_VariableCost,
        U_ItemResources = udoChild.U_ItemResources,
        U_CostTotal = udoChild.U_CostTotal,
        U_Yield = udoChild.U_Yield,
        U_StartDate = udoChild.U_StartDate,
        U_EndDate = udoChild.U_EndDate,
        U_ActCost = udoChild.U_ActCost,
        U_BaseWIPLineNum = udoChild.U_BaseWIPLineNum,
        U_LineNum = udoChild.U_LineNum

      };

      // Called only after the initializer has filled x, so the model it receives already carries
      // every typed field.
      UDFsToModel(udoChild, x);
      return x;

    }
    /// <summary>
    /// Applies a partial update: each model property is copied only when it is non-null. For
    /// example, a model with only U_PlannedQty = 5 set changes just U_PlannedQty to 5 and leaves
    /// the other typed fields of the line as they were. ToModel also reads U_Result, U_BatchResult,
    /// U_Locked and U_LineNum, but none of them is written here, so edits to them in the model have
    /// no effect.
    /// </summary>
    public override IManufacturingOrderCoproducts Update(IManufacturingOrderCoproducts udoChild, ManufacturingOrderCoproducts model)
    {
      var parentUDOClass = udoChild as IAdvancedUDOChildBean;
      var parent = parentUDOClass.Parent;

      // For nullable value properties, the null check guards the .Value read, which would throw
      // InvalidOperationException on null. Properties assigned without .Value, such as U_ItemCode,
      // are copied as they are.
      if (model.U_Sequence != null)
        udoChild.U_Sequence = model.U_Sequence.Value;
      if (model.U_ItemCode != null)
        udoChild.U_ItemCode = model.U_ItemCode;
      if (model.U_Description != null)
        udoChild.U_Description = model.U_Description;
      if (model.U_Revision != null)
        udoChild.U_Revision = model.U_Revision;
      if (model.U_Factor != null)
        udoChild.U_Factor = model.U_Factor.Value;
      if (model.U_FactorDescription != null)
        udoChild.U_FactorDescription = model.U_FactorDescription;
      if (model.U_Quantity != null)
        udoChild.U_Quantity = model.U_Quantity.Value;
      if (model.U_Formula != null)
        udoChild.U_Formula = model.U_Formula;
      if (model.U_InventoryUoM != null)
        udoChild.U_InventoryUoM = model.U_InventoryUoM;
      if (model.U_Type != null)
        udoChild.U_Type = model.U_Type;
      if (model.U_IssueType != null)
        udoChild.U_IssueType = model.U_IssueType;
      if (model.U_Remarks != null)
        udoChild.U_Remarks = model.U_Remarks;
      if (model.U_BaseQty != null)
        udoChild.U_BaseQty = model.U_BaseQty.Value;
      if (model.U_PlannedQty != null)
        udoChild.U_PlannedQty = model.U_PlannedQty.Value;
      if (model.U_ActualQty != null)
        udoChild.U_ActualQty = model.U_ActualQty.Value;
      if (model.U_WhsCode != null)
        udoChild.U_WhsCode = model.U_WhsCode;
      if (model.U_Editable != null)
        udoChild.U_Editable = model.U_Editable;
      if (model.U_BaseLine != null)
        udoChild.U_BaseLine = model.U_BaseLine.Value;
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
      if (model.U_Price != null)
        udoChild.U_Price = model.U_Price.Value;
      // Converts back to the API's ItemOriginType by underlying number, the reverse of the cast in
      // ToModel, so a round trip keeps the same numeric origin.
      if (model.U_Origin != null)
        udoChild.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)(model.U_Origin.Value);
      if (model.U_ItemCost != null)
        udoChild.U_ItemCost = model.U_ItemCost.Value;
      if (model.U_FixedCost != null)
        udoChild.U_FixedCost = model.U_FixedCost.Value;
      if (model.U_VariableCost != null)
        udoChild.U_VariableCost = model.U_VariableCost.Value;
      if (model.U_ItemResources != null)
        udoChild.U_ItemResources = model.U_ItemResources.Value;
      if (model.U_CostTotal != null)
        udoChild.U_CostTotal = model.U_CostTotal.Value;
      if (model.U_Yield != null)
        udoChild.U_Yield = model.U_Yield.Value;
      if (model.U_StartDate != null)
        udoChild.U_StartDate = model.U_StartDate.Value;
      if (model.U_EndDate != null)
        udoChild.U_EndDate = model.U_EndDate.Value;
      if (model.U_ActCost != null)
        udoChild.U_ActCost = model.U_ActCost.Value;
      if (model.U_BaseWIPLineNum != null)
        udoChild.U_BaseWIPLineNum = model.U_BaseWIPLineNum.Value;
      // Called last, after every typed field is set. FillNew ends with the same call and the same
      // flag.
      UDFsToUdo(udoChild, model, true);
      return udoChild;
    }
    /// <summary>
    /// The body matches Update field for field, including the null-skip rule. A field left null in
    /// the model therefore keeps whatever value the new udoChild already had. U_LineNum is not set
    /// by this method.
    /// </summary>
    public override IManufacturingOrderCoproducts FillNew(IManufacturingOrderCoproducts udoChild, ManufacturingOrderCoproducts model)
    {
      var parentUDOClass = udoChild as IAdvancedUDOChildBean;
      var parent = parentUDOClass.Parent;

      if (model.U_Sequence != null)
        udoChild.U_Sequence = model.U_Sequence.Value;
      if (model.U_ItemCode != null)
        udoChild.U_ItemCode = model.U_ItemCode;
      if (model.U_Description != null)
        udoChild.U_Description = model.U_Description;
      if (model.U_Revision != null)
        udoChild.U_Revision = model.U_Revision;
      if (model.U_Factor != null)
        udoChild.U_Factor = model.U_Factor.Value;
      if (model.U_FactorDescription != null)
        udoChild.U_FactorDescription = model.U_FactorDescription;
      if (model.U_Quantity != null)
        udoChild.U_Quantity = model.U_Quantity.Value;
      if (model.U_Formula != null)
        udoChild.U_Formula = model.U_Formula;
      if (model.U_InventoryUoM != null)
        udoChild.U_InventoryUoM = model.U_InventoryUoM;
      if (model.U_Type != null)
        udoChild.U_Type = model.U_Type;
      if (model.U_IssueType != null)
        udoChild.U_IssueType = model.U_IssueType;
      if (model.U_Remarks != null)
        udoChild.U_Remarks = model.U_Remarks;
      if (model.U_BaseQty != null)
        udoChild.U_BaseQty = model.U_BaseQty.Value;
      if (model.U_PlannedQty != null)
        udoChild.U_PlannedQty = model.U_PlannedQty.Value;
      if (model.U_ActualQty != null)
        udoChild.U_ActualQty = model.U_ActualQty.Value;
      if (model.U_WhsCode != null)
        udoChild.U_WhsCode = model.U_WhsCode;
      if (model.U_Editable != null)
        udoChild.U_Editable = model.U_Editable;
      if (model.U_BaseLine != null)
        udoChild.U_BaseLine = model.U_BaseLine.Value;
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
      if (model.U_Price != null)
        udoChild.U_Price = model.U_Price.Value;
      // A null U_Origin leaves the origin as it was on the new line. A present value is cast by
      // number into the API enum.
      if (model.U_Origin != null)
        udoChild.U_Origin = (global::CylaLia.ProcessForce.API.Enumerators.ItemOriginType)(model.U_Origin.Value);
      if (model.U_ItemCost != null)
        udoChild.U_ItemCost = model.U_ItemCost.Value;
      if (model.U_FixedCost != null)
        udoChild.U_FixedCost = model.U_FixedCost.Value;
      if (model.U_VariableCost != null)
        udoChild.U_VariableCost = model.U_VariableCost.Value;
      if (model.U_ItemResources != null)
        udoChild.U_ItemResources = model.U_ItemResources.Value;
      if (model.U_CostTotal != null)
        udoChild.U_CostTotal = model.U_CostTotal.Value;
      if (model.U_Yield != null)
        udoChild.U_Yield = model.U_Yield.Value;
      if (model.U_StartDate != null)
        udoChild.U_StartDate = model.U_StartDate.Value;
      if (model.U_EndDate != null)
        udoChild.U_EndDate = model.U_EndDate.Value;
      if (model.U_ActCost != null)
        udoChild.U_ActCost = model.U_ActCost.Value;
      if (model.U_BaseWIPLineNum != null)
        udoChild.U_BaseWIPLineNum = model.U_BaseWIPLineNum.Value;
      // Returns the same udoChild instance it received, now filled, rather than a new object.
      UDFsToUdo(udoChild, model, true);
      return udoChild;
    }
  }

}
