/*
 * Adds, updates, deletes and reads BOE document types through a pair of types. AddBOEDocumentType
 * takes a full record and returns its key object, while Get and Delete take that key. The list
 * call returns a key collection, not full records, so each full record needs its own Get.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEDocumentTypesService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Returns an empty object of the kind the enum value names, typed as object; callers cast
        /// it before filling it.
        /// </summary>
        object GetDataInterface(BOEDocumentTypesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        BOEDocumentTypeParams AddBOEDocumentType(BOEDocumentType pIBOEDocumentType);
        void UpdateBOEDocumentType(BOEDocumentType pIBOEDocumentType);
        void DeleteBOEDocumentType(BOEDocumentTypeParams pIBOEDocumentTypeParams);
        BOEDocumentType GetBOEDocumentType(BOEDocumentTypeParams pIBOEDocumentTypeParams);
        BOEDocumentTypesParams GetBOEDocumentTypeList();
    }

    public enum BOEDocumentTypesServiceDataInterfaces
    {
        boedtsBOEDocumentTypes = 0,
        boedtsBOEDocumentType = 1,
        boedtsBOEDocumentTypesParams = 2,
        boedtsBOEDocumentTypeParams = 3,
    }
}
