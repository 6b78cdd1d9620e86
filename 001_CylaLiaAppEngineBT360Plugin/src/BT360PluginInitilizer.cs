/*
 * Supplies the plugin's translations as one delegate that opens the embedded messages.xml
 * resource, and leaves setup before initialization to the base class.
 */
namespace CylaLia.AppEngine.BT360Plugin
{
    using CylaLia.AppEngine.Base.Infrastructure.Plugins;
    using CylaLia.AppEngine.Base.Infrastructure.Translations;
    using System.Reflection;

    public class BT360PluginInitilizer : PluginInitializer
    {
        /// <summary>
        /// A new array is built on each read, and each delegate call opens a fresh stream from the
        /// assembly of the runtime type.
        /// </summary>
        public override TranslationStreamDelegate[] TranslationStreamDelegate => new TranslationStreamDelegate[]
            {
                () => Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("CylaLia.AppEngine.BT360Plugin.Translations.messages.xml"),
            };

        public override void BeforeInitialize()
        {
            base.BeforeInitialize();
        }
    }
}
