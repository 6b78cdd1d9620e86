/*
 * Collection of Layer read from MaterialRevaluationFIFO.Layers, with Count, Item taking an object
 * index, Add, foreach through GetEnumerator, and XML export.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLayers
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLayers", Version = "2.0")]
    public interface Layers : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        IEnumerator GetEnumerator();
        Layer Item(object vtIndex);
        Layer Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

}
