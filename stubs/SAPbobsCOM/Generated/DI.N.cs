// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface NatureOfAssessee
    {
        int AbsEntry { get; }
        string Code { get; set; }
        string Description { get; set; }
        AssesseeTypeEnum AssesseeType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface NatureOfAssesseeParams
    {
        int AbsEntry { get; set; }
        string Code { get; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface NatureOfAssesseesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        NatureOfAssesseeParams Item(object vtIndex);
        NatureOfAssesseeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface NatureOfAssesseesService
    {
        dynamic GetDataInterface(NatureOfAssesseesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        NatureOfAssesseeParams AddNatureOfAssessee(NatureOfAssessee pINatureOfAssessee);
        void UpdateNatureOfAssessee(NatureOfAssessee pINatureOfAssessee);
        void DeleteNatureOfAssessee(NatureOfAssesseeParams pINatureOfAssesseeParams);
        NatureOfAssessee GetNatureOfAssessee(NatureOfAssesseeParams pINatureOfAssesseeParams);
        NatureOfAssesseesParams GetNatureOfAssesseeList();
    }

    public partial interface NCMCodeSetup
    {
        int AbsEntry { get; }
        string NCMCode { get; set; }
        string Description { get; set; }
        string GroupCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface NCMCodeSetupParams
    {
        int AbsEntry { get; set; }
        string NCMCode { get; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface NCMCodeSetupParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        NCMCodeSetupParams Item(object vtIndex);
        NCMCodeSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface NCMCodesSetupService
    {
        dynamic GetDataInterface(NCMCodesSetupServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        NCMCodeSetupParams AddNCMCodeSetup(NCMCodeSetup pINCMCodeSetup);
        void UpdateNCMCodeSetup(NCMCodeSetup pINCMCodeSetup);
        void DeleteNCMCodeSetup(NCMCodeSetupParams pINCMCodeSetupParams);
        NCMCodeSetup GetNCMCodeSetup(NCMCodeSetupParams pINCMCodeSetupParams);
        NCMCodeSetupParamsCollection GetNCMCodeSetupList();
    }

    public partial interface NFModel
    {
        string AbsEntry { get; }
        string NFMName { get; set; }
        string NFMDescription { get; set; }
        string NFMCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface NFModelParams
    {
        string AbsEntry { get; set; }
        string NFMName { get; }
        string NFMDescription { get; }
        string NFMCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface NFModelsParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        NFModelParams Item(object vtIndex);
        NFModelParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface NFModelsService
    {
        dynamic GetDataInterface(NFModelsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        NFModelParams Add(NFModel pINFModel);
        void Update(NFModel pINFModel);
        void Delete(NFModelParams pINFModelParams);
        NFModel Get(NFModelParams pINFModelParams);
        NFModelsParams GetList();
    }

    public partial interface NFTaxCategoriesService
    {
        dynamic GetDataInterface(NFTaxCategoriesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        NFTaxCategoryParams Add(NFTaxCategory pINFTaxCategory);
        void Update(NFTaxCategory pINFTaxCategory);
        void Delete(NFTaxCategoryParams pINFTaxCategoryParams);
        NFTaxCategory Get(NFTaxCategoryParams pINFTaxCategoryParams);
        NFTaxCategoryParamsCollection GetList();
    }

    public partial interface NFTaxCategory
    {
        int AbsId { get; }
        string Code { get; set; }
        BoYesNoEnum Locked { get; set; }
        int GPCId { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface NFTaxCategoryParams
    {
        int AbsId { get; set; }
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface NFTaxCategoryParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        NFTaxCategoryParams Item(object vtIndex);
        NFTaxCategoryParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface NotaFiscalCFOP
    {
        UserFields UserFields { get; }
        string Description { get; set; }
        string Code { get; set; }
        string Application { get; set; }
        DataBrowser Browser { get; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int ID);
        string GetAsXML();
        void SaveXML(ref string FileName);
        void SaveToFile(string FileName);
    }

    public partial interface NotaFiscalCST
    {
        UserFields UserFields { get; }
        string Code { get; set; }
        string Situation { get; set; }
        DataBrowser Browser { get; }
        int TaxCategory { get; set; }
        string CSTCodeOutgoing { get; set; }
        string DescriptionOutgoing { get; set; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int ID);
        string GetAsXML();
        void SaveXML(ref string FileName);
        void SaveToFile(string FileName);
    }

    public partial interface NotaFiscalUsage
    {
        UserFields UserFields { get; }
        int ID { get; }
        string Usage { get; set; }
        DataBrowser Browser { get; }
        string IncomingInStateCFOPCode { get; set; }
        string IncomingOutStateCFOPCode { get; set; }
        string IncomingImportCFOPCode { get; set; }
        string OutgoingInStateCFOPCode { get; set; }
        string OutgoingOutStateCFOPCode { get; set; }
        string OutgoingExportCFOPCode { get; set; }
        string Description { get; set; }
        BoYesNoEnum ThirdParty { get; set; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int ID);
        string GetAsXML();
        void SaveXML(ref string FileName);
        void SaveToFile(string FileName);
    }

    public enum NatureOfAssesseesServiceDataInterfaces
    {
        noasNatureOfAssessee,
        noasNatureOfAssesseesParams,
        noasNatureOfAssesseeParams,
    }

    public enum NCMCodesSetupServiceDataInterfaces
    {
        ncmcssNCMCodeSetup,
        ncmcssNCMCodeSetupParamsCollection,
        ncmcssNCMCodeSetupParams,
    }

    public enum NFModelsServiceDataInterfaces
    {
        nfmsNFModel,
        nfmsNFModelsParams,
        nfmsNFModelParams,
    }

    public enum NFTaxCategoriesServiceDataInterfaces
    {
        nftcsNFTaxCategory,
        nftcsNFTaxCategoryParamsCollection,
        nftcsNFTaxCategoryParams,
    }
}
