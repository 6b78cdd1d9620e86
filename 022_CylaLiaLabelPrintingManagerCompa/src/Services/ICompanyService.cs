namespace CylaLia.LabelPrinting.Manager.Services
{
    /// <summary>
    /// The service database's data as the companies screen uses it (the companies' rows, the service's
    /// configuration and templates): 095's IDatabaseService, with the copy-settings dialog's two answers.
    /// </summary>
    public interface ICompanyService : CylaLia.LabelPrinting.Manager.Infrastructure.IDatabaseService
    {
        /// <summary>Records the company and server the next company's settings are copied from.</summary>
        void AddCompany(CylaLia.LabelPrinting.Manager.Companies.Models.CompanySettingsBundle bundle);

        /// <summary>The next company is set up without copied settings.</summary>
        void StartFromScratch();
    }
}
