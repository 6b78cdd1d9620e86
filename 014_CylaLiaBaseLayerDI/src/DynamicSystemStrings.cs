/*
 * Holds one display string keyed by the form, item and column identifiers. It is loaded with
 * GetByKey, kept up to date through Add, Update and Remove, each returning an int, and can be
 * exported as XML.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DynamicSystemStrings : IDisposable, IBaseSap {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        /// <summary>
        /// FormID, ItemID and ColumnID line up with the three string arguments of GetByKey.
        /// </summary>
        string FormID { get; set; }
        string ItemID { get; set; }
        string ColumnID { get; set; }
        string ItemString { get; set; }
        /// <summary>
        /// The style flags are BoYesNoEnum values, not bool.
        /// </summary>
        BoYesNoEnum IsBold { get; set; }
        BoYesNoEnum IsItalics { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrFormId, string bstrItemNum, string bstrColNum);
        int Update();
        int Remove();
        int Add();
    }
}
