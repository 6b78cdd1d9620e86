/*
 * Maps a bulk-change filter line, a property code plus a YesNoType selection flag, between the
 * API's UDO child and the plugin model. ToModel builds a new model and runs UDFsToModel. Update,
 * FillNew and FillNewExtended copy each non-null model field into the given child in place,
 * convert the flag by enum number, call UDFsToUdo last and return that child.
 */
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public class BulkChangeScenarioFilterPropertiesSerializer : ProcessForceUdoChildBeanSerializer< BulkChangeScenarioFilterProperties, IBulkChangeScenarioFilterProperties >
    {
        public override BulkChangeScenarioFilterProperties ToModel(IBulkChangeScenarioFilterProperties udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new BulkChangeScenarioFilterProperties();
			model.U_PropertyCode = udoChild.U_PropertyCode;
			// The cast keeps the underlying number, so the child's YesNoType member numbered n
			// maps to the model member numbered n.
			model.U_Selected = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Selected);
			model.U_LineNum = (udoChild as IUDOChildBean).U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }
        public override IBulkChangeScenarioFilterProperties Update(IBulkChangeScenarioFilterProperties udoChild, BulkChangeScenarioFilterProperties model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			// Fields are skipped when null: a model with U_Selected set and U_PropertyCode null
			// changes only U_Selected and keeps the stored property code.
			if(model.U_PropertyCode != null)
			{
				udoChild.U_PropertyCode = model.U_PropertyCode;
			}
			if(model.U_Selected != null)
			{
				udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        public override IBulkChangeScenarioFilterProperties FillNew(IBulkChangeScenarioFilterProperties udoChild, BulkChangeScenarioFilterProperties model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			if(model.U_PropertyCode != null)
			{
				udoChild.U_PropertyCode = model.U_PropertyCode;
			}
			if(model.U_Selected != null)
			{
				udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Adds one step ahead of the FillNew logic: U_LineNum is written through the string
        /// indexer with no null check, so a null line number is not skipped.
        /// </summary>
        protected override IBulkChangeScenarioFilterProperties FillNewExtended(IBulkChangeScenarioFilterProperties udoChild, BulkChangeScenarioFilterProperties model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			(udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;
			if(model.U_PropertyCode != null)
			{
				udoChild.U_PropertyCode = model.U_PropertyCode;
			}
			if(model.U_Selected != null)
			{
				udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
