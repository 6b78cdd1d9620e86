/*
 * Service contract for transaction codes. Add takes a full TransactionCode and returns its key as
 * TransactionCodeParams, and Get and Delete then take that key. Update takes the full object, and
 * GetList returns keys only.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface TransactionCodesService : IDisposable, IBaseSap
    {
        TransactionCodeParams Add(TransactionCode pITransactionCode);
        void Delete(TransactionCodeParams pITransactionCodeParams);
        TransactionCodeParamsCollection GetList();
        /// <summary>
        /// Returns object, so the caller must cast the result; the enum's members carry the names
        /// of this service's three data interfaces.
        /// </summary>
        object GetDataInterface(TransactionCodesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        TransactionCode Get(TransactionCodeParams pITransactionCodeParams);
        void Update(TransactionCode pITransactionCode);
    }
}
