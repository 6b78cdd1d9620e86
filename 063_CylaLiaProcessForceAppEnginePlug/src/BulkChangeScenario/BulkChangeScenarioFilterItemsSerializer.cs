/*
 * Maps a bulk-change filter line, an item code plus a ManufacturingComponentType, between the
 * API's UDO child and the plugin model. ToModel builds a new model and runs UDFsToModel. Update,
 * FillNew and FillNewExtended write the non-null model fields into the given child in place, call
 * UDFsToUdo last and return that same child.
 */
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public class BulkChangeScenarioFilterItemsSerializer : ProcessForceUdoChildBeanSerializer< BulkChangeScenarioFilterItems, IBulkChangeScenarioFilterItems >
    {
        public override BulkChangeScenarioFilterItems ToModel(IBulkChangeScenarioFilterItems udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new BulkChangeScenarioFilterItems();
			model.U_ItemCode = udoChild.U_ItemCode;
			// The nullable cast converts the API's ManufacturingComponentType to the model enum by
			// underlying number, so both enums must number their members alike.
			model.U_ComponentType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ManufacturingComponentType?)(udoChild.U_ComponentType);
			model.U_LineNum = (udoChild as IUDOChildBean).U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }
        public override IBulkChangeScenarioFilterItems Update(IBulkChangeScenarioFilterItems udoChild, BulkChangeScenarioFilterItems model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			// A null field means leave the child unchanged: a model with only U_ComponentType set
			// rewrites just that field and keeps the stored item code.
			if(model.U_ItemCode != null)
			{
				udoChild.U_ItemCode = model.U_ItemCode;
			}
			if(model.U_ComponentType != null)
			{
				// The null check above lets .Value unwrap safely before the enum is converted back
				// by number.
				udoChild.U_ComponentType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_ComponentType.Value);
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        public override IBulkChangeScenarioFilterItems FillNew(IBulkChangeScenarioFilterItems udoChild, BulkChangeScenarioFilterItems model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			if(model.U_ItemCode != null)
			{
				udoChild.U_ItemCode = model.U_ItemCode;
			}
			if(model.U_ComponentType != null)
			{
				udoChild.U_ComponentType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_ComponentType.Value);
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Differs from FillNew only by first writing U_LineNum through the string indexer. That
        /// write has no condition, so a null model line number is passed on rather than skipped.
        /// </summary>
        protected override IBulkChangeScenarioFilterItems FillNewExtended(IBulkChangeScenarioFilterItems udoChild, BulkChangeScenarioFilterItems model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			(udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;
			if(model.U_ItemCode != null)
			{
				udoChild.U_ItemCode = model.U_ItemCode;
			}
			if(model.U_ComponentType != null)
			{
				udoChild.U_ComponentType = (global::CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType)(model.U_ComponentType.Value);
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
