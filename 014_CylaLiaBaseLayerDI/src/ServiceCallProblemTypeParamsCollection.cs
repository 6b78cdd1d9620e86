/*
 * Declares the enumerable list of problem type keys that GetServiceCallProblemTypeList returns,
 * with Count, Item, Add and XML output.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallProblemTypeParamsCollection : IDisposable, IBaseSap
	{
		int Count { get; }
		IEnumerator GetEnumerator();
		ServiceCallProblemTypeParams Item(object vtIndex);
		ServiceCallProblemTypeParams Add();
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}
}
