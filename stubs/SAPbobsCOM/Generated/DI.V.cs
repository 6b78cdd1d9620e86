// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface ValidValue
    {
        string Value { get; }
        string Description { get; }
    }

    public partial interface ValidValues
    {
        int Count { get; }
        ValidValue Item(object Index);
    }

    public partial interface IValidValuesMD
    {
        int Count { get; }
        string Value { get; set; }
        string Description { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }

    public partial interface ValueMappingCommunicationData
    {
        int AbsEntry { get; set; }
        int ThirdPartySystemId { get; set; }
        int ObjectID { get; set; }
        VMCommunicationTypeEnum CommunicationType { get; set; }
        DateTime StartDate { get; set; }
        int StartTime { get; set; }
        DateTime EndDate { get; set; }
        int EndTime { get; set; }
        string Message { get; set; }
        VMCommunicationStatusEnum Status { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ValueMappingCommunicationParams
    {
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ValueMappingCommunicationService
    {
        dynamic GetDataInterface(ValueMappingCommunicationServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ValueMappingCommunicationData GetVMCommunicationObject(ValueMappingCommunicationParams pIValueMappingCommunicationParams);
        ValueMappingCommunicationParams AddVMCommunicationObject(ValueMappingCommunicationData pIValueMappingCommunicationData);
        void UpdateVMCommunicationObject(ValueMappingCommunicationData pIValueMappingCommunicationData);
    }

    public partial interface ValueMappingParams
    {
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ValueMappingService
    {
        dynamic GetDataInterface(ValueMappingServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        VM_B1ValuesData GetVMObject(ValueMappingParams pIValueMappingParams);
        ValueMappingParams AddVMObject(VM_B1ValuesData pIVM_B1ValuesData);
        void UpdateVMObject(VM_B1ValuesData pIVM_B1ValuesData);
        void RemoveVMObject(ValueMappingParams pIValueMappingParams);
        VM_B1ValuesCollection GetMappedB1Value(VM_B1ValuesData pIVM_B1ValuesData);
        VM_ThirdPartyValuesCollection GetThirdPartyValuesForB1Value(VM_B1ValuesData pIVM_B1ValuesData);
        void RemoveMappedValue(VM_ThirdPartyValuesData pIVM_ThirdPartyValuesData);
    }

    public partial interface VatGroups
    {
        BoVatCategoryEnum Category { get; set; }
        string TaxAccount { get; set; }
        BoYesNoEnum EU { get; set; }
        string TriangularDeal { get; set; }
        BoYesNoEnum AcquisitionReverse { get; set; }
        Report349CodeListEnum Report349Code { get; set; }
        string VATInRevenueAccount { get; set; }
        string DownPaymentTaxOffsetAccount { get; set; }
        string CashDiscountAccount { get; set; }
        string VATDeductibleAccount { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        string Code { get; set; }
        string Name { get; set; }
        string VatCorrection { get; set; }
        VatGroups_Lines VatGroups_Lines { get; }
        string EqualizationTaxAccount { get; set; }
        string ServiceSupply { get; set; }
        BoYesNoEnum Inactive { get; set; }
        TaxTypeBlackListEnum TaxTypeBlackList { get; set; }
        int Update();
        int Remove();
        string GetAsXML();
        void SaveToFile(string FileName);
        double NonDeduct { get; set; }
        string AcquisitionTax { get; set; }
        string GoodsShipment { get; set; }
        string NonDeductAcc { get; set; }
        string DeferredTaxAcc { get; set; }
        BoYesNoEnum Correction { get; set; }
        VatGroupsTaxRegionEnum TaxRegion { get; set; }
        BoYesNoEnum ExcludedTaxSummary { get; set; }
        bool GetByKey(string bstrGroupCode);
        void SaveXML(ref string FileName);
        int Add();
    }

    public partial interface VatGroups_Lines
    {
        UserFields UserFields { get; }
        int Count { get; }
        DateTime Effectivefrom { get; set; }
        double Rate { get; set; }
        double EqualizationTax { get; set; }
        int DatevCode { get; set; }
        void SetCurrentLine(Int32 LineNum);
        void Add();
    }

    public partial interface VM_B1ValuesCollection
    {
        int Count { get; }
        VM_B1ValuesData Item(object vtIndex);
        VM_B1ValuesData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface VM_B1ValuesData
    {
        int AbsEntry { get; }
        int ObjectID { get; set; }
        string ObjectAbsEntry { get; set; }
        VM_ThirdPartyValuesCollection VM_ThirdPartyValuesCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface VM_ThirdPartyValuesCollection
    {
        int Count { get; }
        VM_ThirdPartyValuesData Item(object vtIndex);
        VM_ThirdPartyValuesData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface VM_ThirdPartyValuesData
    {
        int AbsEntry { get; }
        int LineId { get; }
        int ThirdPartySystemId { get; set; }
        string ThirdPartyValue { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public enum ValueMappingCommunicationServiceDataInterfaces
    {
        vmcsValueMappingCommunicationData = 0,
        vmcsValueMappingCommunicationParams = 1,
    }

    public enum ValueMappingServiceDataInterfaces
    {
        vmsVM_B1ValuesCollection = 0,
        vmsVM_B1ValuesData = 1,
        vmsVM_ThirdPartyValuesCollection = 2,
        vmsVM_ThirdPartyValuesData = 3,
        vmsValueMappingParams = 4,
    }

    public enum VatGroupsTaxRegionEnum
    {
        vtr_Default = 0,
    }

    public enum ViewStyleTypeEnum
    {
        vst_Default = 0,
    }

    public enum VMCommunicationStatusEnum
    {
        vmcs_Pending = 0,
        vmcs_Error = 1,
        vmcs_Successful = 2,
        vmcs_New = 3,
        vmcs_Rejected = 4,
    }

    public enum VMCommunicationTypeEnum
    {
        vmct_MasterData = 0,
        vmct_Transaction = 1,
    }
}
