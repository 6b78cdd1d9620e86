// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface OccurenceCode
    {
        int AbsEntry { get; }
        string Code { get; set; }
        string Description { get; set; }
        string Note { get; set; }
        BoBoeStatus RequestedBoeStatus { get; set; }
        BoYesNoEnum IsMovement { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface OccurenceCodeParams
    {
        int AbsEntry { get; set; }
        string Code { get; set; }
        string Description { get; }
        string Note { get; }
        BoBoeStatus RequestedBoeStatus { get; }
        BoYesNoEnum IsMovement { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface OccurenceCodeParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        OccurenceCodeParams Item(object vtIndex);
        OccurenceCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface OccurrenceCodesService
    {
        dynamic GetDataInterface(OccurrenceCodesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        OccurenceCodeParams Add(OccurenceCode pIOccurenceCode);
        void Update(OccurenceCode pIOccurenceCode);
        void Delete(OccurenceCodeParams pIOccurenceCodeParams);
        OccurenceCode Get(OccurenceCodeParams pIOccurenceCodeParams);
        OccurenceCodeParamsCollection GetList();
    }

    public partial interface OpenningBalanceAccount
    {
        string OpenBalanceAccount { get; set; }
        DateTime Date { get; set; }
        string Ref1 { get; set; }
        string Ref2 { get; set; }
        string Details { get; set; }
        int BPLID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface OriginalItem
    {
        string ItemCode { get; set; }
        string ItemName { get; }
        AlternativeItems AlternativeItems { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface OriginalItemParams
    {
        string ItemCode { get; set; }
        string ItemName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public enum OccurrenceCodesServiceDataInterfaces
    {
        ocsOccurenceCode,
        ocsOccurenceCodeParamsCollection,
        ocsOccurenceCodeParams,
    }

    public enum OperationCode347Enum
    {
        ocGoodsOrServiciesAcquisitions,
        ocPublicEntitiesAcquisitions,
        ocTravelAgenciesPurchases,
        ocSalesOrServicesRevenues,
        ocPublicSubsidies,
        ocTravelAgenciesSales,
    }

    public enum OperationCodeTypeEnum
    {
        octSummaryInvoicesEntry,
        octSummaryReceiptsEntry,
        octInvoicewithSeveralVATRates,
        octCorrectionInvoice,
        octDueVATPendingInvoiceIssuance,
        octExpensesIncurredbyTravelAgentforCustomers,
        octSpecialRegulationforVATGroup,
        octSpecialRegulationforGoldInvestment,
        octReverseChargeProcedure,
        octUnsummarizedReceipts,
        octIdentificationofErrorTransactions,
        octTransactionswithEntrepreneursIssuingReceiptsforAgriculturalCompensation,
        octServiceInvoicingbyTravelAgenciesonBehalfofThirdParties,
        octBusinessOfficeRental,
        octSubsidies,
        octIncomingPaymentsforIndustrialandIntellectualPropertyRights,
        octInsuranceTransactions,
        octPurchasesfromTravelAgencies,
        octTransactionsSubjecttoProductionServiceandImportTaxesinCeutaandMelilla,
    }

    public enum OpportunityTypeEnum
    {
        boOpSales = 1,
        boOpPurchasing = 2,
    }
}
