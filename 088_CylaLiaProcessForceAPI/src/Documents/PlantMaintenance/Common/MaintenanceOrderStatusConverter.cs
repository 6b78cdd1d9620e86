/*
 * Translates two-letter status codes to MaintenanceOrderStatus values and back, with one overload
 * for each direction. Each of the ten listed code and enum pairs round-trips, so converting a
 * status to its code and back gives the same status. Anything unrecognised on either side falls
 * back to WorkRequest or its code "WR", not to NotSet.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal class MaintenanceOrderStatusConverter
    {
        internal static MaintenanceOrderStatus Convert(string type)
        {
            // The string switch matches exactly and case-sensitively, so "wr" or " WR" does not
            // match any case, and a null type goes to the default branch.
            switch (type)
            {
                case "NO":
                    return MaintenanceOrderStatus.NotSet;
                case "WR":
                    return MaintenanceOrderStatus.WorkRequest;
                case "NS":
                    return MaintenanceOrderStatus.NotScheduled;
                case "SC":
                    return MaintenanceOrderStatus.Scheduled;
                case "RL":
                    return MaintenanceOrderStatus.Released;
                case "ST":
                    return MaintenanceOrderStatus.Started;
                case "ON":
                    return MaintenanceOrderStatus.OnHold;
                case "FN":
                    return MaintenanceOrderStatus.Finished;
                case "CL":
                    return MaintenanceOrderStatus.Closed;
                case "CN":
                    return MaintenanceOrderStatus.Cancelled;
                // Unknown codes become WorkRequest, and only the exact code "NO" gives NotSet. For
                // example, "XX" becomes WorkRequest here, and converting that back gives "WR", so
                // the original code is lost.
                default:
                    return MaintenanceOrderStatus.WorkRequest;
            }
        }

        internal static string Convert(MaintenanceOrderStatus type)
        {
            switch (type)
            {
                case MaintenanceOrderStatus.NotSet:
                    return "NO";
                case MaintenanceOrderStatus.WorkRequest:
                    return "WR";
                case MaintenanceOrderStatus.NotScheduled:
                    return "NS";
                case MaintenanceOrderStatus.Scheduled:
                    return "SC";
                case MaintenanceOrderStatus.Released:
                    return "RL";
                case MaintenanceOrderStatus.Started:
                    return "ST";
                case MaintenanceOrderStatus.OnHold:
                    return "ON";
                case MaintenanceOrderStatus.Finished:
                    return "FN";
                case MaintenanceOrderStatus.Closed:
                    return "CL";
                case MaintenanceOrderStatus.Cancelled:
                    return "CN";
                // Reached only by integer values cast to the enum that are not among its listed
                // members. These are written as "WR", the same code that WorkRequest uses.
                default:
                    return "WR";
            }
        }
    }
}
