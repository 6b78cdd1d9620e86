/*
 * A countable list of PMC_StageTypeData that foreach can enumerate; Item takes an object index and
 * Add returns an entry.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface PMC_StageTypeCollection : IDisposable, IBaseSap {
		int Count { get; }

		System.Collections.IEnumerator GetEnumerator();

		PMC_StageTypeData Item(object vtIndex);

		PMC_StageTypeData Add();

		void ToXMLFile(string bstrFileName);

		string ToXMLString();

		string GetXMLSchema();
	}
}
