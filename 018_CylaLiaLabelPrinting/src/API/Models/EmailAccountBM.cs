/*
 * Model for email account entities that adds only validation to BaseModel: Add and Update need a
 * non-empty Email, Name and DatabaseName, while Delete is always allowed.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.API.Models
{
    public class EmailAccountBM : BaseModel<EmailAccountTR>
    {
        public EmailAccountBM(IDbService dbService) :base(dbService)
        {
                
        }
        public EmailAccountBM(IDbService dbService,EmailAccountTR entity) : base(dbService,entity)
        {
            
        }
        public override bool ValidateData(TransactionType type)
        {
            // Delete skips the field checks, so an entity with empty fields can still be removed.
            if (type == TransactionType.Delete)
                return true;
            if (string.IsNullOrEmpty(TDT.Email))
                return false;
            if (string.IsNullOrEmpty(TDT.Name))
                return false;
            if (string.IsNullOrEmpty(TDT.DatabaseName))
                return false;
            return true;
        }

        /// <summary>
        /// These overrides only delegate to base, so the ObjectState changes BaseModel makes still
        /// happen.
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
