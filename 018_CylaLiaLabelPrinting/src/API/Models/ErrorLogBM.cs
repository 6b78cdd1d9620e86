/*
 * Binds an ErrorLogTR record to the shared BaseModel through an IDbService. Validation passes
 * unconditionally, and the data hooks only call their base versions.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.API.Models
{
    public class ErrorLogBM : BaseModel<ErrorLogTR>
    {
        public ErrorLogBM(IDbService dbService) : base(dbService)
        {
        }

        public ErrorLogBM(IDbService dbService, ErrorLogTR entity) : base(dbService, entity)
        {
        }

        /// <summary>
        /// Returns true whatever the transaction type or field values, so no error log entry is
        /// refused here.
        /// </summary>
        public override bool ValidateData(TransactionType type)
        {
            return true;
        }

        /// <summary>
        /// Each hook override defers to BaseModel and adds no behaviour of its own.
        /// </summary>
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
