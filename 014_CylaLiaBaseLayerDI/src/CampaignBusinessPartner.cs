/*
 * Declares one business partner line of a campaign, with an XML round trip. Its keys and some
 * descriptive values are get-only, while the contact, address, response, document and activity
 * values are settable. The line links to a document through DocType and DocEntry, and an activity
 * can be assigned through AssignTo and AssignName.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface CampaignBusinessPartner : System.IDisposable, IBaseSap
	{
		
		/// <summary>
		/// CampaignNumber and CampaignLineNumber are get-only, so a line can't be moved to another
		/// campaign or line number through this contract.
		/// </summary>
		int CampaignNumber
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		int CampaignLineNumber
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string BPCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string BPName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// BPGroupName, BPIndustryName and BPStatus are get-only strings, unlike BPCode and BPName,
		/// which callers can set.
		/// </summary>
		string BPGroupName
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string BPIndustryName
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string BPStatus
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		/// <summary>
		/// The Contact... strings are each settable on their own, and nothing in the types links
		/// them to ContactCode.
		/// </summary>
		string ContactCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ContactTitle
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ContactPosition
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ContactEmail
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ContactTelephone
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ContactMobile
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ContactFax
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ContactAddress
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum Response
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int RelatedSalesOpportunity
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Street through Building, together with StreetNo, AddressID, AddressType and the
		/// AddressName values, are separate settable strings and not one address object.
		/// </summary>
		string Street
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
		
		string ZipCode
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
		
		string State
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
		
		string Building
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// DocType and DocEntry are settable, but DocNumber is get-only, so a document link is
		/// given by type and entry.
		/// </summary>
		LinkedDocTypeEnum DocType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum IsShowLinkedDoc
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int DocNumber
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		int DocEntry
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		Fields UserFields
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		/// <summary>
		/// FirstName, MiddleName and LastName are separate strings next to the Contact... values.
		/// </summary>
		string FirstName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string MiddleName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string LastName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string AddressID
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string AddressType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string AddressName2
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string AddressName3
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
		
		string StreetNo
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// CreateActivity is a BoYesNoEnum flag, and AssignTo and AssignName go with it as separate
		/// settable members.
		/// </summary>
		BoYesNoEnum CreateActivity
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		CampaignAssignToEnum AssignTo
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Typed int despite its name, so it takes a number and not a name string.
		/// </summary>
		int AssignName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ResponseType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		void ToXMLFile(string bstrFileName);
		
		string ToXMLString();
		
		string GetXMLSchema();
		
		void FromXMLFile(string bstrFileName);
		
		void FromXMLString(string bstrXML);
	}
}
