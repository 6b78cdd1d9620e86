/*
 * Binds a CompanyTR record to the shared BaseModel through an IDbService and adds one validation
 * rule for companies. The load, add, update and remove hooks only defer to BaseModel.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.API.Models
{
    public class CompanyBM : BaseModel<CompanyTR>
    {
        public CompanyBM(IDbService dbService) : base(dbService)
        {
        }

        public CompanyBM(IDbService dbService, CompanyTR entity) : base(dbService, entity)
        {
        }

        /// <summary>
        /// Returns true only when CompanyDatabase, CompanyName and InstallationVersion on TDT are
        /// all non-null and non-empty, whatever the transaction type. For example, a blank
        /// CompanyName alone gives false. Whitespace-only values still pass.
        /// </summary>
        public override bool ValidateData(TransactionType type)
        {
            if (!string.IsNullOrEmpty(TDT.CompanyDatabase) && !string.IsNullOrEmpty(TDT.CompanyName) && !string.IsNullOrEmpty(TDT.InstallationVersion))
                return true;
            else
                return false;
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
