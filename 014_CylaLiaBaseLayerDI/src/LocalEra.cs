/*
 * Declares an era record that callers can only read: EraName, StartDate and Code have getters only
 * and there is no Add, Update or Remove, so callers load one by string code with GetByKey and then
 * read it or save it as XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLocalEra
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLocalEra", Version = "2.0")]
    public interface LocalEra : System.IDisposable, IBaseSap
    {
        DataBrowser Browser
        {
            get;
        }

        UserFields UserFields
        {
            get;
        }

        string EraName
        {
            get;
        }

        DateTime StartDate
        {
            get;
        }

        string Code
        {
            get;
        }

        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrCode);
    }

}
