/*
 * Declares the key form of a KPI, with a settable KPICode and a get-only KPIName. It offers XML
 * file and string round-trip plus a schema getter.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    [SAP()]
	public interface KPIParams: System.IDisposable, IBaseSap
	{
		string KPICode
		{
			get;
			set;
		}
		string KPIName {get;}
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
