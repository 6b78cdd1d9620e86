/*
 * Declares a group record that is loaded with GetByKey by its int Code and written back with Add,
 * Update or Remove, each returning int. Code has no setter, so a group's key can't be changed
 * through this contract, while Name and Type can.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;
	using PostSharp.Aspects;
	
	[SAP()]
	public interface BusinessPartnerGroups : System.IDisposable, IBaseSap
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
		
		int Code
		{
			[Log(AttributeExclude=true)]
			get;
		}
		
		string Name
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		BoBusinessPartnerGroupTypes Type
		{
			[Log(AttributeExclude=true)]
			get;
			[Log(AttributeExclude=true)]
			set;
		}
		
		void SaveToFile(string bstrFileName);
		
		void SaveXML(ref string pbstrFileName);
		
		string GetAsXML();
		
		bool GetByKey(int lGroupCode);
		
		int Add();
		
		int Update();
		
		int Remove();
	}
}
