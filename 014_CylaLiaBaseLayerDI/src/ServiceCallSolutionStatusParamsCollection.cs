/*
 * Declares the enumerable list of solution status keys that GetServiceCallSolutionStatusList
 * returns, with Count, Item, Add and XML output.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallSolutionStatusParamsCollection : IDisposable, IBaseSap
	{
		int Count { get; }
		IEnumerator GetEnumerator();
		ServiceCallSolutionStatusParams Item(object vtIndex);
		ServiceCallSolutionStatusParams Add();
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}
}
