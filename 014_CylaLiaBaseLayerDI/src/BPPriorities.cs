/*
 * Standalone priority record: GetByKey loads it by integer code, Add, Update and Remove return an
 * int, Browser navigates, and the record can be saved as XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPPriorities : System.IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int Priority { get; set; }
        string PriorityDescription { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lCode);
        int Add();
        int Update();
        int Remove();
    }
}
