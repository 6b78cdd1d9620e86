/*
 * Declares one call message with an XML round trip. ID and Status are get-only, while Type,
 * ErrorCode, MessageBody and the creation values are settable. Its arguments are reached through
 * the get-only CallMessageArguments collection.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface CallMessage : System.IDisposable, IBaseSap
	{
		
		int ID
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		CallMessageTypeEnum Type
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string ErrorCode
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		string MessageBody
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Get-only, so a message's read state can't be changed through this interface; the values
		/// are cmsUnread 0 and cmsRead 1.
		/// </summary>
		CallMessageStatusEnum Status
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		System.DateTime CreationDate
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		/// <summary>
		/// Held as an int apart from the DateTime CreationDate. The contract gives no unit for it,
		/// so don't treat it as a DateTime.
		/// </summary>
		int CreationTime
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		CallMessageArguments CallMessageArguments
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
}
