/*
 * Declares the enumerable list of problem subtype keys that GetServiceCallProblemSubTypeList
 * returns, with Count, Item, Add and XML output.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallProblemSubTypeParamsCollection : IDisposable, IBaseSap
	{
		int Count { get; }
		IEnumerator GetEnumerator();
		ServiceCallProblemSubTypeParams Item(object vtIndex);
		ServiceCallProblemSubTypeParams Add();
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}
}
