/*
 * Declares create, read, update and delete operations for daily summaries, keyed by the params
 * object.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface POSDailySummaryService : IDisposable, IBaseSap
    {
        object GetDataInterface(POSDailySummaryServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        POSDailySummary Get( POSDailySummaryParams pIPOSDailySummaryParams);
        /// <summary>
        /// Add takes a full summary and returns a params object, which is the type that Get and
        /// Delete accept.
        /// </summary>
        POSDailySummaryParams Add(POSDailySummary pIPOSDailySummary);
        void Update(POSDailySummary pIPOSDailySummary);
        void Delete(POSDailySummaryParams pIPOSDailySummaryParams);
    }
}
