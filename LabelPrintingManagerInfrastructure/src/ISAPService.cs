using System.Collections.Generic;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.Manager.Infrastructure
{
    /// <summary>
    /// The SAP company's service (022's SAPService exports it): the company the screens work on, its @CT_LP_*
    /// objects through IService, their installation and copying, and the SAP lists the screens offer.
    /// </summary>
    public interface ISAPService : IService
    {
        string DatabaseName { get; set; }

        void Connect(string dbname);

        string GetError();

        SqlExecutionResult ExecuteSql(string sql);

        List<KeyValuePair<string, string>> GetCrystalReports();

        List<KeyValuePair<string, string>> GetCompanies(string dbtype);

        void Install(SapDbConnection connection, bool upgrade = false);

        void InstallDefaultData(SapDbConnection connection, IDbService AdodbService);

        List<TransactionTypesBM> InstallUpgradeData(SapDbConnection connection, IDbService AdodbService);

        void CopyDataAdd<T, K>(SapDbConnection connection, string sourceCompany, string targetCompany, IList<T> items) where T : BaseModel<K> where K : BaseTR;

        void DeleteData<T, K>(SapDbConnection connection, string sourceCompany, string targetCompany, IList<T> items) where T : BaseModel<K> where K : BaseTR;
    }
}
