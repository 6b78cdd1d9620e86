/*
 * Declares a cursor-style list of expense rows that refer to a document by DocumentType,
 * DocumentNumber and DocEntry. PartType and DocumentPostingDate are read-only, and Delete takes no
 * argument.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallInventoryExpenses : IDisposable, IBaseSap
	{
		UserFields UserFields { get; }
		int Count { get; }
		int LineNum { get; }
		BoSvcExpPartTypes PartType { get; }
		BoSvcEpxDocTypes DocumentType { get; set; }
		DateTime DocumentPostingDate { get; }
		int DocumentNumber { get; set; }
		BoStckTrnDir StockTransferDirection { get; set; }
		int DocEntry { get; set; }
		void SetCurrentLine(int LineNum);
		void Add();
		void Delete();
	}
}
