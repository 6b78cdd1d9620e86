/*
 * Declares a cursor-style list of serial number rows. SetCurrentLine picks the row that the
 * properties read and write, Add creates a row, and Count gives the number of rows. Each row holds
 * serial numbers, dates, batch, location, quantity and tracking values, all settable.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface SerialNumbers : IDisposable, IBaseSap
	{
		int Count { get; }
		void SetCurrentLine(int LineNum);
		void Add();
		string ManufacturerSerialNumber { get; set; }
		string InternalSerialNumber { get; set; }
		DateTime ExpiryDate { get; set; }
		DateTime ManufactureDate { get; set; }
		DateTime ReceptionDate { get; set; }
		DateTime WarrantyStart { get; set; }
		DateTime WarrantyEnd { get; set; }
		string Location { get; set; }
		string Notes { get; set; }
		string BatchID { get; set; }
		int SystemSerialNumber { get; set; }
		int BaseLineNumber { get; set; }
		UserFields UserFields { get; }
		double Quantity { get; set; }
		int TrackingNote { get; set; }
		int TrackingNoteLine { get; set; }
	}
}
