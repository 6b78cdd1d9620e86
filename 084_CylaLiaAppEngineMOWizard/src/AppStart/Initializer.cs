/*
 * Supplies the plugin's setup to the host. It returns one translation stream, read from the
 * embedded messages.xml resource, and adds nothing to the OData model. The registry maps the two
 * service interfaces to their concrete classes for StructureMap.
 */
using System.Reflection;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using CylaLia.AppEngine.MOWizard.Api.Services;
using StructureMap;

namespace CylaLia.AppEngine.MOWizard.AppStart
{
    public class Initializer : PluginInitializer
    {
        public override TranslationStreamDelegate[] TranslationStreamDelegate => new TranslationStreamDelegate[]
        {
            () =>
            {
                // GetType() gives the runtime type, so the resource is looked up in that type's
                // assembly. A mismatched resource name yields a null stream.
                return Assembly.GetAssembly(
                    GetType()).GetManifestResourceStream("CylaLia.AppEngine.MOWizard.Translations.messages.xml");
            }
        };
        /// <summary>
        /// The builder is left unchanged.
        /// </summary>
        public override ODataBuilderDelegate ODataBuilderDelegate => (builder) =>
        {
        };
        public override void BeforeInitialize()
        {
            base.BeforeInitialize();
        }
    }

    public class DIRegistry : Registry
    {
        public DIRegistry()
        {
            For<IWizardOrdersService>().Use<WizardOrdersService>();
            For<IDocumentSeriesService>().Use<DocumentSeriesService>();
        }
    }
}
