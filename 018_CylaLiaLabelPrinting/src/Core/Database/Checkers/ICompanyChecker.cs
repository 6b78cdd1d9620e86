/*
 * Contract for validating a company: CompanyExist returns whether it passes and leaves the reason
 * in CompanyMessage, while GetCompany returns the matched company row.
 */
using CylaLia.LabelPrinting.Core.Database.Data;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.Core.Database.Checkers
{
    public interface ICompanyChecker
    {
        string CompanyMessage { get; set; }
        bool CompanyExist(IDbService dbService,params BaseParameters[] parameters);
        CompanyTR GetCompany<T>(IDbService dbService, params BaseParameters[] parameters) where T : BaseTR;
    }
}
