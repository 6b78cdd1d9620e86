/*
 * Declares one business place record, keyed by the get-only int BPLID. GetByKey loads a record by
 * that id, and Add, Update and Remove return int. The settable scalar properties hold names, tax
 * identifiers, codes and an address. IENumbers and TributaryInfos are cursor-style child sets with
 * getters only, and the record can be written out as XML through GetAsXML, SaveToFile or SaveXML.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface BusinessPlaces : System.IDisposable, IBaseSap
	{
		
		DataBrowser Browser
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		UserFields UserFields
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		/// <summary>
		/// Get-only, so a place's id can't be reassigned through this contract. GetByKey takes the
		/// same int to load a record.
		/// </summary>
		int BPLID
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string BPLName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// BPLNameForeign and Addressforeign are separate settable strings next to BPLName and
		/// Address.
		/// </summary>
		string BPLNameForeign
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string VATRegNum
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string RepName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Industry
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Business
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Address
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Addressforeign
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// MainBPL and Disabled are BoYesNoEnum flags, each with its own setter.
		/// </summary>
		BoYesNoEnum MainBPL
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string TaxOfficeNo
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum Disabled
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Get-only child set; rows are added, chosen and deleted through its own Add,
		/// SetCurrentLine and Delete.
		/// </summary>
		BusinessPlaceIENumbers IENumbers
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		/// <summary>
		/// The four Default... values are plain strings, so nothing in the type ties them to
		/// existing customer, vendor, warehouse or tax records.
		/// </summary>
		string DefaultCustomerID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DefaultVendorID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DefaultWarehouseID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string DefaultTaxCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string TaxOffice
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// FederalTaxID, FederalTaxID2 and FederalTaxID3 are three independent strings.
		/// </summary>
		string FederalTaxID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string FederalTaxID2
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string FederalTaxID3
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string AdditionalIdNumber
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// These codes are ints, while CreditContributionOriginCode and IPIPeriodCode between them
		/// are strings.
		/// </summary>
		int NatureOfCompanyCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int EconomicActivityTypeCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string CreditContributionOriginCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string IPIPeriodCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int CooperativeAssociationTypeCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int ProfitTaxationCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int CompanyQualificationCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int DeclarerTypeCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string PreferredStateCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Street through Country form the place's address as separate settable strings, with
		/// StreetNo and Building kept apart from Street.
		/// </summary>
		string AddressType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Street
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string StreetNo
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Building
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
		
		string Block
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
		
		string State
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
		
		string AliasName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string CommercialRegister
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Non-nullable DateTime, so an unknown date can't be stored as null.
		/// </summary>
		System.DateTime DateOfIncorporation
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string SPEDProfile
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int EnvironmentType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum Opting4ICMS
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Get-only child set of tributary entries with its own cursor and Add and Delete.
		/// </summary>
		BusinessPlaceTributaryInfos TributaryInfos
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string PaymentClearingAccount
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
		
		string DefaultResourceWarehouseID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		void SaveToFile(string bstrFileName);
		
		/// <summary>
		/// The file name is passed by ref, so the call may overwrite the caller's variable, and the
		/// caller must pass a variable.
		/// </summary>
		void SaveXML(ref string pbstrFileName);
		
		string GetAsXML();
		
		/// <summary>
		/// Returns bool, unlike the int results of Update, Add and Remove.
		/// </summary>
		bool GetByKey(int lBplId);
		
		int Update();
		
		int Add();
		
		int Remove();
	}
}
