/*
 * Chooses one VendorRule from a list by matching each rule's Address and ShippingType against a
 * requested address and shipping type, where an empty address or a shipping type of zero or less
 * counts as not given. Which inputs were given decides which filter applies. In the three partial
 * cases, the candidates are sorted so that rules with a lead time come first, then by ascending
 * Priority. When both inputs are given, a fixed cascade runs from exact matches down to rules
 * without a CardCode, and each later step is tried only while no rule is held or the held rule has
 * zero lead times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Vendors;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    internal static class VendorRuleSelector
    {
        /// <summary>
        /// Picks the best <see cref="VendorRule"/> for the given address/shipping combination.
        /// </summary>
        internal static VendorRule SelectBestRule(List<VendorRule> rules, string dfltAddress, int shippingType)
        {
            // A null or empty list yields null at once, and every case below also leaves null when
            // no rule qualifies.
            if (rules == null || rules.Count == 0)
            {
                return null;
            }

            VendorRule selectedRule = null;
            var addressEmpty = string.IsNullOrEmpty(dfltAddress);
            // Zero and negative shipping types both count as no shipping type, which matches the
            // "<= 0" tests on rules below.
            var shippingEmpty = shippingType <= 0;

            if (addressEmpty && shippingEmpty)
            {
                // With neither input given, only rules that also specify neither an address nor a
                // shipping type qualify.
                var subList = rules
                    .Where(p => p.ShippingType <= 0 && string.IsNullOrEmpty(p.Address))
                    .ToList();
                if (subList.Any())
                {
                    // IsZeroRule maps rules that have a lead time to 0 and zero-lead rules to 1,
                    // so ascending order puts rules with a lead time first. For example, of {zero
                    // lead, Priority 1} and {2-day lead, Priority 5}, the second is chosen.
                    selectedRule = subList.OrderBy(IsZeroRule).ThenBy(p => p.Priority).First();
                }
            }
            else if (!addressEmpty && shippingEmpty)
            {
                // A rule with this exact address or with no address qualifies, but only if its
                // ShippingType is exactly 0, not negative.
                var subList = rules
                    .Where(p => p.ShippingType == 0 && (p.Address == dfltAddress || string.IsNullOrEmpty(p.Address)))
                    .ToList();
                if (subList.Any())
                {
                    selectedRule = subList.OrderBy(IsZeroRule).ThenBy(p => p.Priority).First();
                }
            }
            else if (addressEmpty && !shippingEmpty)
            {
                // Rules with the requested shipping type or with shipping type 0 qualify, provided
                // they have no address.
                var subList = rules
                    .Where(p => (p.ShippingType == shippingType || p.ShippingType == 0) && string.IsNullOrEmpty(p.Address))
                    .ToList();
                if (subList.Any())
                {
                    selectedRule = subList.OrderBy(IsZeroRule).ThenBy(p => p.Priority).First();
                }
            }
            else // both address and shipping provided
            {
                // 1. exact match (cardCode + address + shipping)
                if (rules.Any(p => !string.IsNullOrEmpty(p.CardCode) && p.ShippingType == shippingType && p.Address == dfltAddress))
                {
                    // First takes the earliest match in list order, not the lowest Priority, and
                    // the same holds for every step of this cascade.
                    selectedRule = rules.First(p => !string.IsNullOrEmpty(p.CardCode) && p.ShippingType == shippingType && p.Address == dfltAddress);
                }

                // 2. cardCode + address, no shipping
                if (selectedRule == null || IsZeroRule(selectedRule) == 1)
                {
                    if (rules.Any(p => !string.IsNullOrEmpty(p.CardCode) && p.ShippingType <= 0 && p.Address == dfltAddress))
                    {
                        selectedRule = rules.First(p => !string.IsNullOrEmpty(p.CardCode) && p.ShippingType <= 0 && p.Address == dfltAddress);
                    }
                }

                // 3. cardCode + shipping, no address
                if (selectedRule == null || IsZeroRule(selectedRule) == 1)
                {
                    if (rules.Any(p => !string.IsNullOrEmpty(p.CardCode) && p.ShippingType == shippingType && string.IsNullOrEmpty(p.Address)))
                    {
                        selectedRule = rules.First(p => !string.IsNullOrEmpty(p.CardCode) && p.ShippingType == shippingType && string.IsNullOrEmpty(p.Address));
                    }
                }

                // 4. cardCode, no shipping, no address
                if (selectedRule == null || IsZeroRule(selectedRule) == 1)
                {
                    if (rules.Any(p => !string.IsNullOrEmpty(p.CardCode) && p.ShippingType <= 0 && string.IsNullOrEmpty(p.Address)))
                    {
                        selectedRule = rules.First(p => !string.IsNullOrEmpty(p.CardCode) && p.ShippingType <= 0 && string.IsNullOrEmpty(p.Address));
                    }
                }

                // 5. rule without cardCode
                if (selectedRule == null || IsZeroRule(selectedRule) == 1)
                {
                    // This last fallback ignores address, shipping type and lead time, and takes
                    // the first rule without a CardCode.
                    if (rules.Any(p => string.IsNullOrEmpty(p.CardCode)))
                    {
                        selectedRule = rules.First(p => string.IsNullOrEmpty(p.CardCode));
                    }
                }
            }

            return selectedRule;
        }

        /// <summary>
        /// Returns 1 only when both LeadTime and ILeadTime are zero. An int serves both as an
        /// ascending sort key and as the flag compared to 1 in the cascade.
        /// </summary>
        private static int IsZeroRule(VendorRule r)
        {
            return r.LeadTime == TimeSpan.Zero && r.ILeadTime == TimeSpan.Zero ? 1 : 0;
        }
    }
}
