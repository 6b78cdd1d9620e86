/*
 * Maps storage unit line records between the UDO child bean and its API model, for a base
 * serializer that chooses the direction. ToModel copies each listed field from the bean into a new
 * model and then adds the user-defined fields. Update, FillNew and FillNewExtended copy the other
 * way. They write only the fields the model actually carries, then hand the user-defined fields to
 * the base class. No state is kept between calls.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.Core2.Beans;
using CylaLia.WMS.AppEngine.Plugin.Models.Models.StorageUnit;
using StorageUnitLine = CylaLia.WMS.AppEngine.Plugin.Models.Models.StorageUnit.StorageUnitLine;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;

namespace CylaLia.WMS.AppEngine.Plugin.Serializers.Serializers.StorageUnit
{
  /// <summary>
  /// The generic arguments pair the API model type with the UDO child interface it reads and
  /// writes.
  /// </summary>
  public class StorageUnitLineSerializer : UdoChildBeanSerializer<Models.Models.StorageUnit.StorageUnitLine, IStorageUnitLine>
  {
    /// <summary>
    /// Reads the bean as it stands, so nulls or defaults on the bean pass straight through to the
    /// model.
    /// </summary>
    public override StorageUnitLine ToModel(IStorageUnitLine udoChild)
    {

      // The child must implement IAdvancedUDOChildBean; otherwise the as-cast yields null and the
      // Parent access throws.
      var udoParent = (udoChild as IAdvancedUDOChildBean).Parent as IStorageUnit;

      var model = new StorageUnitLine();
      model.U_ItemCode = udoChild.U_ItemCode;
      model.U_Quantity = udoChild.U_Quantity;
      model.U_ManageType = udoChild.U_ManageType;
      model.U_SnOrBtnAbs = udoChild.U_SnOrBtnAbs;
      model.U_Remarks = udoChild.U_Remarks;
      model.U_ItemType = udoChild.U_ItemType;
      model.U_DistNumber = udoChild.U_DistNumber;
      model.U_LineNum = udoChild.U_LineNum;
      model.U_DraftLineNum = udoChild.U_DraftLineNum;

      // Runs after the fixed fields, so user-defined field values are added to the already-filled
      // model.
      UDFsToModel(udoChild, model);

      return model;
    }
    /// <summary>
    /// A null model property means the bean keeps its value. A U_Quantity of 5 sets the bean to 5,
    /// while a null U_Quantity leaves its stored amount unchanged.
    /// </summary>
    public override IStorageUnitLine Update(IStorageUnitLine udoChild, StorageUnitLine model)
    {
      var udoParent = (udoChild as IAdvancedUDOChildBean).Parent as IStorageUnit;
      if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
      // The nullable value is unwrapped with .Value only after the null check, so this line cannot
      // throw.
      if (model.U_Quantity != null) udoChild.U_Quantity = model.U_Quantity.Value;
      if (model.U_ManageType != null) udoChild.U_ManageType = model.U_ManageType;
      if (model.U_SnOrBtnAbs != null) udoChild.U_SnOrBtnAbs = model.U_SnOrBtnAbs.Value;
      if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
      if (model.U_ItemType != null) udoChild.U_ItemType = model.U_ItemType;
      if (model.U_DistNumber != null) udoChild.U_DistNumber = model.U_DistNumber;
      if (model.U_LineNum != null) udoChild.U_LineNum = model.U_LineNum.Value;
      if (model.U_DraftLineNum != null) udoChild.U_DraftLineNum = model.U_DraftLineNum.Value;

      UDFsToUdo(udoChild, model, true);

      return udoChild;
    }

    /// <summary>
    /// Fills a newly created bean with the same null-skipping copy as Update, so fields missing
    /// from the model keep whatever the new bean starts with.
    /// </summary>
    public override IStorageUnitLine FillNew(IStorageUnitLine udoChild, StorageUnitLine model)
    {
      var udoParent = (udoChild as IAdvancedUDOChildBean).Parent as IStorageUnit;
      if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
      if (model.U_Quantity != null) udoChild.U_Quantity = model.U_Quantity.Value;
      if (model.U_ManageType != null) udoChild.U_ManageType = model.U_ManageType;
      if (model.U_SnOrBtnAbs != null) udoChild.U_SnOrBtnAbs = model.U_SnOrBtnAbs.Value;
      if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
      if (model.U_ItemType != null) udoChild.U_ItemType = model.U_ItemType;
      if (model.U_DistNumber != null) udoChild.U_DistNumber = model.U_DistNumber;
      if (model.U_LineNum != null) udoChild.U_LineNum = model.U_LineNum.Value;
      if (model.U_DraftLineNum != null) udoChild.U_DraftLineNum = model.U_DraftLineNum.Value;

      UDFsToUdo(udoChild, model, true);

      return udoChild;
    }

    /// <summary>
    /// The base class decides when to call this; its copy is identical to FillNew.
    /// </summary>
    protected override IStorageUnitLine FillNewExtended(IStorageUnitLine udoChild, StorageUnitLine model)
    {
      var udoParent = (udoChild as IAdvancedUDOChildBean).Parent as IStorageUnit;
      if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
      if (model.U_Quantity != null) udoChild.U_Quantity = model.U_Quantity.Value;
      if (model.U_ManageType != null) udoChild.U_ManageType = model.U_ManageType;
      if (model.U_SnOrBtnAbs != null) udoChild.U_SnOrBtnAbs = model.U_SnOrBtnAbs.Value;
      if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
      if (model.U_ItemType != null) udoChild.U_ItemType = model.U_ItemType;
      if (model.U_DistNumber != null) udoChild.U_DistNumber = model.U_DistNumber;
      if (model.U_LineNum != null) udoChild.U_LineNum = model.U_LineNum.Value;
      if (model.U_DraftLineNum != null) udoChild.U_DraftLineNum = model.U_DraftLineNum.Value;

      UDFsToUdo(udoChild, model, true);

      return udoChild;
    }
  }
}
