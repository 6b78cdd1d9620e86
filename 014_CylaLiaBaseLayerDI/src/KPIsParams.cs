/*
 * Collection of KPIParams with Count, Item taking an object index, and Add; GetEnumerator lets
 * foreach walk it, and three methods export it as XML.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreKPIsParams
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreKPIsParams", Version = "2.0")]
    public interface KPIsParams : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        IEnumerator GetEnumerator();
        KPIParams Item(object vtIndex);
        KPIParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

}
