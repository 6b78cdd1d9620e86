/*
 * User group with name, description, category, start and due dates and a TPLId, plus XML load and
 * save.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserGroup : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string UserGroupDec { get; set; }
        string UserGroupName { get; set; }
        /// <summary>
        /// UserGroupId is get-only here but settable on UserGroupParams, the key type the service
        /// takes.
        /// </summary>
        int UserGroupId { get; }
        DateTime StartDate { get; set; }
        DateTime DueDate { get; set; }
        UserGroupCategoryEnum UserGroupType { get; set; }
        int TPLId { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
