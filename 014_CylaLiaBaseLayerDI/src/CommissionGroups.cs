/*
 * Single commission group record: a get-only int code, a settable name and a double percentage,
 * looked up by an int through GetByKey, with int-returning Add, Update and Remove and XML output.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CommissionGroups : IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int CommissionGroupCode { get; }
        string CommissionGroupName { get; set; }
        double CommissionPercentage { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lGroupCode);
        int Add();
        int Update();
        int Remove();
    }
}
