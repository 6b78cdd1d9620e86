/*
 * Translates manufacturing order statuses between the enum and two-letter string codes, turns a
 * code into translated display text, and decides which status changes are allowed. The two Convert
 * overloads mirror each other, with NotScheduled and the code "NS" acting as the fallback in both
 * directions. CanChangeStatus works on enum values, so a caller holding a code converts it with
 * Convert(string) first, while GetTranslatedStatus takes the code directly.
 */
using System;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Enumerators
{
    public class ManufacturingOrderStatusConverter
    {
        /// <summary>
        /// Any enum value without its own case, such as NotScheduled, falls to the default and
        /// becomes "NS", which Convert(string) maps back to NotScheduled.
        /// </summary>
        public static string Convert(ManufacturingOrderStatus status)
        {
            switch (status)
            {
                case ManufacturingOrderStatus.Scheduled:
                    return "SC";
                case ManufacturingOrderStatus.Released:
                    return "RL";
                case ManufacturingOrderStatus.Started:
                    return "ST";
                case ManufacturingOrderStatus.Finished:
                    return "FI";
                case ManufacturingOrderStatus.Closed:
                    return "CL";
                case ManufacturingOrderStatus.Created:
                    return "CR";
                case ManufacturingOrderStatus.NotSet:
                    return "NO";
                default:
                    return "NS";
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "sc", an unknown code such as "XX", or null all
        /// go to the default and give NotScheduled; "NS" has no case of its own and reaches
        /// NotScheduled the same way.
        /// </summary>
        public static ManufacturingOrderStatus Convert(string status)
        {
            switch (status)
            {
                case "SC":
                    return ManufacturingOrderStatus.Scheduled;
                case "RL":
                    return ManufacturingOrderStatus.Released;
                case "ST":
                    return ManufacturingOrderStatus.Started;
                case "FI":
                    return ManufacturingOrderStatus.Finished;
                case "CL":
                    return ManufacturingOrderStatus.Closed;
                case "CR":
                    return ManufacturingOrderStatus.Created;
                case "NO":
                    return ManufacturingOrderStatus.NotSet;
                default:
                    return ManufacturingOrderStatus.NotScheduled;
            }
        }

        /// <summary>
        /// Only NS, SC, RL, ST, FI and CL have translation keys; "CR", "NO", null or any other code
        /// leave the key empty.
        /// </summary>
        public static string GetTranslatedStatus(string status)
        {
            string translationString = "";
            switch (status)
            {
                case "NS":
                    translationString = "CT_ManufacturingOrderStatusNS";
                    break;
                case "SC":
                    translationString = "CT_ManufacturingOrderStatusSC";
                    break;
                case "RL":
                    translationString = "CT_ManufacturingOrderStatusRL";
                    break;
                case "ST":
                    translationString = "CT_ManufacturingOrderStatusST";
                    break;
                case "FI":
                    translationString = "CT_ManufacturingOrderStatusFI";
                    break;
                case "CL":
                    translationString = "CT_ManufacturingOrderStatusCL";
                    break;
            }

            // An empty key skips the translation lookup and returns the empty string itself, so
            // "CR" yields "" rather than a translated label.
            return string.IsNullOrEmpty(translationString) ? translationString : CylaLia.Core.Translations.Translation.GetTranslatedMessage(translationString);
        }

        /// <summary>
        /// Keeping the current status is always allowed, even for Closed or Created, because that
        /// check runs before the per-status rules.
        /// </summary>
        public static bool CanChangeStatus(ManufacturingOrderStatus from, ManufacturingOrderStatus to)
        {
            if (from == to)
                return true;

            switch (from)
            {
                case ManufacturingOrderStatus.NotSet:
                    if (to == ManufacturingOrderStatus.NotScheduled || to == ManufacturingOrderStatus.Scheduled || to == ManufacturingOrderStatus.Released || to == ManufacturingOrderStatus.Finished)
                        return true;
                    break;
                case ManufacturingOrderStatus.NotScheduled:
                    if (to == ManufacturingOrderStatus.Scheduled || to == ManufacturingOrderStatus.Released || to == ManufacturingOrderStatus.Finished)
                        return true;
                    break;
                case ManufacturingOrderStatus.Scheduled:
                    if (to == ManufacturingOrderStatus.NotScheduled || to == ManufacturingOrderStatus.Released || to == ManufacturingOrderStatus.Finished)
                        return true;
                    break;
                case ManufacturingOrderStatus.Released:
                    if (to == ManufacturingOrderStatus.NotScheduled || to == ManufacturingOrderStatus.Scheduled || to == ManufacturingOrderStatus.Started || to == ManufacturingOrderStatus.Finished)
                        return true;
                    break;
                // Once started, an order can only move forward to Finished or Closed; it cannot go
                // back to Released.
                case ManufacturingOrderStatus.Started:
                    if (to == ManufacturingOrderStatus.Finished || to == ManufacturingOrderStatus.Closed)
                        return true;
                    break;
                // Finished can return to Started, so a finished order can be resumed, e.g.
                // Finished to Started gives true.
                case ManufacturingOrderStatus.Finished:
                    if (to == ManufacturingOrderStatus.Closed || to == ManufacturingOrderStatus.Started)
                        return true;
                    break;
                // Closed has no outgoing transitions, so Closed to Started gives false.
                case ManufacturingOrderStatus.Closed:
                    return false;
            }


            // Reached by Created, which has no case, and by any target not listed for the current
            // status, e.g. Scheduled to Closed.
            return false;
        }
    }
}
