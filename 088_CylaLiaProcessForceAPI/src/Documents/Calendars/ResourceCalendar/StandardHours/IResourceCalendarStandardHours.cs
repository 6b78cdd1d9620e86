/*
 * Declares an internal, assembly-only record of weekly standard hours as start/end DateTime pairs.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.StandardHours
{
    internal interface IResourceCalendarStandardHours: IUDOBean
    {
        string Code { get; set; }

        string Name { get; set; }

        /// <summary>
        /// Only Monday to Friday pairs exist; no Saturday or Sunday members are declared, so
        /// weekend hours cannot be set through this interface.
        /// </summary>
        DateTime U_MondayStart { get; set; }

        DateTime U_MondayEnd { get; set; }

        DateTime U_TuesdayStart { get; set; }

        DateTime U_TuesdayEnd { get; set; }

        DateTime U_WednesdayStart { get; set; }

        DateTime U_WednesdayEnd { get; set; }

        DateTime U_ThursdayStart { get; set; }

        DateTime U_ThursdayEnd { get; set; }

        DateTime U_FridayStart { get; set; }

        DateTime U_FridayEnd { get; set; }
    }
}
