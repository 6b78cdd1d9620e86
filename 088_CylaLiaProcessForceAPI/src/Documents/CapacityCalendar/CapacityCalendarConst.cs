/*
 * Constant names for the capacity calendar resource and period matrices.
 */
namespace CylaLia.ProcessForce.API.Documents.CapacityCalendar
{
    class CapacityCalendarConst
    {
        public const string Resources = "cclRscMtx";
        public const string Periods = "cclPrdMtx";
    }
}
