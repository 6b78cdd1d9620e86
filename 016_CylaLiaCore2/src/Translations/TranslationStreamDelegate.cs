/*
 * Delegate that returns a Stream for a requested translation category.
 */
using System.IO;

namespace CylaLia.Core2.Translations
{
    public delegate Stream TranslationStreamDelegate(TranslationsTypes translationsType);
}
