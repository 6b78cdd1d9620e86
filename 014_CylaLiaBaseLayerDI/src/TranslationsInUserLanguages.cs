/*
 * Line-based set of translation entries. Count and SetCurrentLine(int) are the only positional
 * members, so LanguageCodeOfUserLanguage, Translationscontent and UserFields carry no index of
 * their own.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface TranslationsInUserLanguages : IDisposable, IBaseSap
    {
        void Add();
        int Count { get; }
        int KeyFromHeaderTable { get; }
        int LanguageCodeOfUserLanguage { get; set; }
        string Translationscontent { get; set; }
        UserFields UserFields { get; }
        void SetCurrentLine(int LineNum);
    }
}
