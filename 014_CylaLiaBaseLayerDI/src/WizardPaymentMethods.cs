/*
 * Declares a payment method record keyed by a string: GetByKey takes the code, and Add, Update and
 * Remove return an int. SaveToFile, SaveXML and GetAsXML write the record as XML. Most settings
 * are BoYesNoEnum switches for checks, blocking, grouping and posting, alongside enums for payment
 * type, means, due date selection and direct debit, plus bank, account, format and instruction
 * strings.
 */
namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WizardPaymentMethods : System.IDisposable, IBaseSap
	{
		#region Public properties

		DataBrowser Browser { get; }

		UserFields UserFields { get; }

		/// <summary>
		/// PaymentMethodCode is a string, the same type that GetByKey takes.
		/// </summary>
		string PaymentMethodCode { get; set; }

		string Description { get; set; }

		BoPaymentTypeEnum Type { get; set; }

		BoPaymentMeansEnum PaymentMeans { get; set; }

		BoYesNoEnum CheckAddress { get; set; }

		BoYesNoEnum CheckBankDetails { get; set; }

		BoYesNoEnum CollectionAuthorizationCheck { get; set; }

		BoYesNoEnum BlockForeignPayment { get; set; }

		BoYesNoEnum BlockForeignBank { get; set; }

		/// <summary>
		/// CurrencyRestriction is a yes-or-no flag, and the matching CurrencyRestrictions object
		/// further down is get-only.
		/// </summary>
		BoYesNoEnum CurrencyRestriction { get; set; }

		BoYesNoEnum PostOfficeBank { get; set; }

		/// <summary>
		/// MinimumAmount and MaximumAmount are plain doubles, and this interface does not require
		/// one to be below the other.
		/// </summary>
		double MinimumAmount { get; set; }

		double MaximumAmount { get; set; }

		string DefaultBank { get; set; }

		/// <summary>
		/// UserSignature, CreationDate, GLAccount, Branch and BankAccountKey have no setters in
		/// this interface.
		/// </summary>
		int UserSignature { get; }

		System.DateTime CreationDate { get; }

		string BankCountry { get; set; }

		string DefaultAccount { get; set; }

		string GLAccount { get; }

		string Branch { get; }

		string KeyCode { get; set; }

		string TransactionType { get; set; }

		string Format { get; set; }

		BoYesNoEnum AgentCollection { get; set; }

		BoYesNoEnum SendforAcceptance { get; set; }

		BoYesNoEnum GroupByDate { get; set; }

		string DepositNorm { get; set; }

		BoYesNoEnum DebitMemo { get; set; }

		BoYesNoEnum GroupByPaymentReference { get; set; }

		BoYesNoEnum GroupInvoicesbyPay { get; set; }

		BoDueDateEnum DueDateSelection { get; set; }

		int PaymentTermsCode { get; set; }

		BoYesNoEnum PosttoGLInterimAccount { get; set; }

		int BankAccountKey { get; }

		CurrencyRestrictions CurrencyRestrictions { get; }

		string DocType { get; set; }

		string Accepted { get; set; }

		string PortfolioID { get; set; }

		string CurCode { get; set; }

		string Instruction1 { get; set; }

		string Instruction2 { get; set; }

		string PaymentPlace { get; set; }

		string BarcodeDll { get; set; }

		BoYesNoEnum Active { get; set; }

		BoYesNoEnum GroupInvoicesByPayToBank { get; set; }

		BoYesNoEnum GroupInvoicesByCurrency { get; set; }

		double BankChargeRate { get; set; }

		string ReportCode { get; set; }

		string CancelInstruction { get; set; }

		string OccurenceCode { get; set; }

		string MovementCode { get; set; }

		DirectDebitTypeEnum DirectDebit { get; set; }

		#endregion

		#region Public methods

		/// <param name="bstrFileName">System.String</param>
		void SaveToFile(string bstrFileName);

		/// <param name="pbstrFileName">Object reference parameter</param>
		void SaveXML(ref string pbstrFileName);

		/// <returns>System.String</returns>
		string GetAsXML();

		/// <param name="bstrCode">System.String</param>
		/// <returns>System.Boolean</returns>
		bool GetByKey(string bstrCode);

		/// <returns>System.Int32</returns>
		int Add();

		/// <returns>System.Int32</returns>
		int Update();

		/// <returns>System.Int32</returns>
		int Remove();

		#endregion
	}
}
