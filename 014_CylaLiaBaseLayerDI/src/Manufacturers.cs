/*
 * Declares a manufacturer record that callers work on directly: ManufacturerName can be set, the
 * int Code is read-only, and GetByKey takes an int code. Add, Update and Remove return int.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreManufacturers
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreManufacturers", Version = "2.0")]
    public interface Manufacturers : System.IDisposable, IBaseSap
    {
        DataBrowser Browser
        {
            get;
        }

        UserFields UserFields
        {
            get;
        }

        int Code
        {
            get;
        }

        string ManufacturerName
        {
            get; set;
        }

        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lCode);
        int Add();
        int Update();
        int Remove();
    }

}
