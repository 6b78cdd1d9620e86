/*
 * Converts a storage unit line between its business object and its serializable model, in both
 * directions. ToModel builds a new model from the line's fixed fields, reads the line number
 * through the child-bean interface, and then lets the base class add the user-defined fields.
 * Update and FillNew copy the editable fields from the model onto an existing line and then pass
 * the user-defined fields to the base class. The two differ only in how they treat a model value
 * that is null. Code and LineId go out to the model but are never written back.
 */
using CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.StorageUnit
{
    public class StorageUnitLineSerializer : CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.UdoChildBeanSerializer<CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnitLine, CylaLia.WMS.API.BusinessObjects.StorageUnit.IStorageUnitLine>
    {
        
        public override CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnitLine ToModel(IStorageUnitLine udoChild)
        {
            IStorageUnit parent = (udoChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean).Parent as IStorageUnit;

            CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnitLine storageUnitline = new CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnitLine();
            storageUnitline.Code = udoChild.Code;
                
                
            storageUnitline.LineId = udoChild.LineId;
                
                
                
            storageUnitline.U_ItemCode = udoChild.U_ItemCode;
                
            storageUnitline.U_Quantity = udoChild.U_Quantity;
                
            storageUnitline.U_ManageType = udoChild.U_ManageType;
                
            storageUnitline.U_SnOrBtnAbs = udoChild.U_SnOrBtnAbs;
                
            storageUnitline.U_Remarks = udoChild.U_Remarks;
                
                
            storageUnitline.U_ItemType = udoChild.U_ItemType;
                
            storageUnitline.U_DistNumber = udoChild.U_DistNumber;
                
                
            
            // U_LineNum is read through the IUDOChildBean interface, not through IStorageUnitLine,
            // so the line object must implement that interface or this explicit cast throws
            // InvalidCastException.
            storageUnitline.U_LineNum = ((CylaLia.Core2.Beans.IUDOChildBean)udoChild).U_LineNum;
            
            // The base class fills the model's user-defined fields after all the fixed fields are
            // set. Which fields it copies is decided there, not here.
            base.UDFsToModel(udoChild, storageUnitline);
            
            

            return storageUnitline;
        }
        public override IStorageUnitLine Update(IStorageUnitLine udoChild, CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnitLine model)
        {
            IStorageUnit parent = (udoChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean).Parent as IStorageUnit;
            
            		udoChild.U_ItemCode = model.U_ItemCode;
                		// In Update, a null quantity resets the line to 0 instead of keeping the
                		// old value. For example, a line holding 5 with a null model quantity ends
                		// at 0, while FillNew would leave it at 5.
                		if (model.U_Quantity.HasValue)
                        {
                			udoChild.U_Quantity = model.U_Quantity.Value;
                        }
                        else
                        {
                            udoChild.U_Quantity = 0;
                        }
                        
                		udoChild.U_ManageType = model.U_ManageType;
                		// SnOrBtnAbs follows the same reset rule: a null value in the model stores
                		// 0.
                		if (model.U_SnOrBtnAbs.HasValue)
                        {
                			udoChild.U_SnOrBtnAbs = model.U_SnOrBtnAbs.Value;
                        }
                        else
                        {
                            udoChild.U_SnOrBtnAbs = 0;
                        }
                       
                		// String fields are copied without a null check, so a null in the model
                		// overwrites whatever the line held.
                		udoChild.U_Remarks = model.U_Remarks;
                		udoChild.U_ItemType = model.U_ItemType;
                		udoChild.U_DistNumber = model.U_DistNumber;
                
            // The user-defined fields are written last, after the fixed fields, using the same
            // flag value that FillNew passes.
            base.UDFsToUdo(udoChild, model,true);

            
            
            return udoChild;
        }
        
        public override IStorageUnitLine FillNew(IStorageUnitLine udoChild, CylaLia.AppEngine.SerializationPlugin.Models.Models.StorageUnit.StorageUnitLine model)
        {
            IStorageUnit parent = (udoChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean).Parent as IStorageUnit;
            
            		udoChild.U_ItemCode = model.U_ItemCode;
                		// Unlike Update, a null quantity here is skipped, so the new line keeps
                		// whatever value it already held rather than being forced to 0.
                		if (model.U_Quantity.HasValue)
                			udoChild.U_Quantity = model.U_Quantity.Value;
                		udoChild.U_ManageType = model.U_ManageType;
                		if (model.U_SnOrBtnAbs.HasValue)
                			udoChild.U_SnOrBtnAbs = model.U_SnOrBtnAbs.Value;
                		udoChild.U_Remarks = model.U_Remarks;
                		udoChild.U_ItemType = model.U_ItemType;
                		udoChild.U_DistNumber = model.U_DistNumber;
                
            base.UDFsToUdo(udoChild, model,true);

            return udoChild;
        }
    }
}
