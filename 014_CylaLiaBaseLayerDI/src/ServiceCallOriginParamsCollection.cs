/*
 * Declares the enumerable list of origin keys that GetServiceCallOriginList returns, with Count,
 * Item, Add and XML output.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallOriginParamsCollection : IDisposable, IBaseSap
	{
		int Count { get; }
		IEnumerator GetEnumerator();
		ServiceCallOriginParams Item(object vtIndex);
		ServiceCallOriginParams Add();
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}
}
