/*
 * Declares a batch detail service with no add or delete. Get loads a BatchNumberDetail from its
 * DocEntry key, and Update writes an edited one back. Data interfaces come from the enum or from
 * XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    public enum BatchNumberDetailsServiceDataInterfaces
    {
        bndsBatchNumberDetail = 0,
        bndsBatchNumberDetailParams,
    }

    [SAP]
    public interface BatchNumberDetailsService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(BatchNumberDetailsServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        void Update(BatchNumberDetail pIBatchNumberDetail);

        BatchNumberDetail Get(BatchNumberDetailParams pIBatchNumberDetailParams);
    }
}
