/*
 * Declares a disposable single-user connection contract with a read-only Code, a settable Action
 * of type SingleUserConnectionActionEnum, and methods to export to XML, import from XML and get
 * its schema.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;

	using PostSharp.Patterns.Contracts;
	using PostSharp.Patterns.Diagnostics;


	[SAP]
	public interface SingleUserConnection : System.IDisposable, IBaseSap
	{
		int Code {
			get;
		}
		CylaLia.BaseLayer.DI.SingleUserConnectionActionEnum Action {
			get;
			set;
		}
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
