/*
 * Maps one input/output property row of a manufacturing order's routing operation between its
 * document child bean and a plugin model, in both directions. ToModel reads the bean's fields into
 * a new model, converts the condition type enum, takes the line number from the base child
 * interface, and then lets the base class add user-defined fields. Update, FillNew and
 * FillNewExtended go the other way. Each first copies the routing operation, operation and
 * input/output codes from the parent manufacturing order's current RoutingOperationInputOutput,
 * then writes only the model fields that are not null. FillNewExtended also sets key columns
 * through the bean's string indexer before those shared steps.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    /// <summary>
    /// Every bean passed in is cast to IAdvancedUDOChildBean, and in the write methods its Parent
    /// to IManufacturingOrder. The parent's RoutingOperationInputOutput row decides which
    /// operation's codes the property row receives.
    /// </summary>
    public class ManufacturingOrderRoutingOperationInputOutputPropertiesSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationInputOutputProperties, IManufacturingOrderRoutingOperationInputOutputProperties>
    {
        public override ManufacturingOrderRoutingOperationInputOutputProperties ToModel(IManufacturingOrderRoutingOperationInputOutputProperties udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new ManufacturingOrderRoutingOperationInputOutputProperties();
            
                    
    
            model.U_PrpCode = udoChild.U_PrpCode;
    
    
    
                
    
    
            model.U_MorCode = udoChild.U_MorCode;
    
            
    
    
            model.U_RevCode = udoChild.U_RevCode;
    
            
    
                    
            
                            // The conversion goes through the underlying numeric value, so the API
                            // and model ConditionType members must keep matching numbers for a
                            // condition to survive the round trip.
                            model.U_PrpConType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ConditionType?)(udoChild.U_PrpConType);
                        
            
    
                    
            
                            model.U_PrpConValue = udoChild.U_PrpConValue;
                        
            
    
                    
            
                            model.U_PrpConValueTo = udoChild.U_PrpConValueTo;
                        
            
    
    
            model.U_UnitOfMeasure = udoChild.U_UnitOfMeasure;
    
                    
            
            
    
    
            model.U_WordCode = udoChild.U_WordCode;
    
                    
            
            
    
    
            model.U_Remarks = udoChild.U_Remarks;
    
                    
            
            
    
    
            // The line number is read through IUDOChildBean. The routing operation, operation and
            // input/output codes are not read back, because every write path takes them from the
            // parent instead.
            model.U_LineNum = (udoChild as IUDOChildBean).U_LineNum;

            

            // The base class copies user-defined fields onto this same model instance before it is
            // returned.
            UDFsToModel(udoChild, model);
            return model;
        }

        public override IManufacturingOrderRoutingOperationInputOutputProperties Update(IManufacturingOrderRoutingOperationInputOutputProperties udoChild, ManufacturingOrderRoutingOperationInputOutputProperties model)
        {
            // The three codes are overwritten from the parent on every update, whatever the model
            // holds, so the row follows the parent's current routing operation entry.
            var manufacturingOrder = ((udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder);
            udoChild.U_RtgOprCode = manufacturingOrder.RoutingOperationInputOutput.U_RtgOprCode;
            udoChild.U_OprCode = manufacturingOrder.RoutingOperationInputOutput.U_OprCode;
            udoChild.U_IOOprCode = manufacturingOrder.RoutingOperationInputOutput.U_IOOprCode;

            

            
            // A null model value means the bean keeps what it has. For example, a model with
            // U_Remarks null and U_PrpConValue 5 changes only the condition value to 5 and leaves
            // the stored remarks. U_MorCode and U_RevCode are never written on this path.
            if (model.U_PrpCode != null)
                
    
            udoChild.U_PrpCode = model.U_PrpCode;
    

                    
            
            // This is the reverse of the cast in ToModel, again by numeric value, and it happens
            // only when the model carries a condition type.
            if (model.U_PrpConType != null)
            udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
    

                    
            
            if (model.U_PrpConValue != null)
            udoChild.U_PrpConValue = model.U_PrpConValue.Value;
    

                    
            
            if (model.U_PrpConValueTo != null)
            udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
    

                    
            
            if (model.U_UnitOfMeasure != null)
                
    
            udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
    

                    
            
            if (model.U_WordCode != null)
                
    
            udoChild.U_WordCode = model.U_WordCode;
    

                    
            
            if (model.U_Remarks != null)
                
    
            udoChild.U_Remarks = model.U_Remarks;
    

                    
            
            

            // patch is passed as true in all three write paths, and the user fields are
            // written last.
            UDFsToUdo(udoChild, model, patch: true);

            return udoChild;
        }

        /// <summary>
        /// Performs the same writes as Update, in the same order, on a new bean. Keeping this
        /// method, Update and FillNewExtended in step keeps new and updated rows alike.
        /// </summary>
        public override IManufacturingOrderRoutingOperationInputOutputProperties FillNew(IManufacturingOrderRoutingOperationInputOutputProperties udoChild, ManufacturingOrderRoutingOperationInputOutputProperties model)
        {
            var manufacturingOrder = ((udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder);
            udoChild.U_RtgOprCode = manufacturingOrder.RoutingOperationInputOutput.U_RtgOprCode;
            udoChild.U_OprCode = manufacturingOrder.RoutingOperationInputOutput.U_OprCode;
            udoChild.U_IOOprCode = manufacturingOrder.RoutingOperationInputOutput.U_IOOprCode;

            

            
            if (model.U_PrpCode != null)
                
    
            udoChild.U_PrpCode = model.U_PrpCode;
    

                    
            
            if (model.U_PrpConType != null)
            udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
    

                    
            
            if (model.U_PrpConValue != null)
            udoChild.U_PrpConValue = model.U_PrpConValue.Value;
    

                    
            
            if (model.U_PrpConValueTo != null)
            udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
    

                    
            
            if (model.U_UnitOfMeasure != null)
                
    
            udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
    

                    
            
            if (model.U_WordCode != null)
                
    
            udoChild.U_WordCode = model.U_WordCode;
    

                    
            
            if (model.U_Remarks != null)
                
    
            udoChild.U_Remarks = model.U_Remarks;
    

                    
            
            
            UDFsToUdo(udoChild, model, patch: true);

            return udoChild;
        }
        /// <summary>
        /// Unlike FillNew, this first sets U_RtgCode from the parent, and U_MorCode, U_RevCode and
        /// U_LineNum from the model, through the string indexer. These four are written even when
        /// the model value is null.
        /// </summary>
        protected override IManufacturingOrderRoutingOperationInputOutputProperties FillNewExtended(IManufacturingOrderRoutingOperationInputOutputProperties udoChild, ManufacturingOrderRoutingOperationInputOutputProperties model)
        {
            var manufacturingOrder = ((udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder);
            udoChild["U_RtgCode"] = manufacturingOrder.RoutingOperationInputOutput.U_RtgCode;
            
    
            udoChild["U_MorCode"] = model.U_MorCode;
    

            
    
            udoChild["U_RevCode"] = model.U_RevCode;
    

            
    
            udoChild["U_LineNum"] = model.U_LineNum;
    

            

            // After the key columns, the same parent codes and null-skipping field writes as
            // FillNew follow.
            udoChild.U_RtgOprCode = manufacturingOrder.RoutingOperationInputOutput.U_RtgOprCode;
            udoChild.U_OprCode = manufacturingOrder.RoutingOperationInputOutput.U_OprCode;
            udoChild.U_IOOprCode = manufacturingOrder.RoutingOperationInputOutput.U_IOOprCode;

            

            
            if (model.U_PrpCode != null)
                
    
            udoChild.U_PrpCode = model.U_PrpCode;
    

                    
            
            if (model.U_PrpConType != null)
            udoChild.U_PrpConType = (global::CylaLia.ProcessForce.API.Enumerators.ConditionType)(model.U_PrpConType.Value);
    

                    
            
            if (model.U_PrpConValue != null)
            udoChild.U_PrpConValue = model.U_PrpConValue.Value;
    

                    
            
            if (model.U_PrpConValueTo != null)
            udoChild.U_PrpConValueTo = model.U_PrpConValueTo.Value;
    

                    
            
            if (model.U_UnitOfMeasure != null)
                
    
            udoChild.U_UnitOfMeasure = model.U_UnitOfMeasure;
    

                    
            
            if (model.U_WordCode != null)
                
    
            udoChild.U_WordCode = model.U_WordCode;
    

                    
            
            if (model.U_Remarks != null)
                
    
            udoChild.U_Remarks = model.U_Remarks;
    

            
                    
            UDFsToUdo(udoChild, model, patch: true);
            return udoChild;
        }
    }
}
