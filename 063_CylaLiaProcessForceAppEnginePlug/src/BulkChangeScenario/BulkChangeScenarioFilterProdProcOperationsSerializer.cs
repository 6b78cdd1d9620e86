/*
 * Maps a bulk-change filter line holding one operation code between the API's UDO child and the
 * plugin model. ToModel copies U_OprCode and the line number into a new model and runs
 * UDFsToModel. The three write methods set U_OprCode on the given child only when the model's
 * value is non-null, call UDFsToUdo last and return that same child.
 */
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public class BulkChangeScenarioFilterProdProcOperationsSerializer : ProcessForceUdoChildBeanSerializer< BulkChangeScenarioFilterProdProcOperations, IBulkChangeScenarioFilterProdProcOperations >
    {
        public override BulkChangeScenarioFilterProdProcOperations ToModel(IBulkChangeScenarioFilterProdProcOperations udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new BulkChangeScenarioFilterProdProcOperations();
			model.U_OprCode = udoChild.U_OprCode;
			// The line number is read through IUDOChildBean; of the write methods, only
			// FillNewExtended writes it back.
			model.U_LineNum = (udoChild as IUDOChildBean).U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }
        public override IBulkChangeScenarioFilterProdProcOperations Update(IBulkChangeScenarioFilterProdProcOperations udoChild, BulkChangeScenarioFilterProdProcOperations model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			// A null U_OprCode leaves the child's stored code as it is, so Update cannot blank it.
			if(model.U_OprCode != null)
			{
				udoChild.U_OprCode = model.U_OprCode;
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        public override IBulkChangeScenarioFilterProdProcOperations FillNew(IBulkChangeScenarioFilterProdProcOperations udoChild, BulkChangeScenarioFilterProdProcOperations model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			if(model.U_OprCode != null)
			{
				udoChild.U_OprCode = model.U_OprCode;
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Writes U_LineNum through the string indexer before anything else and without a null
        /// check; otherwise this method is identical to FillNew.
        /// </summary>
        protected override IBulkChangeScenarioFilterProdProcOperations FillNewExtended(IBulkChangeScenarioFilterProdProcOperations udoChild, BulkChangeScenarioFilterProdProcOperations model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			(udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;
			if(model.U_OprCode != null)
			{
				udoChild.U_OprCode = model.U_OprCode;
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
