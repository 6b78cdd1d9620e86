/*
 * Maps a bulk-change filter line holding one resource code between the API's UDO child and the
 * plugin model. ToModel copies U_RscCode and the line number into a new model, then runs
 * UDFsToModel. Update, FillNew and FillNewExtended write U_RscCode only when it is non-null,
 * finish with UDFsToUdo and return the child they were given.
 */
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public class BulkChangeScenarioFilterProdProcResourcesSerializer : ProcessForceUdoChildBeanSerializer< BulkChangeScenarioFilterProdProcResources, IBulkChangeScenarioFilterProdProcResources >
    {
        public override BulkChangeScenarioFilterProdProcResources ToModel(IBulkChangeScenarioFilterProdProcResources udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new BulkChangeScenarioFilterProdProcResources();
			model.U_RscCode = udoChild.U_RscCode;
			// The line number comes from IUDOChildBean and is restored to the child only by
			// FillNewExtended.
			model.U_LineNum = (udoChild as IUDOChildBean).U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }
        public override IBulkChangeScenarioFilterProdProcResources Update(IBulkChangeScenarioFilterProdProcResources udoChild, BulkChangeScenarioFilterProdProcResources model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			// A model whose U_RscCode is null leaves the child's resource code untouched, while
			// UDFsToUdo still runs.
			if(model.U_RscCode != null)
			{
				udoChild.U_RscCode = model.U_RscCode;
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        public override IBulkChangeScenarioFilterProdProcResources FillNew(IBulkChangeScenarioFilterProdProcResources udoChild, BulkChangeScenarioFilterProdProcResources model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			if(model.U_RscCode != null)
			{
				udoChild.U_RscCode = model.U_RscCode;
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Sets U_LineNum through the string indexer first, with no null check, so a null line
        /// number is written as given; the rest matches FillNew.
        /// </summary>
        protected override IBulkChangeScenarioFilterProdProcResources FillNewExtended(IBulkChangeScenarioFilterProdProcResources udoChild, BulkChangeScenarioFilterProdProcResources model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			(udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;
			if(model.U_RscCode != null)
			{
				udoChild.U_RscCode = model.U_RscCode;
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
