/*
 * Supplies the plugin's startup hooks: one translation stream read from an embedded messages.xml
 * resource, and an OData model hook that leaves the builder unchanged.
 */
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using CylaLia.Compatibility.Tools.Resources;
using System.Reflection;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.Compatibility.Tools.AppStart
{
    public class Initializer : PluginInitializer
    {
        public override TranslationStreamDelegate[] TranslationStreamDelegate
        {
            get
            {
                return new TranslationStreamDelegate[]
                {
                    delegate
                    {
                        // GetType() gives the runtime type, so the resource is looked up in that
                        // type's assembly, and GetManifestResourceStream returns null if the name
                        // does not match.
                        return Assembly.GetAssembly(GetType()).GetManifestResourceStream("CylaLia.Compatibility.Tools.Translations.messages.xml");
                    }
                };
            }
        }

        public override ODataBuilderDelegate ODataBuilderDelegate
        {
            get
            {
                // The empty body adds no entity sets or types to the OData model.
                return delegate(ODataConventionModelBuilder builder)
                {
                    
                };
            }
        }
    }
}
