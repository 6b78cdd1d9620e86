/*
 * Business-model wrapper for a RequestDetailsTR entity, built on BaseModel from a database service
 * and, optionally, an existing entity. Its only rule of its own is in ValidateData. Each
 * data-lifecycle hook just defers to the base class.
 */
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.API.Models.BaseModels
{
    public class RequestDetailsBM : BaseModel<RequestDetailsTR>
    {
        public RequestDetailsBM(Services.DbServices.IDbService dbService) : base(dbService)
        {
        }

        public RequestDetailsBM(Services.DbServices.IDbService dbService, RequestDetailsTR entity) : base(dbService, entity)
        {
        }
        public override bool ValidateData(TransactionType type)
        {
            // Any transaction type is rejected when PKey is null or empty, because the type
            // argument is never consulted.
            if (string.IsNullOrEmpty(TDT.PKey))
                return false;
            return true;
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
    }
}
