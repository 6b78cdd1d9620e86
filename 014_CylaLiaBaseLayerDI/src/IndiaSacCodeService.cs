/*
 * A service that gets, adds, updates, deletes and lists IndiaSacCode records, with an enum that
 * chooses which blank data object GetDataInterface returns.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Values: 0 for the code itself, 1 for the params collection, 2 for a single params object.
    /// </summary>
    public enum IndiaSacCodeServiceDataInterfaces
    {
        iscIndiaSacCode,
        iscIndiaSacCodeParamsCollection,
        iscIndiaSacCodeParams
    }
    [SAP]
    [PublicAPI]
    public partial interface IndiaSacCodeService : System.IDisposable, IBaseSap
    {

        /// <summary>
        /// Returns object, so the result must be cast to the type that the enum value names.
        /// </summary>
        object GetDataInterface(IndiaSacCodeServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        DI.IndiaSacCode Get(DI.IndiaSacCodeParams pIIndiaSacCodeParams);

        DI.IndiaSacCodeParams Add(DI.IndiaSacCode pIIndiaSacCode);

        void Update(DI.IndiaSacCode pIIndiaSacCode);

        void Delete(DI.IndiaSacCodeParams pIIndiaSacCodeParams);

        DI.IndiaSacCodeParamsCollection GetList();
    }
}
