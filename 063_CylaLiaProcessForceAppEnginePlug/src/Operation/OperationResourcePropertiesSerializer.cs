/*
 * Maps operation resource property rows in both directions between the plugin's model and the
 * ProcessForce UDO child bean. ToModel copies every fixed field and then the user-defined fields.
 * Update, FillNew and FillNewExtended write back only the fixed fields the model supplies, so null
 * values leave the child's current values in place. These three methods take the operation and
 * resource codes from the parent operation's OperationResources, not from the model, so the child
 * must have a parent IOperation before they run.
 */
#region using
#region
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Operation;
#endregion
#endregion
using CylaLia.AppEngine.Base.Infrastructure;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Operation {
  public class OperationResourcePropertiesSerializer : ProcessForceUdoChildBeanSerializer<OperationResourceProperties, IOperationResourceProperties> {
    public override OperationResourceProperties ToModel(IOperationResourceProperties udoChild) {
			var operation = (udoChild as IAdvancedUDOChildBean).Parent as IOperation;
      // The condition type is cast between the two ConditionType enums by underlying value, so
      // both enums must keep matching numeric members.
      var result = new OperationResourceProperties
      {
        U_PrpCode = udoChild.U_PrpCode,
        U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_PrpConType),
        U_PrpConValue = udoChild.U_PrpConValue,
        U_PrpConValueTo = udoChild.U_PrpConValueTo,
        U_UnitOfMeasure = udoChild.U_UnitOfMeasure,
        U_WordCode = udoChild.U_WordCode,
        U_Remarks = udoChild.U_Remarks,
        U_LineNum = udoChild.U_LineNum,
      };

      // User-defined fields are added to the same result object after the fixed fields are filled.
      UDFsToModel(udoChild, result);
      return result;
    }

    /// <summary>
    /// Patches an existing child. For example, a model with only U_Remarks set changes the remarks
    /// and the two parent codes, and leaves every other fixed field as it was.
    /// </summary>
    public override IOperationResourceProperties Update(IOperationResourceProperties udoChild, OperationResourceProperties model) {
			var operation = (udoChild as IAdvancedUDOChildBean).Parent as IOperation;
      //UDOChild fill
      if (model.U_PrpCode != null) {
        udoChild.U_PrpCode = model.U_PrpCode;
      }
			// Both codes are refreshed from the parent on every call, whatever the model holds,
			// which keeps the child tied to its parent's operation resource.
			udoChild.U_OprCode = operation.OperationResources.U_OprCode;
			udoChild.U_OprRscCode = operation.OperationResources.U_OprRscCode;
      if (model.U_PrpConType.HasValue) {
        udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
      }
      if (model.U_PrpConValue.HasValue) {
        // The nullable model value is unwrapped and converted to double before it is stored in the
        // UDO field.
        udoChild.U_PrpConValue = (double) model.U_PrpConValue.Value;
      }
      if (model.U_PrpConValueTo.HasValue) {
        udoChild.U_PrpConValueTo = (double) model.U_PrpConValueTo.Value;
      }
      if (model.U_UnitOfMeasure != null) {
        udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
      }
      if (model.U_WordCode != null) {
        udoChild.U_WordCode = model.U_WordCode;
      }
      if (model.U_Remarks != null) {
        udoChild.U_Remarks = model.U_Remarks;
      }
      
      //UDFsToUDO
      UDFsToUdo(udoChild, model, patch: true);
      return udoChild;
    }

    /// <summary>
    /// Fills a newly created child by the same rules as Update. U_LineNum is not written here,
    /// unlike in FillNewExtended.
    /// </summary>
    public override IOperationResourceProperties FillNew(IOperationResourceProperties udoChild, OperationResourceProperties model) {
			var operation = (udoChild as IAdvancedUDOChildBean).Parent as IOperation;
			if (model.U_PrpCode != null) {
        udoChild.U_PrpCode = model.U_PrpCode;
      }
			udoChild.U_OprCode = operation.OperationResources.U_OprCode;
			udoChild.U_OprRscCode = operation.OperationResources.U_OprRscCode;
      if(model.U_PrpConType.HasValue) {
        udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
      }
      if(model.U_PrpConValue.HasValue) {
        udoChild.U_PrpConValue = (double)model.U_PrpConValue.Value;
      }
      if(model.U_PrpConValueTo.HasValue) {
        udoChild.U_PrpConValueTo = (double)model.U_PrpConValueTo.Value;
      }
      if(model.U_UnitOfMeasure!= null) {
        udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
      }
      if(model.U_WordCode!= null) {
        udoChild.U_WordCode = model.U_WordCode;
      }
      if(model.U_Remarks!= null) {
        udoChild.U_Remarks = model.U_Remarks;
      }
      // With patch set, absent user-defined fields in the model are not written, so existing
      // values are kept.
      UDFsToUdo(udoChild, model, patch: true);
      return udoChild;
    }

    /// <summary>
    /// Works like FillNew, but also stores the model's line number on the new child.
    /// </summary>
    protected override IOperationResourceProperties FillNewExtended(IOperationResourceProperties udoChild, OperationResourceProperties model) {
			var operation = (udoChild as IAdvancedUDOChildBean).Parent as IOperation;
			// The line number is written through the string indexer with no presence check, unlike
			// the fixed fields below it.
			udoChild["U_LineNum"] = model.U_LineNum;
      if (model.U_PrpCode != null) {
        udoChild.U_PrpCode = model.U_PrpCode;
      }
			udoChild.U_OprCode = operation.OperationResources.U_OprCode;
			udoChild.U_OprRscCode = operation.OperationResources.U_OprRscCode; 
      if(model.U_PrpConType.HasValue) {
        udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
      }
      if(model.U_PrpConValue.HasValue) {
        udoChild.U_PrpConValue = (double)model.U_PrpConValue.Value;
      }
      if(model.U_PrpConValueTo.HasValue) {
        udoChild.U_PrpConValueTo = (double)model.U_PrpConValueTo.Value;
      }
      if(model.U_UnitOfMeasure!= null) {
        udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
      }
      if(model.U_WordCode!= null) {
        udoChild.U_WordCode = model.U_WordCode;
      }
      if(model.U_Remarks!= null) {
        udoChild.U_Remarks = model.U_Remarks;
      }
      // Uses the same patch mode as Update and FillNew, so all three write paths treat missing
      // user-defined fields the same way.
      UDFsToUdo(udoChild, model, patch: true);
      return udoChild;
    }
  }
}
