/*
 * Maps a bulk-change filter line holding one routing code between the API's UDO child and the
 * plugin model. ToModel copies U_RtgCode and the line number into a new model, followed by
 * UDFsToModel. Each write method sets U_RtgCode on the given child only when the model supplies
 * one, then calls UDFsToUdo and returns that same child.
 */
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public class BulkChangeScenarioFilterProdProcRoutingsSerializer : ProcessForceUdoChildBeanSerializer< BulkChangeScenarioFilterProdProcRoutings, IBulkChangeScenarioFilterProdProcRoutings >
    {
        public override BulkChangeScenarioFilterProdProcRoutings ToModel(IBulkChangeScenarioFilterProdProcRoutings udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new BulkChangeScenarioFilterProdProcRoutings();
			model.U_RtgCode = udoChild.U_RtgCode;
			// The line number is read via IUDOChildBean; Update and FillNew never write it back.
			model.U_LineNum = (udoChild as IUDOChildBean).U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }
        public override IBulkChangeScenarioFilterProdProcRoutings Update(IBulkChangeScenarioFilterProdProcRoutings udoChild, BulkChangeScenarioFilterProdProcRoutings model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			// The null check makes a missing routing code mean keep the stored one, so this cannot
			// clear it.
			if(model.U_RtgCode != null)
			{
				udoChild.U_RtgCode = model.U_RtgCode;
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        public override IBulkChangeScenarioFilterProdProcRoutings FillNew(IBulkChangeScenarioFilterProdProcRoutings udoChild, BulkChangeScenarioFilterProdProcRoutings model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			if(model.U_RtgCode != null)
			{
				udoChild.U_RtgCode = model.U_RtgCode;
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Before the FillNew steps, this writes U_LineNum unconditionally through the string
        /// indexer, so even a null value is passed on.
        /// </summary>
        protected override IBulkChangeScenarioFilterProdProcRoutings FillNewExtended(IBulkChangeScenarioFilterProdProcRoutings udoChild, BulkChangeScenarioFilterProdProcRoutings model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			(udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;
			if(model.U_RtgCode != null)
			{
				udoChild.U_RtgCode = model.U_RtgCode;
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
