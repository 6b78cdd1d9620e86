/*
 * Maps time units, from minutes to years, to stored codes by array position.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    /// <summary>
    /// For example, Months, value 4, sits at index 3 of both arrays and is stored as Mon.
    /// </summary>
    [EnumType(new int[] { 1, 2, 3, 4, 5 }, new string[] { "Min", "Hour", "Day", "Mon", "Year" }, 1)]
    public enum FrequencyWarningType
    {
        Minutes = 1, //"Min"
        Hours = 2, //"Hour"
        Days = 3, //"Day"
        Months = 4, //"Mon"
        Years = 5 //"Year"
    }
}
