/*
 * Plugs the module into the host at start-up: it supplies two translation files embedded in this
 * assembly, adds nothing to the OData model builder, and initializes the Core2 library with this
 * module's Info while initialization is being prepared.
 */
namespace CylaLia.AppEngine.MO360.Plugin.AppStart
{
  using CylaLia.AppEngine.Base.Infrastructure.Plugins;
  using CylaLia.AppEngine.MO360.Plugin.Models.Models.Objects;
  using CylaLia.AppEngine.Base.Infrastructure.Translations;
  using CylaLia.AppEngine.MO360;
  using System.Reflection;
  using CylaLia.Core2;

  public class Initializer : PluginInitializer
  {
    public override TranslationStreamDelegate[] TranslationStreamDelegate => new TranslationStreamDelegate[] {
      new TranslationStreamDelegate(() => Assembly.GetAssembly(GetType()).GetManifestResourceStream(@"CylaLia.AppEngine.MO360.Plugin.Translations.messages.xml")),
      new TranslationStreamDelegate(() => Assembly.GetAssembly(GetType()).GetManifestResourceStream(@"CylaLia.AppEngine.MO360.Plugin.Translations.common.xml"))
    };

    public override ODataBuilderDelegate ODataBuilderDelegate => builder =>
    {
    };

    public override void BeforeInitialize()
    {
      base.BeforeInitialize();
      // The base preparation runs first, and only then is the library initialized with this
      // module's Info.
      CoreManager.InitializeLibrary(new Info());
    }
  }
}
