/*
 * Declares one item line of a campaign, with an XML round trip. ItemCode and ItemName are
 * settable, while the campaign keys, ItemType and ItemGroup are get-only.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface CampaignItem : System.IDisposable, IBaseSap
	{
		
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
		
		string ItemCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ItemName
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Get-only, so the item's type is read here but can't be set through this interface.
		/// </summary>
		CampaignItemTypeEnum ItemType
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string ItemGroup
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		Fields UserFields
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		void ToXMLFile(string bstrFileName);
		
		string ToXMLString();
		
		string GetXMLSchema();
		
		void FromXMLFile(string bstrFileName);
		
		void FromXMLString(string bstrXML);
	}
	
	/// <summary>
	/// Gives CampaignItem.ItemType its values: items 0, label 1 and travel 2.
	/// </summary>
	public enum CampaignItemTypeEnum : int
	{
		
		citItems = 0,
		
		citLabel = 1,
		
		citTravel = 2,
	}
}
