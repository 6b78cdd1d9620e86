/*
 * Six translation categories, passed to TranslationStreamDelegate to pick a stream.
 */
namespace CylaLia.Core2.Translations
{
    public enum TranslationsTypes
    {
        cfls,
        forms,
        formsColumnNames,
        messages,
        mobile,
        sapforms
    }
}
