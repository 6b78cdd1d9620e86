using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    public class MaintenanceOrderPriorityConverter
    {
        /// <summary>
        /// Maps the single-letter codes L, M and H, case-sensitively.
        /// </summary>
        public static MaintenanceOrderPriority Convert(string type)
        {
            switch (type)
            {
                case "L": return MaintenanceOrderPriority.Low;
                case "M": return MaintenanceOrderPriority.Medium;
                case "H": return MaintenanceOrderPriority.High;
                // Any other code, including null, empty or lower-case "h", silently becomes Low
                // rather than throwing.
                default:
                    return MaintenanceOrderPriority.Low;
            }
        }

        public static string Convert(MaintenanceOrderPriority type)
        {
            switch (type)
            {
                case MaintenanceOrderPriority.Low: return "L";
                case MaintenanceOrderPriority.Medium: return "M";
                case MaintenanceOrderPriority.High: return "H";
                // Undefined enum values are written as "L", matching how unknown codes are read
                // back.
                default:
                    return "L";
            }
        }
    }
}
