/*
 * Standalone record object rather than a row cursor: GetByKey loads a record by integer code, Add,
 * Update and Remove each return an int, Browser moves between records, and SaveXML, GetAsXML and
 * SaveToFile export it.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPFiscalRegistryID : System.IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        /// <summary>
        /// Numerator has only a getter, so the record's number is never assigned by the caller.
        /// </summary>
        int Numerator { get; }
        string CNAECode { get; set; }
        string Description { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lGroupCode);
        int Add();
        int Update();
        int Remove();
    }
}
