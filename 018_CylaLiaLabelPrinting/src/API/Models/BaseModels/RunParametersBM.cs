/*
 * Business-model wrapper for a RunParametersTR entity on top of BaseModel, built from a database
 * service and, optionally, an existing entity. Validation accepts every transaction, and each
 * lifecycle hook only calls the base implementation.
 */
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.API.Models.BaseModels
{
    public class RunParametersBM : BaseModel<RunParametersTR>
    {
        public RunParametersBM(Services.DbServices.IDbService dbService) : base(dbService)
        {
        }

        public RunParametersBM(Services.DbServices.IDbService dbService, RunParametersTR entity) : base(dbService, entity)
        {
        }

        public void AddTemplate()
        {

        }

        /// <summary>
        /// Returns true for every transaction type, so no field of the entity is checked before an
        /// add, update or delete.
        /// </summary>
        public override bool ValidateData(TransactionType type)
        {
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
