using CylaLia.AppEngine.Base.Infrastructure.Translations;

namespace CylaLia.AppEngine.Base.Infrastructure.Plugins
{
    /// <summary>
    /// A plug-in's start: the host creates each subclass of a plug-in (parameterless), calls BeforeInitialize,
    /// loads its translations under the plug-in's id and adds its OData model additions.
    /// </summary>
    public abstract class PluginInitializer
    {
        public abstract TranslationStreamDelegate[] TranslationStreamDelegate { get; }

        public virtual ODataBuilderDelegate ODataBuilderDelegate => null;

        public virtual void BeforeInitialize()
        {
        }
    }
}
