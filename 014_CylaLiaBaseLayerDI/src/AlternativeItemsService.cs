/*
 * Declares the operations on alternative items. GetDataInterface returns an untyped object that
 * the caller must cast. AddItem returns OriginalItemParams, which DeleteItem and GetItem accept.
 * UpdateItem returns nothing.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AlternativeItemsService : IDisposable, IBaseSap
    {

        object GetDataInterface(AlternativeItemsServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        OriginalItemParams AddItem(OriginalItem pIOriginalItem);

        void UpdateItem(OriginalItem pIOriginalItem);

        void DeleteItem(OriginalItemParams pIOriginalItemParams);

        OriginalItem GetItem(OriginalItemParams pIOriginalItemParams);
    }
}
