/*
 * Hooks the plugin into the host's startup. It supplies the embedded translation file, initializes
 * the core library with this plugin's Info before the rest of initialization, and contributes
 * nothing to the OData model.
 */
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using System.Reflection;
using Microsoft.AspNet.OData.Builder;
using StructureMap;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using CylaLia.Core2;

namespace CylaLia.AppEngine.MI360.Plugin.AppStart
{
    public class Initializer : PluginInitializer
    {
        public override TranslationStreamDelegate[] TranslationStreamDelegate
        {
            get
            {
                // The delegate opens the embedded messages.xml resource from this plugin's own
                // assembly, so the resource name must match the embedded path exactly.
                return new TranslationStreamDelegate[]
                 {
                    () => Assembly.GetAssembly(GetType()).GetManifestResourceStream("CylaLia.AppEngine.MI360.Plugin.Translations.messages.xml")
                 };
            }
        }
        public override void BeforeInitialize()
        {
            CoreManager.InitializeLibrary(new Info());
        }

        public override ODataBuilderDelegate ODataBuilderDelegate
        {
            get
            {
                // The builder is left untouched, so the plugin registers no OData entity sets
                // here.
                return (builder) => { };
            }
        }
    }
}
