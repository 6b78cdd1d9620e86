/*
 * Key object for a user group, with settable UserGroupId and UserGroupName, passed to the
 * service's GetUserGroup and DeleteUserGroup.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserGroupParams : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int UserGroupId { get; set; }
        string UserGroupName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
