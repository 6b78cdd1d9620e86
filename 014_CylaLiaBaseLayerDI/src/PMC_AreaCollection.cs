/*
 * A countable list of PMC_AreaData that foreach can enumerate; Item takes an object index and Add
 * returns an entry.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface PMC_AreaCollection : IDisposable, IBaseSap {
		int Count { get; }

		System.Collections.IEnumerator GetEnumerator();

		PMC_AreaData Item(object vtIndex);

		PMC_AreaData Add();

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();
	}
}
