/*
 * A countable list of PMC_PriorityData that foreach can enumerate; Item takes an object index and
 * Add returns an entry.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface PMC_PriorityCollection : IDisposable, IBaseSap {
		int Count { get; }

		System.Collections.IEnumerator GetEnumerator();

		PMC_PriorityData Item(object vtIndex);

		PMC_PriorityData Add();

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();
	}
}
