/*
 * Business model over TemplatesViewTR rows that passes the database service and entity to
 * BaseModel, accepts any data as valid and does nothing after load, add, update or remove.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;

namespace CylaLia.LabelPrinting.Core.BModel.Models
{
    public class TemplatesViewBM : BaseModel<TemplatesViewTR>
    {
        public TemplatesViewBM(IDbService dbService) : base(dbService)
        { }

        public TemplatesViewBM(IDbService dbService, TemplatesViewTR entity) : base(dbService, entity)
        { }

        public override bool ValidateData(TransactionType type)
        {
            return true;
        }

        public override void DataLoaded()
        { }

        public override void DataAdded()
        { }

        public override void DataUpdated()
        { }

        public override void DataRemoved()
        { }
    }
}
