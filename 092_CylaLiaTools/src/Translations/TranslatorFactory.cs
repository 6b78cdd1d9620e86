/*
 * Builds a Translator for a language, pointing it at the default file in the application directory
 * and at any customized file in the data folder. Loading waits until the translator is first used.
 */
using OpenNETCF.IoC;

namespace CylaLia.Tools.Translations
{
    public sealed class TranslatorFactory
    {
        public static Translator GetTranslator(string language)
        {
            Translator translator = new Translator()
            {
                CurrentLanguage = language,
                DefaultLanguageFile = FileTools.GetDefaultTranslationFile(language),
                CustomizedLanguageFile = FileTools.GetCustomizedTranslationFile(language)
                
            };
            return translator;
        }
    }
}
