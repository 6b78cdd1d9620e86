/*
 * Plugin initializer that hands the framework a translation source, the messages.xml resource
 * embedded in this plugin's assembly, and otherwise relies on base initialization.
 */
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using System.Reflection;

namespace CylaLia.AppEngine.BulkChangePlugin.AppStart
{
    public class Initilizer : PluginInitializer
    {
        public Initilizer() : base()
        {
        }

        public override TranslationStreamDelegate[] TranslationStreamDelegate
        {
            get
            {
                // Each call of the delegate opens a new stream; a mismatched resource name yields
                // null.
                return new TranslationStreamDelegate[] { () => Assembly.GetAssembly(GetType()).GetManifestResourceStream("CylaLia.AppEngine.BulkChangePlugin.Translations.messages.xml") };
            }
        }

        public override void BeforeInitialize()
        {
            base.BeforeInitialize();
        }
    }
}
