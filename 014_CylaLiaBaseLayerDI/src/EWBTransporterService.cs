/*
 * Adds, reads, updates, deletes and lists transporters. AddTransporter returns an
 * EWBTransporterParams key, which GetTransporter and DeleteTransporter take, while
 * UpdateTransporter takes the full EWBTransporter. GetDataInterface returns object, so its result
 * has to be cast.
 */
using System;
namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface EWBTransporterService : IDisposable, IBaseSap {
        object GetDataInterface(EWBTransporterServiceDataInterfaces enumMSDI);
        object
        GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        EWBTransporter GetTransporter(EWBTransporterParams pIEWBTransporterParams);
        EWBTransporterParams AddTransporter(EWBTransporter pIEWBTransporter);
        void UpdateTransporter(EWBTransporter pIEWBTransporter);
        void DeleteTransporter(EWBTransporterParams pIEWBTransporterParams);
        EWBTransporterParamsCollection GetEWBTransporterList();
    }
}
