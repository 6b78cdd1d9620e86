/*
 * Reports the result of a communication and reads or updates the status of an action. Each call
 * takes an ECMCodeParams key except UpdateAction, which takes the ECMActionStatusData returned by
 * GetAction.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicCommunicationActionService : IDisposable, IBaseSap {
        object GetDataInterface(ElectronicCommunicationActionServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        /// <summary>
        /// ConfirmSuccessOfCommunication, ReportErrorAndContinue and ReportErrorAndStop all take
        /// the same key and return nothing.
        /// </summary>
        void ConfirmSuccessOfCommunication(ECMCodeParams pIECMCodeParams);
        void ReportErrorAndContinue(ECMCodeParams pIECMCodeParams);
        void ReportErrorAndStop(ECMCodeParams pIECMCodeParams);
        ECMActionStatusData GetAction(ECMCodeParams pIECMCodeParams);
        void UpdateAction(ECMActionStatusData pActionStatusData);
    }
}
