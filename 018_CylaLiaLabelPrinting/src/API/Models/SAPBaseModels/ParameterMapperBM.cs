/*
 * Business model for template parameter mapping rows: on load it writes a trace line saying
 * whether a parameter name is present for the row's template code, then hands off to BaseModel.
 * The other hooks pass straight through, and ValidateData enforces required fields for add and
 * update.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class ParameterMapperBM : BaseModel<ParameterMapperTR>
    {
        public ParameterMapperBM(IDbService dbService) : base(dbService) { }

        public ParameterMapperBM(IDbService dbService, ParameterMapperTR entity) : base(dbService, entity) { }

        public override void DataLoaded()
        {
            // A null or empty U_ParameterName is only logged, not rejected; the trace is written
            // before base.DataLoaded runs.
            if (string.IsNullOrEmpty(TDT.U_ParameterName))
            {
                PrintingServiceLog.Instance.Logger.Trace(string.Format("Parameter was not found for the template {0}", TDT.U_TemplateCode));
            }
            else
            {
                PrintingServiceLog.Instance.Logger.Trace(string.Format("Parameter {0} was found for the template {1}", TDT.U_ParameterName, TDT.U_TemplateCode));
            }
            base.DataLoaded();
        }

        public override void DataRemoved()
        {

            base.DataRemoved();
        }

        public override void DataAdded()
        {
            
            base.DataAdded();
        }

        public override void DataUpdated()
        {
            
            base.DataUpdated();
        }

        public override bool ValidateData(TransactionType type)
        {
            if (type == TransactionType.Add || type == TransactionType.Update)
            {
                // Add and Update need U_Type, U_Value and U_ParameterName set, so a row that loads
                // with no parameter name fails this check if sent back as an update unchanged.
                if (string.IsNullOrEmpty(TDT.U_Type) || string.IsNullOrEmpty(TDT.U_Value)  || string.IsNullOrEmpty(TDT.U_ParameterName))
                    return false;


            }
            // Delete fails only for a negative DocEntry.
            if (type == TransactionType.Delete)
                if (TDT.DocEntry < 0)
                    return false;
            return true;
        }

    }
}
