/*
 * A service whose only business operation is Import, which takes one GTIParams and returns a
 * GTIParamsCollection. The enum picks which blank data object GetDataInterface returns, and that
 * result must be cast by the caller.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    public enum GTIsServiceDataInterfaces
    {
        gtisGTIParamsCollection,
        gtisGTIParams
    }
    [SAP]
    [PublicAPI]
    public partial interface GTIsService : System.IDisposable, IBaseSap
    {

        object GetDataInterface(GTIsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        DI.GTIParamsCollection Import(DI.GTIParams pIGTIParams);
    };
}
