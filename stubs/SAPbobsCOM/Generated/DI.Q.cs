// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface QueryAuthGroup
    {
        string AuthGroupCode { get; set; }
        string AuthGroupDes { get; set; }
        int AuthGroupId { get; }
        CategoryGroupCollection CategoryGroupCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface QueryAuthGroupCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        QueryAuthGroup Item(object vtIndex);
        QueryAuthGroup Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface QueryAuthGroupParams
    {
        int AuthGroupId { get; set; }
        string AuthGroupCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface QueryAuthGroupService
    {
        dynamic GetDataInterface(QueryAuthGroupServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        QueryAuthGroup AddQueryAuthGroup(QueryAuthGroup pIQueryAuthGroup);
        QueryAuthGroup GetQueryAuthGroup(QueryAuthGroupParams pIQueryAuthGroupParams);
        QueryAuthGroupCollection GetQueryAuthGroupList();
        void UpdateQueryAuthGroup(QueryAuthGroup pIQueryAuthGroup);
        void RemoveQueryAuthGroup(QueryAuthGroupParams pIQueryAuthGroupParams);
    }

    public partial interface QueryCategories
    {
        int Code { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        string Name { get; set; }
        string Permissions { get; set; }
        int Add();
        int Update();
        bool GetByKey(int lID);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface Queue
    {
        string QueueID { get; set; }
        string Description { get; set; }
        BoYesNoEnum Inactive { get; set; }
        int QueueManager { get; set; }
        string QueueEmail { get; set; }
        QueueMembers QueueMembers { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(string bstrQueueID);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface QueueMembers
    {
        string QueueID { get; set; }
        int MemberUserID { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public enum QueryAuthGroupServiceDataInterfaces : int
    {
        qagsQueryAuthGroupParams = 0,
        qagsQueryAuthGroupCollection = 1,
        qagsQueryAuthGroup = 2,
        qagsCategoryGroupCollection = 3,
        qagsCategoryGroup = 4,
    }
}
