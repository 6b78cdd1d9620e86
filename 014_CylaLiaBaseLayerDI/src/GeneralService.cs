/*
 * A generic service that works on GeneralData records and GeneralDataParams keys. A caller gets
 * blank objects from GetDataInterface, fills GeneralData by property name, and passes it to Add,
 * which returns its params, or to Update. GetByParams, Delete, Cancel and Close take params, and
 * GetList returns a params collection. InvokeMethod takes invoke params together with a data
 * object, and DoCommand takes a data object with a command name.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Five data kinds, numbered 0 (gsGeneralDataCollection) to 4 (gsInvokeParams).
    /// </summary>
    public enum GeneralServiceDataInterfaces
    {
        gsGeneralDataCollection,
        gsGeneralData,
        gsGeneralCollectionParams,
        gsGeneralDataParams,
        gsInvokeParams
    }
    [SAP]
    [PublicAPI]
    public partial interface GeneralService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(GeneralServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        DI.GeneralDataParams Add(DI.GeneralData pIGeneralData);

        void Update(DI.GeneralData pIGeneralData);

        void Delete(DI.GeneralDataParams pIGeneralDataParams);

        DI.GeneralCollectionParams GetList();

        DI.GeneralData GetByParams(DI.GeneralDataParams pIGeneralDataParams);

        void Cancel(DI.GeneralDataParams pIGeneralDataParams);

        void Close(DI.GeneralDataParams pIGeneralDataParams);

        DI.InvokeParams InvokeMethod(DI.InvokeParams pIInvokeParams, DI.GeneralData pIGeneralData);

        GeneralData DoCommand(GeneralData pGeneralData, string Command_Name);
    }
}
