/*
 * Business model for request query rows; all four data hooks delegate unchanged to BaseModel, and
 * validation never rejects.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class RequestQueriesBM : BaseModel<RequestQueriesTR>
    {
        public RequestQueriesBM(IDbService dbService) : base(dbService) { }

        public RequestQueriesBM(IDbService dbService, RequestQueriesTR entity) : base(dbService, entity) { }

        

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

        /// <summary>
        /// Accepts every transaction type, including Delete with a negative DocEntry, because no
        /// field is inspected; most other models here do check DocEntry for Delete.
        /// </summary>
        public override bool ValidateData(TransactionType type)
        {
            return true;
        }
    }
}
