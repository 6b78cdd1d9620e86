/*
 * Contract for collecting ReportDocumentRulesTR records wrapped in BaseModel. Items are added one
 * at a time, read back as a list, or cleared.
 */
namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Models
{
    using CylaLia.LabelPrinting.API.Models;
    using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
    using System.Collections.Generic;

    public interface IReportDocumentRulesService
    {
        void AddAnItem(BaseModel<ReportDocumentRulesTR> tr);

        List<BaseModel<ReportDocumentRulesTR>> Retrieve();
        void Clean();

    }
}
