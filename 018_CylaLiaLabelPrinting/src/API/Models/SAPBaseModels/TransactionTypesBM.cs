/*
 * Wraps a TransactionTypesTR record on BaseModel, built from a database service and, optionally,
 * an existing entity. Each data-lifecycle hook only calls its base version, so the model's own
 * logic is the name check in ValidateData.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class TransactionTypesBM : BaseModel<TransactionTypesTR>
    {
        public TransactionTypesBM(IDbService dbService) : base(dbService)
        {
        }

        public TransactionTypesBM(IDbService dbService, TransactionTypesTR entity) : base(dbService, entity)
        {
        }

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
            // Adds and updates fail when U_Name is null or empty. Deletes and any other
            // transaction type are accepted without checks.
            if (type == TransactionType.Add || type == TransactionType.Update)
            {
                if (string.IsNullOrEmpty(TDT.U_Name))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
