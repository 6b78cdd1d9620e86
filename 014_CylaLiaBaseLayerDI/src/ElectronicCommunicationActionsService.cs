/*
 * Manages actions and their logs. An action can be fetched by ActionID through EcmActionParams or
 * by source document through EcmActionDocParams. AddEcmAction returns an EcmAction, not a params
 * key. DeleteEcmAction and GetEcmActionLogList take the full EcmAction, while a single log is read
 * with EcmActionLogParams.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface ElectronicCommunicationActionsService : IDisposable, IBaseSap {
        object GetDataInterface(ElectronicCommunicationActionsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        EcmAction GetEcmAction(EcmActionParams pIEcmActionParams);
        EcmAction AddEcmAction(EcmAction pIEcmAction);
        void UpdateEcmAction(EcmAction pIEcmAction);
        /// <summary>
        /// Unlike the other services here, deletion takes the whole data object rather than a
        /// params key.
        /// </summary>
        void DeleteEcmAction(EcmAction pIEcmAction);
        EcmAction GetEcmActionByDoc(EcmActionDocParams pIEcmActionDocParams);
        EcmActionLogCollection GetEcmActionLogList(EcmAction pIEcmAction);
        EcmActionLog GetEcmActionLog(EcmActionLogParams pIEcmActionLogParams);
        EcmActionLog AddEcmActionLog(EcmActionLog pIEcmActionLog);
    }
}
