/*
 * Groups three string constants, named for working hours, their exceptions and holidays, as shared
 * identifiers.
 */
namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar
{
    class ResourceCalendarConstants
    {
        public const string WorkingHours = "WrkHrsMtx";
        public const string WorkingHoursExceptions = "WrkHExMtx";
        public const string Holidays = "HolidsMtx";
    }
}
