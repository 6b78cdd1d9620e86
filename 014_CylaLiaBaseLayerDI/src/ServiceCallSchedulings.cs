/*
 * Declares a cursor-style list of scheduling rows. SetCurrentLine picks the row that the
 * properties read and write, and Add creates a row. Each row holds technician, timing, reminder,
 * address, closing and check-in or check-out values.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface ServiceCallSchedulings : IDisposable, IBaseSap
	{
		UserFields UserFields { get; }
		int Count { get; }
		int LineNum { get; }
		int Technician { get; set; }
		int HandledBy { get; set; }
		/// <summary>
		/// Dates and times are separate DateTime properties, such as StartDate and StartTime, so a
		/// full moment needs both set.
		/// </summary>
		DateTime StartDate { get; set; }
		DateTime StartTime { get; set; }
		DateTime EndDate { get; set; }
		DateTime EndTime { get; set; }
		/// <summary>
		/// Duration and ActualDuration each have their own BoDurations unit property: DurationType
		/// and ActualDurationType.
		/// </summary>
		double Duration { get; set; }
		double ActualDuration { get; set; }
		BoDurations DurationType { get; set; }
		BoYesNoEnum Reminder { get; set; }
		double ReminderPeriod { get; set; }
		BoDurations ReminderType { get; set; }
		/// <summary>
		/// ReminderSent, ReminderDate and ReminderTime have only getters, so a caller cannot set
		/// them through this interface.
		/// </summary>
		BoYesNoEnum ReminderSent { get; }
		DateTime ReminderDate { get; }
		DateTime ReminderTime { get; }
		BoYesNoEnum DisplayInCalendar { get; set; }
		BoYesNoEnum IsUnscheduled { get; set; }
		int Location { get; set; }
		string AddressName { get; set; }
		string AddressText { get; set; }
		string Street { get; set; }
		string City { get; set; }
		string Room { get; set; }
		string State { get; set; }
		string Country { get; set; }
		string Address2 { get; set; }
		string Address3 { get; set; }
		string AddressType { get; set; }
		string StreetNo { get; set; }
		string ZipCode { get; set; }
		string Block { get; set; }
		string County { get; set; }
		string TaxOffice { get; set; }
		string GlobalLocNum { get; set; }
		BoYesNoEnum IsClosed { get; set; }
		string Remark { get; set; }
		/// <summary>
		/// AddressTypeBS is typed BoAddressType, while AddressType above is a plain string.
		/// </summary>
		BoAddressType AddressTypeBS { get; set; }
		string SignatureName { get; set; }
		string SalesOrders { get; set; }
		DateTime CheckInDate { get; set; }
		DateTime CheckInTime { get; set; }
		string CheckInLocation { get; set; }
		/// <summary>
		/// Latitude and longitude are strings, not numbers, so any numeric use needs parsing.
		/// </summary>
		string CheckInLatitude { get; set; }
		string CheckInLongitude { get; set; }
		DateTime CheckOutDate { get; set; }
		DateTime CheckOutTime { get; set; }
		BoDurations ActualDurationType { get; set; }
		void SetCurrentLine(int LineNum);
		void Add();
	}
}
