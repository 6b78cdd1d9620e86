/*
 * Declares MaterialGroupsService, with an s, for material groups. AddMaterialGroup takes a
 * MaterialGroup and returns a MaterialGroupParams, which GetMaterialGroup and DeleteMaterialGroup
 * take; UpdateMaterialGroup takes the whole group, and GetMaterialGroupList returns a
 * MaterialGroupsParams collection.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialGroupService
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialGroupService", Version = "2.0")]
    public interface MaterialGroupsService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Returns object, so callers must cast the result; the enum value picks one of three
        /// members, numbered 0 to 2.
        /// </summary>
        object GetDataInterface(MaterialGroupsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        MaterialGroupParams AddMaterialGroup(MaterialGroup pIMaterialGroup);
        void UpdateMaterialGroup(MaterialGroup pIMaterialGroup);
        void DeleteMaterialGroup(MaterialGroupParams pIMaterialGroupParams);
        MaterialGroup GetMaterialGroup(MaterialGroupParams pIMaterialGroupParams);
        MaterialGroupsParams GetMaterialGroupList();
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.CoreMaterialGroupsServiceDataInterfaces
    /// </summary>
    public enum MaterialGroupsServiceDataInterfaces
    {
        mgsMaterialGroup = 0,
        mgsMaterialGroupsParams = 1,
        mgsMaterialGroupParams = 2,
    }

}
