/*
 * Collection of MaterialRevaluationSNBParams returned by MaterialRevaluationSNBService.GetList,
 * with Count, Item taking an object index, Add, foreach through GetEnumerator with elements typed
 * as object, and three XML export methods.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialRevaluationSNBParamsCollection
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialRevaluationSNBParamsCollection", Version = "2.0")]
    public interface MaterialRevaluationSNBParamsCollection : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        IEnumerator GetEnumerator();
        MaterialRevaluationSNBParams Item(object vtIndex);
        MaterialRevaluationSNBParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

}
