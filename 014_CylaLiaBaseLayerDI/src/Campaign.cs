/*
 * Declares one campaign. CampaignNumber is get-only and the scalar details are settable, and three
 * get-only child collections hold partners, items and partner records. Its only methods convert
 * the campaign to and from XML files or strings.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface Campaign : System.IDisposable, IBaseSap
	{
		
		/// <summary>
		/// Get-only, so a campaign's number can't be assigned through this contract.
		/// </summary>
		int CampaignNumber
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string CampaignName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		CampaignTypeEnum CampaignType
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// TargetGroup is a free string, and TargetGroupType further down is an enum that callers
		/// set separately.
		/// </summary>
		string TargetGroup
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int Owner
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		CampaignStatusEnum Status
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Nothing in the types requires StartDate to come before FinishDate; both are non-nullable
		/// DateTime values.
		/// </summary>
		System.DateTime StartDate
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		System.DateTime FinishDate
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string Remarks
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoYesNoEnum GeneratedByWizard
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		int AttachementsEntry
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// CampaignBusinessPartners, CampaignItems and CampaignPartners are get-only, so changes go
		/// through each collection's own members and not through assigning new ones.
		/// </summary>
		CampaignBusinessPartners CampaignBusinessPartners
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		CampaignItems CampaignItems
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		CampaignPartners CampaignPartners
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		Fields UserFields
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		TargetGroupTypeEnum TargetGroupType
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
