/*
 * Converts inventory counting item definition rows between the UDO child bean and the plugin
 * model, in both directions. ToModel builds a fresh model from the bean's fixed fields, including
 * the line number, and then its user-defined fields. Update, FillNew and FillNewExtended write
 * model values back onto an existing bean, skip nulls so absent fields keep their current values,
 * and then hand the user-defined fields to the base class. Of the three write paths, only
 * FillNewExtended sets the line number.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.WMS.AppEngine.Plugin.Models.Models;
using CylaLia.WMS.AppEngine.Plugin.Models.Models.Header;
using CylaLia.WMS.API.BusinessObjects.InventoryCounting;
using CylaLia.WMS.API.Services;

using CylaLia.WMS.API.BusinessObjects;
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header;

namespace CylaLia.WMS.AppEngine.Plugin.Serializers.Serializers.Header
{
    public class InventoryCountingItemDefinitionSerializer : UdoChildBeanSerializer<Plugin.Models.Models.Header.InventoryCountingItemDefinition,IInventoryCountingItemDefinition>
    {
      

        /// <summary>
        /// Builds a new model by copying the bean's values as they are, nulls included, so the
        /// model mirrors the row's current state along with its U_LineNum.
        /// </summary>
        public override Plugin.Models.Models.Header.InventoryCountingItemDefinition ToModel(IInventoryCountingItemDefinition udoChild)
        {
            // The result of the as-cast is dereferenced without a check, so a child that does not
            // implement IAdvancedUDOChildBean throws NullReferenceException at the Parent access.
            var parent = udoChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean;
            var header = parent.Parent as CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingHeader;
                       

            var result = new Plugin.Models.Models.Header.InventoryCountingItemDefinition();
            result.U_ItemCodeFrom = udoChild.U_ItemCodeFrom;
            result.U_ItemCodeTo = udoChild.U_ItemCodeTo;
            result.U_ItmsGrpCod = udoChild.U_ItmsGrpCod;
            result.U_WhsCode = udoChild.U_WhsCode;
            result.U_BinCodeFrom = udoChild.U_BinCodeFrom;
            result.U_BinCodeTo = udoChild.U_BinCodeTo;
            result.U_ExcludeWithZeroQ = udoChild.U_ExcludeWithZeroQ;
            result.U_FreezeItem = udoChild.U_FreezeItem;
            result.U_Deleted = udoChild.U_Deleted;
            result.U_LineNum = udoChild.U_LineNum;

            // User-defined fields are added through the base class after the fixed ones, into the
            // same result object.
            base.UDFsToModel(udoChild, result);
            return result;
        }
        
        /// <summary>
        /// Applies a partial change, where a null model property means "not sent" and leaves the
        /// bean's value untouched. As a result, this path cannot clear a field to null.
        /// </summary>
        public override IInventoryCountingItemDefinition Update(IInventoryCountingItemDefinition udoChild, Plugin.Models.Models.Header.InventoryCountingItemDefinition model)
        {
            var parent = udoChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean;
            var header = parent.Parent as CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingHeader;

            
            if (model.U_ItemCodeFrom != null) udoChild.U_ItemCodeFrom = model.U_ItemCodeFrom;
            if (model.U_ItemCodeTo != null) udoChild.U_ItemCodeTo = model.U_ItemCodeTo;
            // U_ItmsGrpCod is nullable on the model, so HasValue takes the place of the null check
            // and Value unwraps it for the bean.
            if (model.U_ItmsGrpCod.HasValue) udoChild.U_ItmsGrpCod = model.U_ItmsGrpCod.Value;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_BinCodeFrom != null) udoChild.U_BinCodeFrom = model.U_BinCodeFrom;
            if (model.U_BinCodeTo != null) udoChild.U_BinCodeTo = model.U_BinCodeTo;
            if (model.U_ExcludeWithZeroQ != null) udoChild.U_ExcludeWithZeroQ = model.U_ExcludeWithZeroQ;
            if (model.U_FreezeItem != null) udoChild.U_FreezeItem = model.U_FreezeItem;
            
            // U_LineNum is never written here, so an update cannot renumber an existing line.
            if (model.U_Deleted != null) udoChild.U_Deleted = model.U_Deleted;
            
            

            // User-defined fields from the model are pushed to the bean last, after the fixed
            // fields.
            base.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Uses the same null-skipping copy as Update, applied to a newly created child. U_LineNum
        /// is not set on this path.
        /// </summary>
        public override IInventoryCountingItemDefinition FillNew(IInventoryCountingItemDefinition udoChild, Plugin.Models.Models.Header.InventoryCountingItemDefinition model)
        {
            var parent = udoChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean;
            var header = parent.Parent as CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingHeader;

            if (model.U_ItemCodeFrom != null) udoChild.U_ItemCodeFrom = model.U_ItemCodeFrom;
            if (model.U_ItemCodeTo != null) udoChild.U_ItemCodeTo = model.U_ItemCodeTo;
            if (model.U_ItmsGrpCod.HasValue) udoChild.U_ItmsGrpCod = model.U_ItmsGrpCod.Value;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_BinCodeFrom != null) udoChild.U_BinCodeFrom = model.U_BinCodeFrom;
            if (model.U_BinCodeTo != null) udoChild.U_BinCodeTo = model.U_BinCodeTo;
            if (model.U_ExcludeWithZeroQ != null) udoChild.U_ExcludeWithZeroQ = model.U_ExcludeWithZeroQ;
            if (model.U_FreezeItem != null) udoChild.U_FreezeItem = model.U_FreezeItem;

            if (model.U_Deleted != null) udoChild.U_Deleted = model.U_Deleted;

            base.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Variant of FillNew that also carries the model's line number onto the new child.
        /// </summary>
        protected override IInventoryCountingItemDefinition FillNewExtended(IInventoryCountingItemDefinition udoChild, Plugin.Models.Models.Header.InventoryCountingItemDefinition model)
        {
            var parent = udoChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean;
            var header = parent.Parent as CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingHeader;

            // This is written through the string indexer without a null or value check, so
            // whatever the model holds becomes the line number. The fields after it follow
            // FillNew's null-skipping rule.
            udoChild["U_LineNum"] = model.U_LineNum;
            
            if (model.U_ItemCodeFrom != null) udoChild.U_ItemCodeFrom = model.U_ItemCodeFrom;
            if (model.U_ItemCodeTo != null) udoChild.U_ItemCodeTo = model.U_ItemCodeTo;
            if (model.U_ItmsGrpCod.HasValue) udoChild.U_ItmsGrpCod = model.U_ItmsGrpCod.Value;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_BinCodeFrom != null) udoChild.U_BinCodeFrom = model.U_BinCodeFrom;
            if (model.U_BinCodeTo != null) udoChild.U_BinCodeTo = model.U_BinCodeTo;
            if (model.U_ExcludeWithZeroQ != null) udoChild.U_ExcludeWithZeroQ = model.U_ExcludeWithZeroQ;
            if (model.U_FreezeItem != null) udoChild.U_FreezeItem = model.U_FreezeItem;

            if (model.U_Deleted != null) udoChild.U_Deleted = model.U_Deleted;

            base.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

      
    }

}
