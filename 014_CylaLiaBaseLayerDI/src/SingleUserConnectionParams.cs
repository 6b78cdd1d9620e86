/*
 * Declares the disposable parameter object passed to SingleUserConnectionService.Get. Unlike
 * SingleUserConnection, its Code has a setter, and it offers the same XML methods.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;

	using PostSharp.Patterns.Contracts;
	using PostSharp.Patterns.Diagnostics;


	[SAP]
	public interface SingleUserConnectionParams : System.IDisposable, IBaseSap
	{
		int Code {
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
