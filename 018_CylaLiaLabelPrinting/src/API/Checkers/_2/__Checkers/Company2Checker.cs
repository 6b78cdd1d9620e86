/*
 * Validates a company record fetched through an IDbService. CompanyExist loads it with GetCompany,
 * then checks in order that it has a name, is installed and is active. The first failed check sets
 * CompanyMessage, traces it and returns false.
 */
using CylaLia.LabelPrinting.Core.Database.Checkers;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.API.Checkers._2.__Checkers
{
    public class Company2Checker : ICompanyChecker
    {
        public Company2Checker()
        {
        }

        public string CompanyMessage { get; set; }

        public bool CompanyExist(IDbService dbService, params BaseParameters[] parameters)
        {           
            var company =  GetCompany<CompanyTR>(dbService, parameters);

            if (company == null || string.IsNullOrEmpty(company.CompanyName))
            {
                CompanyMessage = string.Format("Company not found");
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(CompanyMessage);
                return false;
            }

            // Checks run in this order, so a company that is both uninstalled and inactive reports
            // only the first failure.
            if (!company.IsInstalled)
            {
                CompanyMessage = string.Format("Company {0} is not installed", company.CompanyName);
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(CompanyMessage);
                return false;
            }

            if (!company.IsActive)
            {
                CompanyMessage = string.Format("Company {0} is not active", company.CompanyName);
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Trace(CompanyMessage);
                return false;
            }

            // On success CompanyMessage is left as it was, so it may still hold text from an
            // earlier failed call.
            return true;
        }

        public CompanyTR GetCompany<T>(IDbService dbService, params BaseParameters[] parameters) where T : BaseTR
        {
            // The type argument T has no effect; a CompanyTR is always requested with the given
            // parameters.
            return dbService.GetObject<CompanyTR>(new DbParameters(parameters));
        }
    }
}
