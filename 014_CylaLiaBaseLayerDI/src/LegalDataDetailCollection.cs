/*
 * Collection of LegalDataDetail reached through LegalData.LegalDataDetailCollection, with Count,
 * Item taking an object index, Add, enumeration and XML export, but with no Remove.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLegalDataDetailCollection
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLegalDataDetailCollection", Version = "2.0")]
    public interface LegalDataDetailCollection : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        IEnumerator GetEnumerator();
        LegalDataDetail Item(object vtIndex);
        LegalDataDetail Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

}
