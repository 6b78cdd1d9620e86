using System.ComponentModel.Composition;
using CylaLia.LabelPrinting.Manager.Companies.Models;
using Microsoft.Practices.Prism.PubSubEvents;

namespace CylaLia.LabelPrinting.Manager.Services
{
    /// <summary>
    /// The companies screen's ICompanyService: 095's DatabaseService (the service database's companies,
    /// configuration and templates). No table or file of any part holds the copy-settings dialog's answer, so the
    /// service keeps it while the manager runs.
    /// </summary>
    [Export(typeof(ICompanyService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CompanyService : DatabaseService, ICompanyService
    {
        [ImportingConstructor]
        public CompanyService(IEventAggregator eventAggregator) : base(eventAggregator) { }

        /// <summary>The company and server the next company's settings are copied from; null to start from scratch.</summary>
        public CompanySettingsBundle CopySource { get; private set; }

        public void AddCompany(CompanySettingsBundle bundle)
        {
            CopySource = bundle;
        }

        public void StartFromScratch()
        {
            CopySource = null;
        }
    }
}
