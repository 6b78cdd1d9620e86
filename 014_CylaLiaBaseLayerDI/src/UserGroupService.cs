/*
 * Service for user groups. AddUserGroup returns a UserGroupParams key that GetUserGroup and
 * DeleteUserGroup take. GetUserGroupList returns the UserGroupsParams collection, whose name
 * differs from the singular key by one letter.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserGroupService : IDisposable, IBaseSap
    {
        UserGroupParams AddUserGroup(UserGroup pIUserGroup);
        void DeleteUserGroup(UserGroupParams pIUserGroupParams);
        UserGroupsParams GetUserGroupList();
        object GetDataInterface(UserGroupServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        UserGroup GetUserGroup(UserGroupParams pIUserGroupParams);
        void UpdateUserGroup(UserGroup pIUserGroup);
    }
}
