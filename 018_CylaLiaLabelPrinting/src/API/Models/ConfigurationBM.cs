/*
 * Binds a ConfigurationTR record to the shared BaseModel through an IDbService. Its validation
 * accepts everything, and each data hook only calls the base version.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.API.Models
{
    public class ConfigurationBM : BaseModel<ConfigurationTR>
    {
        public ConfigurationBM(IDbService dbService) : base(dbService)
        {
        }

        public ConfigurationBM(IDbService dbService, ConfigurationTR entity) : base(dbService, entity)
        {
        }

        /// <summary>
        /// Accepts every record for every transaction type, so this model never rejects a
        /// configuration on its own.
        /// </summary>
        public override bool ValidateData(TransactionType type)
        {
            return true;
        }

        /// <summary>
        /// Each hook override just calls base, so the behaviour is unchanged from BaseModel.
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
