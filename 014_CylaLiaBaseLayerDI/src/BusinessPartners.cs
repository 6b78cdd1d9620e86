/*
 * Declares one business partner record keyed by the string CardCode. GetByKey loads a record by
 * that code, the settable properties are edited in place, and Add, Update, Remove, Cancel and
 * Close act on the record, each returning int. Child objects such as Addresses, ContactEmployees
 * and the BP... collections have getters only, so callers can't assign new instances. The record
 * is written out as XML through GetAsXML, SaveToFile or SaveXML, and UpdateFromXML takes a file
 * name. Every accessor opts out of PostSharp's Log aspect.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	/// <summary>
	/// Inherits IDisposable, so callers should release each partner object, for example with a
	/// using block, when they are finished with it.
	/// </summary>
	[SAP()]
	public interface BusinessPartners : System.IDisposable, IBaseSap
	{
		
		/// <summary>
		/// Unlike the int keys of the group and business place records, CardCode is a string and
		/// has a setter. GetByKey takes the same kind of string to load an existing record.
		/// </summary>
		string CardCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// An enum type doesn't limit values: (BoCardTypes)99 compiles and can be assigned even if
		/// no member has that number.
		/// </summary>
		BoCardTypes CardType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string CardName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Typed int, the same type that BusinessPartnerGroups.GetByKey takes for a group's Code.
		/// </summary>
		int GroupCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Address, ZipCode, City, County and Country each have a Mail-prefixed twin further down,
		/// and each twin is its own get/set pair.
		/// </summary>
		string Address
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ZipCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string MailAddress
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string MailZipCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Phone1
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Phone2
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Fax
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ContactPerson
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Notes
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int PayTermsGrpCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Amounts here are double, so the arithmetic is binary floating point: 0.1 + 0.2 gives
		/// 0.30000000000000004, and equality checks on amounts need a tolerance.
		/// </summary>
		double CreditLimit
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		double MaxCommitment
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Percent values are plain doubles with no range in the type, so nothing in this contract
		/// rejects a value above 100 or below 0.
		/// </summary>
		double DiscountPercent
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoVatStatus VatLiable
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string FederalTaxID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Yes/no flags in this interface are BoYesNoEnum rather than bool, so they take that
		/// enum's members and not true or false.
		/// </summary>
		BoYesNoEnum DeductibleAtSource
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		double DeductionPercent
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// DateTime is a non-nullable struct, so no date property here can be set to null. An
		/// absent date has to be some actual value, and default(DateTime) equals DateTime.MinValue.
		/// </summary>
		System.DateTime DeductionValidUntil
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int PriceListNum
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		double IntrestRatePercent
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		double CommissionPercent
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int CommissionGroupCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string FreeText
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int SalesPersonCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Currency
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string RateDiffAccount
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Cellular
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int AvarageLate
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string City
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string County
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Country
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string MailCity
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string MailCounty
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string MailCountry
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EmailAddress
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Picture
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DefaultAccount
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DefaultBranch
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DefaultBankCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string AdditionalID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Pager
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// FatherCard is a string, the same type as CardCode. FatherType is set separately as a
		/// BoFatherCardTypes value.
		/// </summary>
		string FatherCard
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string CardForeignName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoFatherCardTypes FatherType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// The getter returns the mapper object itself. Having no setter stops the mapper from
		/// being replaced, but doesn't by itself stop changes made through the mapper.
		/// </summary>
		IArrayMapper<BoYesNoEnum> Properties
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string DeductionOffice
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ExportCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		double MinIntrest
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Typed UserFields here, whereas BusinessPartnerProperty, Campaign,
		/// CampaignBusinessPartner and CampaignItem expose a Fields type under the same name.
		/// </summary>
		UserFields UserFields
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		/// <summary>
		/// CurrentAccountBalance, OpenDeliveryNotesBalance and OpenOrdersBalance are get-only, so
		/// no caller can set them through this interface, and Add or Update carries no value for
		/// them from a caller.
		/// </summary>
		double CurrentAccountBalance
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double OpenDeliveryNotesBalance
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		double OpenOrdersBalance
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		/// <summary>
		/// Child collection with a getter only: the same property returns it, and it can't be
		/// swapped for another instance.
		/// </summary>
		ContactEmployees ContactEmployees
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string VatGroup
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int ShippingType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Password
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Indicator
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string IBAN
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// CreditCardCode is an int but CreditCardNum is a string, so the number keeps leading
		/// zeros that an int would drop, as in "0042" versus 42.
		/// </summary>
		int CreditCardCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string CreditCardNum
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime CreditCardExpiration
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DebitorAccount
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Get-only int, so it can be read but not set.
		/// </summary>
		int OpenOpportunities
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		/// <summary>
		/// Valid, ValidFrom, ValidTo and ValidRemarks form one group, and Frozen, FrozenFrom,
		/// FrozenTo and FrozenRemarks form a parallel one. Each member has its own setter, and the
		/// contract doesn't tie a flag to its dates.
		/// </summary>
		BoYesNoEnum Valid
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Nothing in the types forces ValidFrom to be on or before ValidTo, so code that needs
		/// that order has to compare the two values itself.
		/// </summary>
		System.DateTime ValidFrom
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime ValidTo
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ValidRemarks
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum Frozen
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime FrozenFrom
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime FrozenTo
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string FrozenRemarks
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Get-only DataBrowser; BusinessPartnerGroups and BusinessPlaces expose the same kind of
		/// Browser property.
		/// </summary>
		DataBrowser Browser
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		BPAddresses Addresses
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string Block
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string BillToState
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ExemptNum
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int Priority
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// FormCode1099 is an int and Box1099 a string, so the two take values of different types.
		/// </summary>
		int FormCode1099
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Box1099
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string PeymentMethodCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum BackOrder
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum PartialDelivery
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum BlockDunning
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string BankCountry
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string HouseBank
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string HouseBankCountry
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string HouseBankAccount
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ShipToDefault
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// DunningLevel and DunningDate are get-only, unlike DunningTerm, which callers can set.
		/// </summary>
		int DunningLevel
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		System.DateTime DunningDate
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		BoYesNoEnum CollectionAuthorization
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DME
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string InstructionKey
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum SinglePayment
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ISRBillerID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum PaymentBlock
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ReferenceDetails
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string HouseBankBranch
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string OwnerIDNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Typed int, not string, so it takes a number rather than text.
		/// </summary>
		int PaymentBlockDescription
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string TaxExemptionLetterNum
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		double MaxAmountOfExemption
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime ExemptionValidityDateFrom
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime ExemptionValidityDateTo
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Get-only object of type BPAccountReceivablePayble, reached under the name
		/// AccountRecivablePayables.
		/// </summary>
		BPAccountReceivablePayble AccountRecivablePayables
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string LinkedBusinessPartner
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int LastMultiReconciliationNum
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum Equalization
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum SubjectToWithholdingTax
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string CertificateNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime ExpirationDate
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string NationalInsuranceNum
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum AccrualCriteria
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string WTCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum DeferredTax
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string BillToBuildingFloorRoom
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DownPaymentClearAct
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ChannelBP
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int DefaultTechnician
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string BilltoDefault
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string CustomerBillofExchangDisc
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int Territory
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ShipToBuildingFloorRoom
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string CustomerBillofExchangPres
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// BPPaymentMethods, BPWithholdingTax, BPPaymentDates and BPBankAccounts are all get-only
		/// child objects that callers read and can't assign.
		/// </summary>
		BPPaymentMethods BPPaymentMethods
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		BPWithholdingTax BPWithholdingTax
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		BPPaymentDates BPPaymentDates
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		BPBankAccounts BPBankAccounts
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string ProjectCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string VatGroupLatinAmerica
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DunningTerm
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Website
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string OtherReceivablePayable
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int ClosingDateProcedureNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Profession
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string BillofExchangeonCollection
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoCardCompanyTypes CompanyPrivate
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int LanguageCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string UnpaidBillofExchange
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int WithholdingTaxDeductionGroup
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string BankChargesAllocationCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// An object of type BPFiscalTaxID with no setter, separate from the settable string
		/// FederalTaxID.
		/// </summary>
		BPFiscalTaxID FiscalTaxID
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		BoTaxRoundingRuleTypes TaxRoundingRule
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string CompanyRegistrationNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string VerificationNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		OperationCode347Enum OperationCode347
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum InsuranceOperation347
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// DiscountRelations and EffectiveDiscount both use DiscountGroupRelationsEnum but are
		/// independent properties, each with its own setter.
		/// </summary>
		DiscountGroupBaseObjectEnum DiscountBaseObject
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		DiscountGroupRelationsEnum DiscountRelations
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		DiscountGroups DiscountGroups
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		AssesseeTypeEnum TypeReport
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum ThresholdOverlook
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum SurchargeOverlook
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DownPaymentInterimAccount
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum HierarchicalDeduction
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		ShaamGroupEnum ShaamGroup
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum WithholdingTaxCertified
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum BookkeepingCertified
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string PlanningGroup
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum Affiliate
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Industry is an int while IndustryType is a string; they are two different properties.
		/// </summary>
		int Industry
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string VatIDNum
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DatevAccount
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum DatevFirstDataEntry
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string GTSRegNo
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string GTSBankAccountNo
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string GTSBillingAddrTel
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int ETaxWebSite
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// HouseBankIBAN is get-only, even though HouseBank, HouseBankCountry, HouseBankAccount,
		/// HouseBankBranch and IBAN all have setters.
		/// </summary>
		string HouseBankIBAN
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		int Series
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		AutomaticPostingEnum AutomaticPosting
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string InterestAccount
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string FeeAccount
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int CampaignNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string VATRegistrationNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string RepresentativeName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string IndustryType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string BusinessType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Get-only BPBranchAssignment object; callers can't assign a new one.
		/// </summary>
		BPBranchAssignment BPBranchAssignment
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string AliasName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int DefaultBlanketAgreementNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		DiscountGroupRelationsEnum EffectiveDiscount
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum NoDiscounts
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string GlobalLocationNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDISenderID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDIRecipientID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Typed ResidenceNumberTypeEnum, not string, so it takes enum members.
		/// </summary>
		ResidenceNumberTypeEnum ResidenNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Get-only BPIntrastatExtension object.
		/// </summary>
		BPIntrastatExtension IntrastatExtension
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string UnifiedFederalTaxID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime RelationshipDateFrom
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime RelationshipDateTill
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string RelationshipCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int AttachmentEntry
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		TypeOfOperationEnum TypeOfOperation
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int OwnerCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum EndorsableChecksFromBP
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum AcceptsEndorsedChecks
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum BlockSendingMarketingContent
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Get-only collection that sits next to the settable flag BlockSendingMarketingContent;
		/// each has its own member.
		/// </summary>
		BPBlockSendingMarketingContents BPBlockSendingMarketingContents
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string AgentCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// The EDoc-prefixed members hold their own street, city, country and representative
		/// values, apart from Address, City and Country. EDocBuildingNumber is an int while
		/// EDocStreetNumber is a string.
		/// </summary>
		EDocGenerationTypeEnum EDocGenerationType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocStreet
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocStreetNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int EDocBuildingNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocZipCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocCity
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocCountry
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocDistrict
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocRepresentativeFirstName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocRepresentativeSurname
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocRepresentativeCompany
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocRepresentativeFiscalCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocRepresentativeAdditionalId
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string EDocPECAddress
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string IPACodeForPA
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// UpdateDate, UpdateTime, CreateDate and CreateTime are get-only, and each date and its
		/// time come back as two separate DateTime values.
		/// </summary>
		System.DateTime UpdateDate
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		System.DateTime UpdateTime
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		ExemptionMaxAmountValidationTypeEnum ExemptionMaxAmountValidationType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ECommerceMerchantID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum UseBillToAddrToDetermineTax
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// PriceMode and EffectivePrice use two different enum types, each settable on its own.
		/// </summary>
		PriceModeEnum PriceMode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		EffectivePriceEnum EffectivePrice
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime CreateDate
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		System.DateTime CreateTime
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		BoYesNoEnum UseShippedGoodsAccount
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// DefaultTransporterEntry and DefaultTransporterLineNumber are two separate int setters
		/// that callers assign one at a time.
		/// </summary>
		int DefaultTransporterEntry
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int DefaultTransporterLineNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum FCERelevant
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Takes a file name rather than XML text and returns int, as Add and Update do.
		/// </summary>
		int UpdateFromXML(string FileName);
		
		int Remove();
		
		/// <summary>
		/// Cancel and Close return int, like Add, Update and Remove.
		/// </summary>
		int Cancel();
		
		int Close();
		
		/// <summary>
		/// GetAsXML returns the XML as a string, while SaveToFile and SaveXML take a file name
		/// instead.
		/// </summary>
		string GetAsXML();
		
		void SaveToFile(string FileName);
		
		int Add();
		
		/// <summary>
		/// Returns bool rather than the int that Add and Update return, so the lookup gives a plain
		/// true or false result.
		/// </summary>
		bool GetByKey(string CardCode);
		
		/// <summary>
		/// FileName is passed by ref, so the call may assign a new value to the caller's variable,
		/// and the argument must be an assignable variable, not a literal.
		/// </summary>
		void SaveXML(ref string FileName);
		
		int Update();
	}
}
