/*
 * Plugin startup hook that supplies the plugin's translation messages from an XML file embedded in
 * this assembly and otherwise leaves startup to the base initializer.
 */
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using System.Reflection;

namespace CylaLia.AppEngine.MRPPlugin
{
    public class MRPPluginInitilizer : PluginInitializer
    {
        /// <summary>
        /// Each read builds a new array, and the resource stream is opened only when the delegate
        /// is invoked.
        /// </summary>
        public override TranslationStreamDelegate[] TranslationStreamDelegate => 
            new TranslationStreamDelegate[] {
                () => Assembly.GetAssembly(GetType()).GetManifestResourceStream("CylaLia.AppEngine.MRPPlugin.Translations.messages.xml")
            };

        public override void BeforeInitialize()
        {
            base.BeforeInitialize();
        }
    }
}
