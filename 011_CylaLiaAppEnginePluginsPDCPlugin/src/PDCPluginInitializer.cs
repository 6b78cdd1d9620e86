/*
 * Supplies translations to the base plugin initializer as an embedded XML resource stream from
 * this assembly, and otherwise leaves initialization to the base class.
 */
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using System.Reflection;

namespace CylaLia.AppEngine.Plugins.PDCPlugin
{
    public class PDCPluginInitializer : PluginInitializer
    {
        public PDCPluginInitializer() : base()
        {
        }

        /// <summary>
        /// The resource name must match the embedded file's full name exactly, or
        /// GetManifestResourceStream returns null; the stream opens only when the delegate is
        /// called.
        /// </summary>
        public override TranslationStreamDelegate[] TranslationStreamDelegate => new TranslationStreamDelegate[] {
            () => Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("CylaLia.AppEngine.Plugins.PDCPlugin.Translations.messages.xml")
        };

        public override void BeforeInitialize()
        {
            base.BeforeInitialize();
        }
    }
}
