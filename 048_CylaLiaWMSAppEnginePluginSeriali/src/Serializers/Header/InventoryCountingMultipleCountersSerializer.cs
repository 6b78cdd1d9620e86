/*
 * Maps multiple-counter rows, each carrying a user code, between the UDO child bean and the plugin
 * model. ToModel copies U_UserCode, U_Deleted and U_LineNum and then the user-defined fields into
 * a new model. Update, FillNew and FillNewExtended copy back only non-null model values, followed
 * by the user-defined fields, and only FillNewExtended assigns the line number.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.WMS.AppEngine.Plugin.Models.Models.Header;
using InventoryCountingMultipleCounters = CylaLia.WMS.AppEngine.Plugin.Models.Models.Header.InventoryCountingMultipleCounters;
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header;

namespace CylaLia.WMS.AppEngine.Plugin.Serializers.Serializers.Header
{
    public class InventoryCountingMultipleCountersSerializer : UdoChildBeanSerializer<InventoryCountingMultipleCounters, IInventoryCountingMultipleCounters>
    {


        /// <summary>
        /// Copies bean values straight through, nulls included, so the model reflects the row
        /// exactly.
        /// </summary>
        public override InventoryCountingMultipleCounters ToModel(IInventoryCountingMultipleCounters udoChild)
        {
            // The as-cast result is used without a null check, so a child that is not an
            // IAdvancedUDOChildBean fails with NullReferenceException on Parent.
            var parent = udoChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean;
            var header = parent.Parent as CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingHeader;


            var result = new InventoryCountingMultipleCounters();
            result.U_UserCode = udoChild.U_UserCode;
            result.U_Deleted = udoChild.U_Deleted;
            result.U_LineNum = udoChild.U_LineNum;

            base.UDFsToModel(udoChild, result);
            return result;
        }

        /// <summary>
        /// Null model values are skipped so that unsent fields keep the bean's current value.
        /// U_LineNum is left unchanged, which means a line keeps its number across updates.
        /// </summary>
        public override IInventoryCountingMultipleCounters Update(IInventoryCountingMultipleCounters udoChild, InventoryCountingMultipleCounters model)
        {
            var parent = udoChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean;
            var header = parent.Parent as CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingHeader;


            if (model.U_UserCode != null) udoChild.U_UserCode = model.U_UserCode;
            if (model.U_Deleted != null) udoChild.U_Deleted = model.U_Deleted;



            base.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Handles fields exactly as Update does, but is applied to a newly created child.
        /// </summary>
        public override IInventoryCountingMultipleCounters FillNew(IInventoryCountingMultipleCounters udoChild, InventoryCountingMultipleCounters model)
        {
            var parent = udoChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean;
            var header = parent.Parent as CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingHeader;

            if (model.U_UserCode != null) udoChild.U_UserCode = model.U_UserCode;
            if (model.U_Deleted != null) udoChild.U_Deleted = model.U_Deleted;

            base.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IInventoryCountingMultipleCounters FillNewExtended(IInventoryCountingMultipleCounters udoChild, InventoryCountingMultipleCounters model)
        {
            var parent = udoChild as CylaLia.Core2.Beans.IAdvancedUDOChildBean;
            var header = parent.Parent as CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingHeader;

            // Assigned unconditionally through the indexer, unlike the null-guarded fields below,
            // so the model's line number always replaces the bean's.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_UserCode != null) udoChild.U_UserCode = model.U_UserCode;
            if (model.U_Deleted != null) udoChild.U_Deleted = model.U_Deleted;

            base.UDFsToUdo(udoChild, model, true);
            return udoChild;
        }


    }

}
