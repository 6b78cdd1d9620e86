/*
 * Business model for report parameter mapping rows, keyed to a document code rather than a
 * template: DataLoaded traces whether U_ParameterName is present for U_DocCode before calling
 * BaseModel, the other hooks pass through, and ValidateData checks required fields.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class ReportParameterMapperBM : BaseModel<ReportParameterMapperTR>
    {

        

        public ReportParameterMapperBM(IDbService dbService) : base(dbService) { }

        public ReportParameterMapperBM(IDbService dbService, ReportParameterMapperTR entity) : base(dbService, entity) { }

        public override void DataLoaded()
        {
            // A missing parameter name is only logged; loading continues into base.DataLoaded
            // either way.
            if (string.IsNullOrEmpty(TDT.U_ParameterName))
            {
                PrintingServiceLog.Instance.Logger.Trace(string.Format("Parameter was not found for the template {0}", TDT.U_DocCode));
            }
            else
            {
                PrintingServiceLog.Instance.Logger.Trace(string.Format("Parameter {0} was found for the template {1}", TDT.U_ParameterName, TDT.U_DocCode));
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
                // Add and Update need U_Type, U_Value and U_ParameterName; e.g. U_Value = null
                // returns false even when the other two are set.
                if (string.IsNullOrEmpty(TDT.U_Type) || string.IsNullOrEmpty(TDT.U_Value) || string.IsNullOrEmpty(TDT.U_ParameterName))
                    return false;


            }
            // For Delete, DocEntry -1 fails and 0 passes; any other type returns true.
            if (type == TransactionType.Delete)
                if (TDT.DocEntry < 0)
                    return false;
            return true;
        }
    }
}
