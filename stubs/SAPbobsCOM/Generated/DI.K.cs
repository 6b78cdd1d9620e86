// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface KnowledgeBaseSolutions
    {
        UserFields UserFields { get; }
        string ItemCode { get; set; }
        int Status { get; set; }
        int Owner { get; }
        int CreatedBy { get; }
        System.DateTime CreationDate { get; }
        int LastUpdatedBy { get; }
        System.DateTime LastUpdateDate { get; }
        string Solution { get; set; }
        string Symptom { get; set; }
        string Cause { get; set; }
        string Description { get; set; }
        Attachments Attachments { get; }
        DataBrowser Browser { get; }
        int SolutionCode { get; }
        int AttachmentEntry { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(int SolutionCode);
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface KPI
    {
        string KPICode { get; set; }
        string KPIName { get; set; }
        KPITypeEnum KPIType { get; set; }
        int NumberOfColumns { get; set; }
        KPI_ItemLines KPI_ItemLines { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface KPI_ItemLine
    {
        string KPICode { get; }
        int KPILineNumber { get; }
        string KPIName { get; set; }
        double KPIValue1 { get; set; }
        double KPIValue2 { get; set; }
        double KPIValue3 { get; set; }
        double KPIValue4 { get; set; }
        double KPIValue5 { get; set; }
        double KPIValue6 { get; set; }
        double KPIValue7 { get; set; }
        double KPIValue8 { get; set; }
        double KPIValue9 { get; set; }
        double KPIValue10 { get; set; }
        double KPIValue11 { get; set; }
        double KPIValue12 { get; set; }
        double KPIValue13 { get; set; }
        double KPIValue14 { get; set; }
        double KPIValue15 { get; set; }
        double KPIValue16 { get; set; }
        double KPIValue17 { get; set; }
        double KPIValue18 { get; set; }
        double KPIValue19 { get; set; }
        double KPIValue20 { get; set; }
        double KPIValue21 { get; set; }
        double KPIValue22 { get; set; }
        double KPIValue23 { get; set; }
        double KPIValue24 { get; set; }
        double KPIValue25 { get; set; }
        double KPIValue26 { get; set; }
        double KPIValue27 { get; set; }
        double KPIValue28 { get; set; }
        double KPIValue29 { get; set; }
        double KPIValue30 { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface KPI_ItemLines
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        KPI_ItemLine Item(object vtIndex);
        KPI_ItemLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface KPIParams
    {
        string KPICode { get; set; }
        string KPIName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface KPIsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        KPIParams Item(object vtIndex);
        KPIParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface KPIsService
    {
        dynamic GetDataInterface(KPIsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        KPIParams Add(KPI pIKPI);
        void Update(KPI pIKPI);
        void Delete(KPIParams pIKPIParams);
        KPI Get(KPIParams pIKPIParams);
        KPIsParams GetList();
    }

    public enum KPIsServiceDataInterfaces
    {
        kpisKPI = 0,
        kpisKPIsParams = 1,
        kpisKPIParams = 2,
    }

    public enum KPITypeEnum : int
    {
        asSingle,
        asQuarterly,
        asMonthly,
        asMultiple,
    }
}
