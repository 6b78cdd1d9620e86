using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.Base.Infrastructure.Translations;

namespace CylaLia.AppEngine.BulkChangePlugin
{
    public class BulkChangePluginInitilizer : PluginInitializer
    {
        public BulkChangePluginInitilizer()
        {

        }
        /// <summary>
        /// Provides the translations of the plugin.
        /// </summary>
        public override TranslationStreamDelegate[] TranslationStreamDelegate => new TranslationStreamDelegate[] {
             ()=>System.Reflection.Assembly.GetAssembly(GetType()).GetManifestResourceStream("CylaLia.AppEngine.BulkChangePlugin.Translations.messages.xml")
        };

        /// <summary>
        /// Use this method to build your UI.
        /// </summary>
        public override void BeforeInitialize()
        {
            // Keep the base call so the plugin framework's own initialization still runs.
            base.BeforeInitialize();
        }
    }
}
