/*
 * Service for attribute group records, built on a pair of types. Add takes a full AttributeGroup
 * and returns its AttributeGroupParams key. Get and Delete take that key, Update takes the full
 * record, and GetList returns a collection of keys.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface AttributeGroupsService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Creates an empty object of the kind the enum value names, typed as object, so callers
        /// cast it to the matching interface before filling it.
        /// </summary>
        object GetDataInterface(AttributeGroupsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        AttributeGroup Get(AttributeGroupParams pIAttributeGroupParams);
        AttributeGroupParams Add(AttributeGroup pIAttributeGroup);
        void Delete(AttributeGroupParams pIAttributeGroupParams);
        void Update(AttributeGroup pIAttributeGroup);
        AttributeGroupParamsCollection GetList();
    }

    public enum AttributeGroupsServiceDataInterfaces
    {
        agsAttributeGroup = 0,
        agsAttributeGroupParamsCollection = 1,
        agsAttributeGroupParams = 2,
    }
}
