namespace CylaLia.LabelPrinting.Manager.Services
{
    /// <summary>
    /// The service database's data as the companies screen uses it (the companies' rows, the service's
    /// configuration and templates): 095's IDatabaseService. The screen's copy-settings dialog also calls
    /// AddCompany(CopyBundle) and StartFromScratch(), which no part holds yet (see the README).
    /// </summary>
    public interface ICompanyService : CylaLia.LabelPrinting.Manager.Infrastructure.IDatabaseService { }
}
