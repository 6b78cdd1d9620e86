/*
 * Business model for auto-trigger rows: each load, add, update and remove hook goes unchanged to
 * BaseModel, and the only added logic is ValidateData, which checks the row for the transaction
 * type passed in.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class AutoTriggersBM : BaseModel<AutoTriggersTR>
    {
        public AutoTriggersBM(IDbService dbService) : base(dbService) { }

        public AutoTriggersBM(IDbService dbService, AutoTriggersTR entity) : base(dbService, entity) { }
        public override void DataLoaded()
        {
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
                // Add and Update fail if any of the six listed fields is null or empty; e.g. a row
                // with every field set except U_Requester = "" returns false.
                if (string.IsNullOrEmpty(TDT.U_SurveillanceQuery) || string.IsNullOrEmpty(TDT.U_TransactionType) || string.IsNullOrEmpty(TDT.U_PrinterCode) || string.IsNullOrEmpty(TDT.U_Requester) || string.IsNullOrEmpty(TDT.U_PostWorkoutQuery) || string.IsNullOrEmpty(TDT.U_RequestQueryCode))
                    return false;
                
                
            }
            // Delete rejects only a negative DocEntry: -1 returns false, while 0 passes; any other
            // transaction type also falls through to true.
            if (type == TransactionType.Delete)
                if (TDT.DocEntry < 0)
                    return false;
            return true;
        }
    }
}
