/*
 * Maps a translation type to a resource stream. Only messages resolves, to an XML resource
 * embedded in this assembly, and every other type throws.
 */
namespace CylaLia.ProcessForce.API.UI.Translations
{
    using CylaLia.Core.Translations;
    using System;
    using System.IO;
    using System.Reflection;

    public static class GetTranslationResources
    {
        public static Stream TranslationStreamDelegate(TranslationsTypes translationsType)
        {
            string resourceName;

            switch (translationsType)
            {
                case TranslationsTypes.messages:
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    resourceName = "CylaLia.ProcessForce.API.UI.Translations.messages.xml";
                    // GetManifestResourceStream returns null instead of throwing when no resource
                    // has this exact name, so renaming or moving the XML file yields null.
                    return assembly.GetManifestResourceStream(resourceName);
                default:
                    throw new Exception(
                        "This translation type for ProcessForce API cannot be resolved.");
            }
        }
    }
}
