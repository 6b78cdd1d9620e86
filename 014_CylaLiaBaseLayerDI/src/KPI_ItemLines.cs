/*
 * Collection of KPI_ItemLine with Count, Item taking an object index, and Add; GetEnumerator lets
 * foreach walk it, with each element typed as object, and it exports XML but cannot import it.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreKPI_ItemLines
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreKPI_ItemLines", Version = "2.0")]
    public interface KPI_ItemLines : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        IEnumerator GetEnumerator();
        KPI_ItemLine Item(object vtIndex);
        KPI_ItemLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

}
