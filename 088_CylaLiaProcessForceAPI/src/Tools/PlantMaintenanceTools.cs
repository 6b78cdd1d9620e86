/*
 * Maps two-letter plant maintenance object codes to readable names; lookups use the default
 * case-sensitive string comparison, so "mo" finds nothing.
 */
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
namespace CylaLia.ProcessForce.API.Tools
{
    [Log]

    class PlantMaintenanceTools
    {
        internal static Dictionary<string, string> GetPmEntities()
        {
            // A new dictionary is built on each call, so edits by one caller do not reach later
            // calls; a duplicate key in this initializer would throw when it runs.
            var pmObjects = new Dictionary<string, string>
            {
                { "MO", "Maintenance Order" },
                { "MI", "Maintainable Item" },
                { "ML", "Material List" },
                { "TS", "Task" },
                { "TR", "Trade" },
                { "QF", "Qualification" },
                { "FR", "Formula" },
                { "PP", "Physical Property Formula" },
                { "IP", "Item Property" },
                { "IA", "Inspection Aspects" },
                { "IC", "Inspection Conditions" },
                { "IM", "Inspection Methods" },
                { "PT", "Inspection Point Types" },
                { "PS", "PM Schedule" },
                { "MP", "MES Inspection Point" }
            };

            return pmObjects;
        }
    }
}
