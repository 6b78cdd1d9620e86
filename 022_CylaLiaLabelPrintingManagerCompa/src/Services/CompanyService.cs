using System;
using System.ComponentModel.Composition;
using CylaLia.LabelPrinting.Manager.Companies.Models;
using Microsoft.Practices.Prism.PubSubEvents;

namespace CylaLia.LabelPrinting.Manager.Services
{
    /// <summary>
    /// The companies screen's ICompanyService: 095's DatabaseService (the service database's companies,
    /// configuration and templates). Where the copy-settings dialog's answer is kept is not in the repository
    /// (no table or file of any part holds a copy source), so AddCompany and StartFromScratch throw.
    /// </summary>
    [Export(typeof(ICompanyService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CompanyService : DatabaseService, ICompanyService
    {
        [ImportingConstructor]
        public CompanyService(IEventAggregator eventAggregator) : base(eventAggregator) { }

        public void AddCompany(CompanySettingsBundle bundle)
        {
            throw new NotSupportedException("Where the copy source of a new company is kept is not in the repository.");
        }

        public void StartFromScratch()
        {
            throw new NotSupportedException("Where the copy source of a new company is kept is not in the repository.");
        }
    }
}
