/*
 * Maps property conditions of routing-operation inputs and outputs between the ProcessForce UDO
 * child and the plugin model. ToModel copies the property, operation, condition and remark fields
 * plus U_LineNum, then the user-defined fields. Each write path first stamps the row with the
 * routing, routing-operation and input/output operation codes taken from the parent bill of
 * materials, so those keys follow the parent and not the model. Model fields are then copied only
 * when they are non-null, and UDFsToUdo runs last.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public class BillOfMaterialRoutingOperationInputOutputPropertiesSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationInputOutputProperties, IBillOfMaterialRoutingOperationInputOutputProperties>
    {
        // UDO

        public override BillOfMaterialRoutingOperationInputOutputProperties ToModel(IBillOfMaterialRoutingOperationInputOutputProperties udoChild)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            BillOfMaterialRoutingOperationInputOutputProperties model = new BillOfMaterialRoutingOperationInputOutputProperties();

            model.U_PrpCode = udoChild.U_PrpCode;
			model.U_OprCode = udoChild.U_OprCode;
			// Casts between the API ConditionType and the model's ConditionType by underlying
			// value, so both enums must keep matching member values; a null stays null.
			model.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_PrpConType);
			model.U_PrpConValue = udoChild.U_PrpConValue;
			model.U_PrpConValueTo = udoChild.U_PrpConValueTo;
			model.U_UnitOfMeasure = udoChild.U_UnitOfMeasure;
			model.U_WordCode = udoChild.U_WordCode;
			model.U_Remarks = udoChild.U_Remarks;
            // U_RtgCode, U_RtgOprCode and U_IOOprCode are not copied into the model, because the
            // write paths always take them from the parent instead.
            model.U_LineNum = udoChild.U_LineNum;
            
            UDFsToModel(udoChild, model);
            return model;
        }

        public override IBillOfMaterialRoutingOperationInputOutputProperties Update(IBillOfMaterialRoutingOperationInputOutputProperties udoChild, BillOfMaterialRoutingOperationInputOutputProperties model)
        {
            // Requires the parent to be an IBillOfMaterial; with any other parent the `as` cast
            // yields null and the next line throws a NullReferenceException.
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterial;
            // These three keys are set unconditionally and before the model fields, using the
            // state of the parent's RoutingsOperationInputOutput at the moment of the call, so a
            // model cannot redirect the row to another routing operation.
            udoChild.U_RtgCode = parent.RoutingsOperationInputOutput.U_RtgCode;
            udoChild.U_RtgOprCode = parent.RoutingsOperationInputOutput.U_RtgOprCode;
            udoChild.U_IOOprCode = parent.RoutingsOperationInputOutput.U_IOOprCode;
    		if (model.U_PrpCode != null)
    		{
    			udoChild.U_PrpCode = model.U_PrpCode;
    		}
    		if (model.U_OprCode != null)
    		{
    			udoChild.U_OprCode = model.U_OprCode;
    		}
    		if (model.U_PrpConType.HasValue)
    		{
    			// Reverse enum mapping, by underlying value, into the API's ConditionType.
    			udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
    		}
    		if (model.U_PrpConValue.HasValue)
    		{
    			// U_PrpConValue and U_PrpConValueTo are converted to double separately, so either
    			// bound of the condition can be updated without touching the other.
    			udoChild.U_PrpConValue = (double)model.U_PrpConValue.Value;
    		}
    		if (model.U_PrpConValueTo.HasValue)
    		{
    			udoChild.U_PrpConValueTo = (double)model.U_PrpConValueTo.Value;
    		}
    		if (model.U_UnitOfMeasure != null)
    		{
    			udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
    		}
    		if (model.U_WordCode != null)
    		{
    			udoChild.U_WordCode = model.U_WordCode;
    		}
    		if (model.U_Remarks != null)
    		{
    			udoChild.U_Remarks = model.U_Remarks;
    		} 
    		
            
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IBillOfMaterialRoutingOperationInputOutputProperties FillNew(IBillOfMaterialRoutingOperationInputOutputProperties udoChild, BillOfMaterialRoutingOperationInputOutputProperties model)
        {
            // Same as Update: routing keys come from the parent first, then the guarded model copy
            // fills the new row.
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterial;
            udoChild.U_RtgCode = parent.RoutingsOperationInputOutput.U_RtgCode;
            udoChild.U_RtgOprCode = parent.RoutingsOperationInputOutput.U_RtgOprCode;
            udoChild.U_IOOprCode = parent.RoutingsOperationInputOutput.U_IOOprCode;
    		if (model.U_PrpCode != null)
    		{
    			udoChild.U_PrpCode = model.U_PrpCode;
    		}
    		if (model.U_OprCode != null)
    		{
    			udoChild.U_OprCode = model.U_OprCode;
    		}
    		if (model.U_PrpConType.HasValue)
    		{
    			udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
    		}
    		if (model.U_PrpConValue.HasValue)
    		{
    			udoChild.U_PrpConValue = (double)model.U_PrpConValue.Value;
    		}
    		if (model.U_PrpConValueTo.HasValue)
    		{
    			udoChild.U_PrpConValueTo = (double)model.U_PrpConValueTo.Value;
    		}
    		if (model.U_UnitOfMeasure != null)
    		{
    			udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
    		}
    		if (model.U_WordCode != null)
    		{
    			udoChild.U_WordCode = model.U_WordCode;
    		}
    		if (model.U_Remarks != null)
    		{
    			udoChild.U_Remarks = model.U_Remarks;
    		} 
    		
            
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        
        // UDO Extended
        protected override IBillOfMaterialRoutingOperationInputOutputProperties FillNewExtended(IBillOfMaterialRoutingOperationInputOutputProperties udoChild, BillOfMaterialRoutingOperationInputOutputProperties model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterial;

						// Unlike Update and FillNew, U_LineNum is also written here through the
						// indexer without a null check; the parent routing keys and the guarded
						// copy then follow in the same order as in FillNew.
						udoChild["U_LineNum"] = model.U_LineNum;
						udoChild.U_RtgCode = parent.RoutingsOperationInputOutput.U_RtgCode;
						udoChild.U_RtgOprCode = parent.RoutingsOperationInputOutput.U_RtgOprCode;
						udoChild.U_IOOprCode = parent.RoutingsOperationInputOutput.U_IOOprCode;
						if (model.U_PrpCode != null)
			{
				udoChild.U_PrpCode = model.U_PrpCode;
			}
			if (model.U_OprCode != null)
			{
				udoChild.U_OprCode = model.U_OprCode;
			}
			if (model.U_PrpConType.HasValue)
			{
				udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
			}
			if (model.U_PrpConValue.HasValue)
			{
				udoChild.U_PrpConValue = (double)model.U_PrpConValue.Value;
			}
			if (model.U_PrpConValueTo.HasValue)
			{
				udoChild.U_PrpConValueTo = (double)model.U_PrpConValueTo.Value;
			}
			if (model.U_UnitOfMeasure != null)
			{
				udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
			}
			if (model.U_WordCode != null)
			{
				udoChild.U_WordCode = model.U_WordCode;
			}
			if (model.U_Remarks != null)
			{
				udoChild.U_Remarks = model.U_Remarks;
			} 
			
            // User-defined fields are applied last, after the routing keys and typed fields are
            // already in place.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
