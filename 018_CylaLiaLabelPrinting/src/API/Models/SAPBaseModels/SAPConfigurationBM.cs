/*
 * Business model for configuration rows read through IDbService; it adds nothing to BaseModel
 * beyond forwarding each data hook and a validation that never rejects.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;

namespace CylaLia.LabelPrinting.API.Models.SAPBaseModels
{
    public class SAPConfigurationBM : BaseModel<SAPConfigurationTR>
    {
        public SAPConfigurationBM(IDbService dbService) : base(dbService) { }

        public SAPConfigurationBM(IDbService dbService, SAPConfigurationTR entity) : base(dbService, entity) { }

        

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
        /// Returns true for every transaction type, so nothing here blocks an add, update or delete
        /// of a configuration row.
        /// </summary>
        public override bool ValidateData(TransactionType type)
        {
            return true;
        }
    }
}
