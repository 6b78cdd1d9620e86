/*
 * Plugin initializer that supplies one translation stream from an embedded XML resource and an
 * OData builder hook that adds nothing to the model.
 */
using System.Reflection;
using Microsoft.AspNet.OData.Builder;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.Base.Infrastructure.Translations;

namespace CylaLia.AppEngine.PFI.AppStart
{
    public class Initializer : PluginInitializer
    {
        public override TranslationStreamDelegate[] TranslationStreamDelegate => new TranslationStreamDelegate[]
        {
            () => Assembly.GetAssembly(GetType()).GetManifestResourceStream("CylaLia.AppEngine.PFI.Translations.messages.xml")
        };

        public override ODataBuilderDelegate ODataBuilderDelegate => (builder =>
        {


        });
    }
}
