/*
 * Declares the service for KPI records. Add takes a KPI and returns a KPIParams, Get and Delete
 * each take a KPIParams, Update takes a whole KPI, and GetList returns a KPIsParams collection.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreKPIsService
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreKPIsService", Version = "2.0")]
    public interface KPIsService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Returns object, so callers must cast the result; the enum argument picks one of three
        /// members, numbered 0 to 2.
        /// </summary>
        object GetDataInterface(KPIsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        KPIParams Add(KPI pIKPI);
        void Update(KPI pIKPI);
        void Delete(KPIParams pIKPIParams);
        KPI Get(KPIParams pIKPIParams);
        KPIsParams GetList();
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.CoreKPIsServiceDataInterfaces
    /// </summary>
    public enum KPIsServiceDataInterfaces
    {
        kpisKPI = 0,
        kpisKPIsParams = 1,
        kpisKPIParams = 2,
    }

}
