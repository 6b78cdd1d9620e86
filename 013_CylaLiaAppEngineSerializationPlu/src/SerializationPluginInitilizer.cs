/*
 * Hooks the serialization plugin into application startup. It registers a bound OData function and
 * four bound actions on the DocumentMasterData entity. It also initializes the serialization and
 * WMS libraries in the pre-initialize hook and supplies one translation stream read from an
 * embedded resource.
 */
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.AppEngine.Base.Infrastructure.Translations;
using CylaLia.AppEngine.SerializationPlugin.Models;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.DocumentMasterData;
using CylaLia.Core2;
using CylaLia.Serialization;
using System.Reflection;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.AppEngine.SerializationPlugin
{
    public class SerializationPluginInitilizer : PluginInitializer
    {
        /// <summary>
        /// The function returns a string, and each action takes a single string parameter named
        /// buffer. Namespace is reassigned to the same value before every registration.
        /// </summary>
        public override ODataBuilderDelegate ODataBuilderDelegate => ((builder) =>
        {
            // Document Master Data
            builder.Namespace = "DocumentMasterData";
            builder.EntityType<DocumentMasterData>().Function("GetNewStorageUnitSSCC").Returns<string>();

            builder.Namespace = "DocumentMasterData";
            builder.EntityType<DocumentMasterData>().Action("OpenDocumentToEdit").Parameter<string>("buffer");

            builder.Namespace = "DocumentMasterData";
            builder.EntityType<DocumentMasterData>().Action("AcceptDraftDocument").Parameter<string>("buffer");

            builder.Namespace = "DocumentMasterData";
            builder.EntityType<DocumentMasterData>().Action("AcceptDocument").Parameter<string>("buffer");

            builder.Namespace = "DocumentMasterData";
            builder.EntityType<DocumentMasterData>().Action("SaveDraftDocument").Parameter<string>("buffer");
        });

        public override void BeforeInitialize()
        {
            // Base pre-initialization runs first, before either library is initialized.
            base.BeforeInitialize();
            // The serialisation library is initialised before the base initialisation continues
            // past this hook; so is WMS's, whose storage units (CT_WMS_OSTU) the goods receipt makes.
            CoreManager.InitializeLibrary(new SerializationInfo());
            CoreManager.InitializeLibrary(new CylaLia.WMS.API.BusinessObjects.WMSBaseInfo());
        }

        public override TranslationStreamDelegate[] TranslationStreamDelegate
        {
            get
            {
                return new TranslationStreamDelegate[]{
                    ()=>
                    {
                        // The resource name joins the assembly's translations namespace with
                        // messages.xml and must match the embedded file exactly;
                        // GetManifestResourceStream returns null when no such resource exists.
                        return Assembly.GetAssembly(GetType()).GetManifestResourceStream("CylaLia.AppEngine.SerializationPlugin.Translations."+ "messages.xml");
                    }
                    };
            }
        }
    }
}
