/*
 * A countable list of PMC_ActivityData that foreach can enumerate and Add can extend; it can be
 * written as XML but not loaded from it.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface PMC_ActivityCollection: IDisposable, IBaseSap {
		int Count { get; }
		System.Collections.IEnumerator GetEnumerator();

		PMC_ActivityData Item(object vtIndex);
		PMC_ActivityData Add();

		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
	}
}
