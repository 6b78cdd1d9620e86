/*
 * Business model for event-trigger rows; the four data hooks just call their BaseModel versions,
 * and the only added logic is ValidateData, which checks required fields by transaction type.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class EventTriggersBM : BaseModel<EventTriggersTR>
    {
        public EventTriggersBM(IDbService dbService) : base(dbService) { }

        public EventTriggersBM(IDbService dbService, EventTriggersTR entity) : base(dbService, entity) { }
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
                // Add and Update need U_ObjectType, U_PDC, U_SAP and U_WMS all non-empty; one null
                // among them returns false.
                if (string.IsNullOrEmpty(TDT.U_ObjectType) || string.IsNullOrEmpty(TDT.U_PDC) || string.IsNullOrEmpty(TDT.U_SAP) || string.IsNullOrEmpty(TDT.U_WMS))
                    return false;


            }
            // For Delete, a DocEntry of 0 or more passes and a negative one fails; types other
            // than the three listed return true.
            if (type == TransactionType.Delete)
                if (TDT.DocEntry < 0)
                    return false;
            return true;
        }
    }
}
