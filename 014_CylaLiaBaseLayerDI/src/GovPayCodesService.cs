/*
 * A service for GovPayCode records. Add takes a full code and returns its params, and Update takes
 * a full code. Get and Delete take params, and GetList returns a params collection.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Chooses GetDataInterface's result: 0 for the code, 1 for the params collection, 2 for a
    /// single params object.
    /// </summary>
    public enum GovPayCodesServiceDataInterfaces
    {
        gpcsGovPayCode,
        gpcsGovPayCodeParamsCollection,
        gpcsGovPayCodeParams
    }
    [SAP]
    [PublicAPI]
    public partial interface GovPayCodesService : System.IDisposable, IBaseSap
    {

        object GetDataInterface(GovPayCodesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        DI.GovPayCodeParams Add(DI.GovPayCode pIGovPayCode);

        void Update(DI.GovPayCode pIGovPayCode);

        void Delete(DI.GovPayCodeParams pIGovPayCodeParams);

        DI.GovPayCode Get(DI.GovPayCodeParams pIGovPayCodeParams);

        DI.GovPayCodeParamsCollection GetList();
    }
}
