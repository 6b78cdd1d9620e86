// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface _GenArrObj
    {
    }

    public partial interface GeneralCollectionParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        GeneralDataParams Item(object vtIndex);
        GeneralDataParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface IGeneralData
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        GeneralDataCollection Child(string bstrDataName);
        dynamic GetProperty(string bstrPropertyName);
        void SetProperty(string bstrPropertyName, object vtValue);
    }

    public partial interface IGeneralDataCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        GeneralData Item(object vtIndex);
        GeneralData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface IGeneralDataParams
    {
        dynamic GetProperty(string bstrPropertyName);
        void SetProperty(string bstrPropertyName, object vtValue);
    }

    public partial interface IGeneralService
    {
        dynamic GetDataInterface(GeneralServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        GeneralDataParams Add(GeneralData pIGeneralData);
        void Update(GeneralData pIGeneralData);
        void Delete(GeneralDataParams pIGeneralDataParams);
        GeneralCollectionParams GetList();
        GeneralData GetByParams(GeneralDataParams pIGeneralDataParams);
        void Cancel(GeneralDataParams pIGeneralDataParams);
        void Close(GeneralDataParams pIGeneralDataParams);
        InvokeParams InvokeMethod(InvokeParams pIInvokeParams, GeneralData pIGeneralData);
        GeneralData DoCommand(GeneralData pGeneralData, string Command_Name);
    }

    public partial interface GeneratedAssets
    {
        int DocEntry { get; }
        int LineNumber { get; set; }
        int VisOrder { get; }
        string AssetCode { get; set; }
        GeneratedAssetStatusEnum Status { get; }
        string Remarks { get; set; }
        string SerialNumber { get; set; }
        int Count { get; }
        double amount { get; }
        double amountSC { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface GetChangeLogParams
    {
        string PrimaryKey { get; set; }
        BoChangeLogEnum Object { get; set; }
        string UDOObjectCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface GLAccount
    {
        string Code { get; set; }
        System.DateTime DueDate { get; set; }
        double Debit { get; set; }
        double Credit { get; set; }
        double SystemDebit { get; set; }
        double SystemCredit { get; set; }
        double ForeignDebit { get; set; }
        double ForeignCredit { get; set; }
        string ForeignCurrency { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface GLAccountAdvancedRule
    {
        int AbsoluteEntry { get; }
        string Period { get; set; }
        System.DateTime BeginningofFinancialYear { get; set; }
        int FinancialYear { get; set; }
        string PeriodName { get; set; }
        BoSubPeriodTypeEnum SubPeriodType { get; set; }
        int NumberOfPeriods { get; set; }
        System.DateTime FromPostingDate { get; set; }
        System.DateTime ToPostingDate { get; set; }
        System.DateTime FromDueDate { get; set; }
        System.DateTime ToDueDate { get; set; }
        System.DateTime FromDocumentDate { get; set; }
        System.DateTime ToDocumentDate { get; set; }
        string ItemCode { get; set; }
        int ItemGroup { get; set; }
        string Warehouse { get; set; }
        int BPGroup { get; set; }
        string FederalTaxID { get; set; }
        string ShipToCountry { get; set; }
        string ShipToState { get; set; }
        string Description { get; set; }
        string Code { get; set; }
        GetGLAccountByEnum GetGLAccountBy { get; set; }
        System.DateTime FromDate { get; set; }
        System.DateTime ToDate { get; set; }
        string ExpensesAccount { get; set; }
        string RevenuesAccount { get; set; }
        string ExemptIncomeAcc { get; set; }
        string InventoryAccount { get; set; }
        string CostAccount { get; set; }
        string TransferAccount { get; set; }
        string VarienceAccount { get; set; }
        string PriceDifferenceAcc { get; set; }
        string NegativeInventoryAdjustmentAccount { get; set; }
        string DecreasingAccount { get; set; }
        string IncreasingAccount { get; set; }
        string ReturningAccount { get; set; }
        string EURevenuesAccount { get; set; }
        string EUExpensesAccount { get; set; }
        string ForeignRevenueAcc { get; set; }
        string ForeignExpensAcc { get; set; }
        string PurchaseAcct { get; set; }
        string PAReturnAcct { get; set; }
        string PurchaseOffsetAcct { get; set; }
        string ExchangeRateDifferencesAcct { get; set; }
        string GoodsClearingAcct { get; set; }
        string GLDecreaseAcct { get; set; }
        string GLIncreaseAcct { get; set; }
        string WipAccount { get; set; }
        string WipVarianceAccount { get; set; }
        string WipOffsetProfitAndLossAccount { get; set; }
        string InventoryOffsetProfitAndLossAccount { get; set; }
        string StockInflationAdjustAccount { get; set; }
        string StockInflationOffsetAccount { get; set; }
        string CostInflationAccount { get; set; }
        string CostInflationOffsetAccount { get; set; }
        string ExpenseClearingAct { get; set; }
        string ExpenseOffsettingAccount { get; set; }
        string StockInTransitAccount { get; set; }
        string ShippedGoodsAccount { get; set; }
        string VATInRevenueAccount { get; set; }
        string SalesCreditAcc { get; set; }
        string PurchaseCreditAcc { get; set; }
        string ExemptedCredits { get; set; }
        string SalesCreditForeignAcc { get; set; }
        string ForeignPurchaseCreditAcc { get; set; }
        string SalesCreditEUAcc { get; set; }
        string EUPurchaseCreditAcc { get; set; }
        string PurchaseBalanceAccount { get; set; }
        string WHIncomingCenvatAccount { get; set; }
        string WHOutgoingCenvatAccount { get; set; }
        BoYesNoEnum IsActive { get; set; }
        BoBusinessPartnerTypes BusinessPartnerType { get; set; }
        string VatGroup { get; set; }
        string BPCode { get; set; }
        int Usage { get; set; }
        string UDF1 { get; set; }
        string UDF2 { get; set; }
        string UDF3 { get; set; }
        string UDF4 { get; set; }
        string UDF5 { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface GLAccountAdvancedRuleParams
    {
        int AbsoluteEntry { get; set; }
        string Period { get; set; }
        string Code { get; set; }
        string ItemCode { get; set; }
        int ItemGroup { get; set; }
        string Warehouse { get; set; }
        int BPGroup { get; set; }
        string FederalTaxID { get; set; }
        string ShipToCountry { get; set; }
        string ShipToState { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface GLAccountAdvancedRuleParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        GLAccountAdvancedRuleParams Item(object vtIndex);
        GLAccountAdvancedRuleParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface GLAccountAdvancedRulesService
    {
        dynamic GetDataInterface(GLAccountAdvancedRulesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        GLAccountAdvancedRule Get(GLAccountAdvancedRuleParams pIGLAccountAdvancedRuleParams);
        GLAccountAdvancedRuleParams Add(GLAccountAdvancedRule pIGLAccountAdvancedRule);
        void Update(GLAccountAdvancedRule pIGLAccountAdvancedRule);
        void Delete(GLAccountAdvancedRuleParams pIGLAccountAdvancedRuleParams);
        GLAccountAdvancedRuleParamsCollection GetList();
    }

    public partial interface GLAccounts
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        GLAccount Item(object vtIndex);
        GLAccount Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface GovPayCode
    {
        int AbsId { get; }
        string Code { get; set; }
        string Description { get; set; }
        BoYesNoEnum StateTax { get; set; }
        GovPayCodePeriodicityEnum Periodicity { get; set; }
        GovPayCodeAuthorities Authorities { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface GovPayCodeAuthorities
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        GovPayCodeAuthority Item(object vtIndex);
        GovPayCodeAuthority Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface GovPayCodeAuthority
    {
        int AbsId { get; }
        int BPLID { get; set; }
        string State { get; set; }
        string CardCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface GovPayCodeParams
    {
        int AbsId { get; set; }
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface GovPayCodeParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        GovPayCodeParams Item(object vtIndex);
        GovPayCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface GovPayCodesService
    {
        dynamic GetDataInterface(GovPayCodesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        GovPayCodeParams Add(GovPayCode pIGovPayCode);
        void Update(GovPayCode pIGovPayCode);
        void Delete(GovPayCodeParams pIGovPayCodeParams);
        GovPayCode Get(GovPayCodeParams pIGovPayCodeParams);
        GovPayCodeParamsCollection GetList();
    }

    public partial interface GTIParams
    {
        string InboundFile { get; set; }
        int AbsEntry { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface GTIParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        GTIParams Item(object vtIndex);
        GTIParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface GTIsService
    {
        dynamic GetDataInterface(GTIsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        GTIParamsCollection Import(GTIParams pIGTIParams);
    }

    public enum GeneralServiceDataInterfaces
    {
        gsGeneralDataCollection,
        gsGeneralData,
        gsGeneralCollectionParams,
        gsGeneralDataParams,
        gsInvokeParams,
    }

    public enum GeneratedAssetStatusEnum
    {
        gasOpen,
        gasClosed,
    }

    public enum GetGLAccountByEnum
    {
        gglab_General,
        gglab_Warehouse,
        gglab_ItemGroup,
    }

    public enum GLAccountAdvancedRulesServiceDataInterfaces
    {
        glaarsGLAccountAdvancedRule,
        glaarsGLAccountAdvancedRuleParamsCollection,
        glaarsGLAccountAdvancedRuleParams,
    }

    public enum GovPayCodePeriodicityEnum
    {
        gpcpMonth,
        gpcpQuarter,
        gpcpHalfMonth,
        gpcpTenDays,
    }

    public enum GovPayCodesServiceDataInterfaces
    {
        gpcsGovPayCode,
        gpcsGovPayCodeParamsCollection,
        gpcsGovPayCodeParams,
    }

    public enum GroupingMethodEnum
    {
        gmPerInvoice,
        gmPerDunningLevel,
        gmPerBP,
    }

    public enum GSTTaxCategoryEnum
    {
        gtc_Regular,
        gtc_NilRated,
        gtc_Exempt,
    }

    public enum GSTTransactionTypeEnum
    {
        gsttrantyp_BillOfSupply,
        gsttrantyp_GSTTaxInvoice,
        gsttrantyp_GSTDebitMemo,
    }

    public enum GTIsServiceDataInterfaces
    {
        gtisGTIParamsCollection,
        gtisGTIParams,
    }

    public enum GTSResponseToExceedingEnum
    {
        Block,
        Split,
    }
}
