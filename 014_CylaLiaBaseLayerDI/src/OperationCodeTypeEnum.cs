/*
 * Nineteen operation code types are numbered 0 to 18 in declared order, from
 * octSummaryInvoicesEntry at 0 to the Ceuta and Melilla member at 18. The numbers come only from
 * position, so inserting a member shifts every later value.
 */
namespace CylaLia.BaseLayer.DI {
	public enum OperationCodeTypeEnum {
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
		octTransactionsSubjecttoProductionServiceandImportTaxesinCeutaandMelilla
	}
}
