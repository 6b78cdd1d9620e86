/*
 * Maps two-letter order type codes to MaintenanceOrderType values and back, with the two overloads
 * acting as inverses for the six listed pairs. Unrecognised input in either direction falls back
 * to MaintenanceRequest or its code "MR".
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    public class MaintenanceOrderTypeConverter
    {
        public static MaintenanceOrderType Convert(string type)
        {
            switch (type)
            {
                case "MR":
                    return MaintenanceOrderType.MaintenanceRequest;
                case "SR":
                    return MaintenanceOrderType.SetupRequest;
                case "CR":
                    return MaintenanceOrderType.ChangeOverRequest;
                case "NR":
                    // ManualRequest is coded "NR". The code "MR" belongs to MaintenanceRequest,
                    // which is also the fallback value.
                    return MaintenanceOrderType.ManualRequest;
                case "BR":
                    return MaintenanceOrderType.Breakdown;
                case "PR":
                    return MaintenanceOrderType.PmRequest;
                // The match is exact and case-sensitive, so null, empty or lowercase codes land
                // here. For example, "mr" and "XX" both read as MaintenanceRequest, and the result
                // cannot be told apart from a real "MR".
                default:
                    return MaintenanceOrderType.MaintenanceRequest;
            }
        }

        public static string Convert(MaintenanceOrderType type)
        {
            switch (type)
            {
                case MaintenanceOrderType.MaintenanceRequest:
                    return "MR";
                case MaintenanceOrderType.SetupRequest:
                    return "SR";
                case MaintenanceOrderType.ChangeOverRequest:
                    return "CR";
                case MaintenanceOrderType.ManualRequest:
                    return "NR";
                case MaintenanceOrderType.Breakdown:
                    return "BR";
                case MaintenanceOrderType.PmRequest:
                    return "PR";
                default:
                    return "MR";
            }
        }
    }
}
