/*
 * Termination reason service: Add returns a params key for the new reason, that key type drives
 * Get and Delete, and Update takes the full record.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TerminationReasonService : IBaseSap, IDisposable
    {
        /// <summary>
        /// Returns object, so callers cast it to the interface that the enum member names.
        /// </summary>
        object GetDataInterface(TerminationReasonServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        TerminationReason Get(TerminationReasonParams pITerminationReasonParams);
        TerminationReasonParams Add(TerminationReason pITerminationReason);
        void Update(TerminationReason pITerminationReason);
        void Delete(TerminationReasonParams pITerminationReasonParams);
        TerminationReasonParamsCollection GetList();
    }
}
