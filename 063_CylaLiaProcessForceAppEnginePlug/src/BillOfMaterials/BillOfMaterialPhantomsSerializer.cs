/*
 * Maps phantom rows of a bill of materials between the ProcessForce UDO child and the
 * BillOfMaterialPhantoms model. ToModel copies all typed fields, including U_Result, U_BatchResult
 * and U_LineNum, and then the user-defined fields. Update and FillNew write back only model fields
 * that are non-null, so missing values never overwrite the UDO. FillNewExtended also sets the
 * result and line-number fields through the string indexer before that guarded copy, and every
 * write path finishes with UDFsToUdo.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public class BillOfMaterialPhantomsSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialPhantoms, IBillOfMaterialPhantoms>
    {
        // UDO

        public override BillOfMaterialPhantoms ToModel(IBillOfMaterialPhantoms udoChild)
        {
            // Requires udoChild to implement IAdvancedUDOChildBean; otherwise the cast yields null
            // and reading Parent throws before any mapping happens.
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            BillOfMaterialPhantoms model = new BillOfMaterialPhantoms();

            model.U_ItemCode = udoChild.U_ItemCode;
			model.U_Sequence = udoChild.U_Sequence;
			model.U_Description = udoChild.U_Description;
			model.U_Remarks = udoChild.U_Remarks;
			// The result fields and U_LineNum flow only UDO-to-model in ToModel and the typed
			// write paths; FillNewExtended alone writes them back.
			model.U_Result = udoChild.U_Result;
			model.U_BatchResult = udoChild.U_BatchResult;
			model.U_Formula = udoChild.U_Formula;
			model.U_Factor = udoChild.U_Factor;
			model.U_Quantity = udoChild.U_Quantity;
			model.U_FactorDescription = udoChild.U_FactorDescription;
			model.U_InventoryUoM = udoChild.U_InventoryUoM;
            model.U_LineNum = udoChild.U_LineNum;
            
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Guarded partial update: a model field set to null (or without a value) leaves the
        /// matching UDO field unchanged. For example, sending only U_Remarks changes the remarks
        /// and nothing else.
        /// </summary>
        public override IBillOfMaterialPhantoms Update(IBillOfMaterialPhantoms udoChild, BillOfMaterialPhantoms model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;

    		if (model.U_ItemCode != null)
    		{
    			udoChild.U_ItemCode = model.U_ItemCode;
    		}
    		if (model.U_Sequence.HasValue)
    		{
    			udoChild.U_Sequence = model.U_Sequence.Value;
    		}
    		if (model.U_Description != null)
    		{
    			udoChild.U_Description = model.U_Description;
    		}
    		if (model.U_Remarks != null)
    		{
    			udoChild.U_Remarks = model.U_Remarks;
    		}
    		if (model.U_Formula != null)
    		{
    			udoChild.U_Formula = model.U_Formula;
    		}
    		if (model.U_Factor.HasValue)
    		{
    			// Numeric model values are explicitly converted to double, the type the UDO
    			// properties take.
    			udoChild.U_Factor = (double)model.U_Factor.Value;
    		}
    		if (model.U_Quantity.HasValue)
    		{
    			udoChild.U_Quantity = (double)model.U_Quantity.Value;
    		}
    		if (model.U_FactorDescription != null)
    		{
    			udoChild.U_FactorDescription = model.U_FactorDescription;
    		}
    		if (model.U_InventoryUoM != null)
    		{
    			udoChild.U_InventoryUoM = model.U_InventoryUoM;
    		} 
    		
            
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same guarded copy as Update, used on a newly created phantom row.
        /// </summary>
        public override IBillOfMaterialPhantoms FillNew(IBillOfMaterialPhantoms udoChild, BillOfMaterialPhantoms model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
    		if (model.U_ItemCode != null)
    		{
    			udoChild.U_ItemCode = model.U_ItemCode;
    		}
    		if (model.U_Sequence.HasValue)
    		{
    			udoChild.U_Sequence = model.U_Sequence.Value;
    		}
    		if (model.U_Description != null)
    		{
    			udoChild.U_Description = model.U_Description;
    		}
    		if (model.U_Remarks != null)
    		{
    			udoChild.U_Remarks = model.U_Remarks;
    		}
    		if (model.U_Formula != null)
    		{
    			udoChild.U_Formula = model.U_Formula;
    		}
    		if (model.U_Factor.HasValue)
    		{
    			udoChild.U_Factor = (double)model.U_Factor.Value;
    		}
    		if (model.U_Quantity.HasValue)
    		{
    			udoChild.U_Quantity = (double)model.U_Quantity.Value;
    		}
    		if (model.U_FactorDescription != null)
    		{
    			udoChild.U_FactorDescription = model.U_FactorDescription;
    		}
    		if (model.U_InventoryUoM != null)
    		{
    			udoChild.U_InventoryUoM = model.U_InventoryUoM;
    		} 
    		
            
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        
        // UDO Extended
        protected override IBillOfMaterialPhantoms FillNewExtended(IBillOfMaterialPhantoms udoChild, BillOfMaterialPhantoms model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;

						// These three writes bypass the null checks, so null model values are
						// passed to the indexer as they are, before the guarded copy below runs.
						udoChild["U_Result"] = model.U_Result;
						udoChild["U_BatchResult"] = model.U_BatchResult;
						udoChild["U_LineNum"] = model.U_LineNum;
						if (model.U_ItemCode != null)
			{
				udoChild.U_ItemCode = model.U_ItemCode;
			}
			if (model.U_Sequence.HasValue)
			{
				udoChild.U_Sequence = model.U_Sequence.Value;
			}
			if (model.U_Description != null)
			{
				udoChild.U_Description = model.U_Description;
			}
			if (model.U_Remarks != null)
			{
				udoChild.U_Remarks = model.U_Remarks;
			}
			if (model.U_Formula != null)
			{
				udoChild.U_Formula = model.U_Formula;
			}
			if (model.U_Factor.HasValue)
			{
				udoChild.U_Factor = (double)model.U_Factor.Value;
			}
			if (model.U_Quantity.HasValue)
			{
				udoChild.U_Quantity = (double)model.U_Quantity.Value;
			}
			if (model.U_FactorDescription != null)
			{
				udoChild.U_FactorDescription = model.U_FactorDescription;
			}
			if (model.U_InventoryUoM != null)
			{
				udoChild.U_InventoryUoM = model.U_InventoryUoM;
			} 
			
            // User-defined fields are applied after all typed fields, with the same flag as the
            // other write paths.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
