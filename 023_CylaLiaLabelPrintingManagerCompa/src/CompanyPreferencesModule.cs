using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences
{
    /// <summary>
    /// The company preferences module. Its screens are MEF exports by view name (SettingsView, PrintingRulesView,
    /// ReportDocumentRulesView, EventTriggersView, AutoTriggersView, ParameterMapperView, ...), which a navigation to
    /// that name in MainContentRegion shows; it registers no navigation item, as nothing in the shell or the companies
    /// screen (022) names one.
    /// </summary>
    [ModuleExport(typeof(CompanyPreferencesModule))]
    public class CompanyPreferencesModule : IModule
    {
        public void Initialize()
        {
        }
    }
}
