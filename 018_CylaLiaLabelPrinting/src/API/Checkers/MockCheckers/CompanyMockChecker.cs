/*
 * Stands in for the company checker without touching the database: CompanyExist answers true for
 * any input, and GetCompany builds the same fixed record on each call, ignoring dbService, the
 * type argument and the parameters.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.API.Checkers.MockCheckers
{
    public class CompanyMockChecker : ICompanyChecker
    {
        public CompanyMockChecker() {}
        public bool CompanyExist(IDbService dbService, params BaseParameters[] parameters)
        {
            return true;
        }
        public CompanyTR GetCompany<T>(IDbService dbService, params BaseParameters[] parameters) where T : BaseTR
        {
            

            // The record is marked as installed but not active, and its CompanyDatabase matches
            // the one TemplateMockChecker puts on every template it returns.
            var result = new CompanyTR
            {
                CompanyDatabase = "NorraZo",
                CompanyName = $"MockCompany",
                InstallationVersion = "1.0.0.0",
                IsActive = false,
                IsInstalled = true,
                ObjectState = CylaLia.LabelPrinting.Core.Database.Enumerations.TRStateEnumeration.NewInstance
            };

            return result;

        }

        public string CompanyMessage { get; set; }
    }
}
