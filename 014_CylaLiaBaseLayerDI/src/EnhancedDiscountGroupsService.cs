/*
 * Declares the enhanced discount group service and its data-interface enum. Groups go in whole
 * through Add and Update; Add returns a key, Get and Delete take one, and GetList returns an
 * EnhancedDiscountGroupCollectionParams of keys. GetDataInterface returns object, so callers cast
 * its result, and a wrong explicit cast throws InvalidCastException.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP("IEnhancedDiscountGroupsService", "N/A", "BO_EnhancedDiscountGroupsService")]
    public interface EnhancedDiscountGroupsService : IDisposable, IBaseSap 
    {
        Object GetDataInterface(EnhancedDiscountGroupsServiceDataInterfaces enumMSDI);
        Object GetDataInterfaceFromXMLFile(string bstrFileName);
        Object GetDataInterfaceFromXMLString(string bstrXMLString);
        EnhancedDiscountGroup Get(EnhancedDiscountGroupParams pIEnhancedDiscountGroupParams);
        EnhancedDiscountGroupParams Add(EnhancedDiscountGroup pIEnhancedDiscountGroup);
        void Update(EnhancedDiscountGroup pIEnhancedDiscountGroup);
        void Delete(EnhancedDiscountGroupParams pIEnhancedDiscountGroupParams);
        EnhancedDiscountGroupCollectionParams GetList();
    }
    public enum EnhancedDiscountGroupsServiceDataInterfaces 
    { 
        edgsEnhancedDiscountGroup = 0,
        edgsEnhancedDiscountGroupCollectionParams = 1,
        edgsEnhancedDiscountGroupParams = 2
    }
}
