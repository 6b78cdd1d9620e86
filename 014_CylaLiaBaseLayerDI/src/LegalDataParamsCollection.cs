/*
 * Collection of LegalDataParams with Count, Item taking an object index, Add, foreach through
 * GetEnumerator, and three XML export methods.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLegalDataParamsCollection
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLegalDataParamsCollection", Version = "2.0")]
    public interface LegalDataParamsCollection : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        IEnumerator GetEnumerator();
        LegalDataParams Item(object vtIndex);
        LegalDataParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

}
