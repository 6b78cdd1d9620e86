/*
 * Declares a length-unit record that callers work on directly. UnitDisplay, UnitName,
 * UnitCodeforQuantityDisplay and UnitLengthinmm can be set, while UnitCode is read-only. GetByKey
 * takes an int code, Add, Update and Remove return int, and the XML methods save to a file or
 * return a string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLengthMeasures
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLengthMeasures", Version = "2.0")]
    public interface LengthMeasures : System.IDisposable, IBaseSap
    {
        DataBrowser Browser
        {
            get;
        }
        UserFields UserFields
        {
            get;
        }

        int UnitCode
        {
            get;
        }

        string UnitDisplay
        {
            get; set;
        }

        string UnitName
        {
            get; set;
        }

        string UnitCodeforQuantityDisplay
        {
            get; set;
        }

        double UnitLengthinmm
        {
            get; set;
        }

        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lUnitCode);
        int Add();
        int Update();
        int Remove();
    }

}
