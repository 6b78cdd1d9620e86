/*
 * A service that offers only Get, Update and GetList for IntegrationPackageConfigure, with no Add
 * or Delete. GetList returns IntegrationPackagesParams, and GetDataInterface returns object, so
 * its result must be cast.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Values 0 to 2 select the configure record, the params list (named
    /// ipcsIntegrationPackagesParams) or a single params object.
    /// </summary>
    public enum IntegrationPackagesConfigureServiceDataInterfaces
    {
        ipcsIntegrationPackageConfigure,
        ipcsIntegrationPackagesParams,
        ipcsIntegrationPackageParams
    }
    [SAP]
    [PublicAPI]
    public partial interface IntegrationPackagesConfigureService : System.IDisposable, IBaseSap
    {

        object GetDataInterface(IntegrationPackagesConfigureServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        DI.IntegrationPackageConfigure Get(DI.IntegrationPackageParams pIIntegrationPackageParams);

        void Update(DI.IntegrationPackageConfigure pIIntegrationPackageConfigure);

        IntegrationPackagesParams GetList();
    }
}
