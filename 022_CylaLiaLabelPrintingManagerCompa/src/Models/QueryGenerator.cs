using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;

namespace CylaLia.LabelPrinting.Manager.Companies.Models
{
    /// <summary>
    /// A query generator of the company, which the install marks as not installed ("N") before it upgrades the
    /// company's objects (CompaniesViewModel.CreateInstallTask). Written from that caller: no part of the repository
    /// defines or installs the generators' table, so it has no table name and reading the generators fails (the
    /// install then reports ErrorInstallingDbTemplates).
    /// </summary>
    public class QueryGeneratorTR : BaseTR
    {
        public string IsInstalled { get; set; }
    }

    public class QueryGeneratorBM : BaseModel<QueryGeneratorTR>
    {
        public QueryGeneratorBM(IDbService dbService) : base(dbService) { }

        public QueryGeneratorBM(IDbService dbService, QueryGeneratorTR entity) : base(dbService, entity) { }

        public override bool ValidateData(TransactionType type)
        {
            return true;
        }
    }
}
