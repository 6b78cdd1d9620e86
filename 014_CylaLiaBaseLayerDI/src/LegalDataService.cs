/*
 * Declares the service for legal data. Add takes a LegalData and returns a LegalDataParams, Get
 * takes a LegalDataParams, and Update takes a whole LegalData; there is no delete or list method.
 * GetDataInterface returns object, so callers cast it.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLegalDataService
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLegalDataService", Version = "2.0")]
    public interface LegalDataService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(LegalDataServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        LegalDataParams Add(LegalData pILegalData);
        void Update(LegalData pILegalData);
        LegalData Get(LegalDataParams pILegalDataParams);
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.CoreLegalDataServiceDataInterfaces
    /// </summary>
    public enum LegalDataServiceDataInterfaces
    {
        ldsLegalData = 0,
        ldsLegalDataParamsCollection = 1,
        ldsLegalDataParams = 2,
    }

}
