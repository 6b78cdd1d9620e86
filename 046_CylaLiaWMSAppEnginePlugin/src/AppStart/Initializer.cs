/*
 * Plugin start-up hooks: the core library is initialized with WMS base info, translations come
 * from an embedded resource, and the OData builder callback adds nothing.
 */
using CylaLia.Core2;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using System.Reflection;
using Microsoft.AspNet.OData.Builder;

using CylaLia.WMS.API.BusinessObjects;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
namespace CylaLia.WMS.AppEngine.Plugin.AppStart
{
    public class Initializer : PluginInitializer
    {
        public override void BeforeInitialize()
        {
            base.BeforeInitialize();
            // Runs after the base hook, so the base set-up happens first.
            CoreManager.InitializeLibrary(new WMSBaseInfo());
        }

        /// <summary>
        /// The resource stream is opened only when the delegate is called.
        /// </summary>
        public override TranslationStreamDelegate[] TranslationStreamDelegate =>
            new CylaLia.AppEngine.Base.Infrastructure.Translations.TranslationStreamDelegate[] { () => Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("CylaLia.WMS.AppEngine.Plugin.Translations.messages.xml") };

        #region OData


        /// <summary>
        /// The callback is empty, so no entity sets are added here.
        /// </summary>
        public override ODataBuilderDelegate ODataBuilderDelegate => new ODataBuilderDelegate(
            builder =>
            {
            });
        #endregion
    }
}
