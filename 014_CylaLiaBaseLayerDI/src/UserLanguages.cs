/*
 * User language record: GetByKey takes an int code, Add, Update and Remove return an int, and Code
 * is get-only.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserLanguages : IDisposable, IBaseSap
    {
        int Add();
        int Update();
        int Remove();
        void SaveToFile(string bstrFileName);
        /// <summary>
        /// Passed by ref, so the callee may change the caller's variable.
        /// </summary>
        void SaveXML(ref string pbstrFileName);
        DataBrowser Browser { get; }
        int Code { get; }
        string LanguageShortName { get; set; }
        string LanguageFullName { get; set; }
        int RelatedSystemLanguage { get; set; }
        UserFields UserFields { get; }
        bool GetByKey(int lCode);
        string GetAsXML();
    }
}
