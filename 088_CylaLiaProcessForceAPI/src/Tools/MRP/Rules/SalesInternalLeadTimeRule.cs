/*
 * Computes a negated internal lead time for sales lines, as an offset back in time. It first tries
 * the lead time of the header's business partner, preferring the address-specific value. Only when
 * that gives zero does it fall back to the purchase rule's item-based lead time.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data.Vendors;
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    public class SalesInternalLeadTimeRule : IInternalLeadTimeRule
    {
        /// <summary>
        /// Created in the constructor and used only as the fallback when the business-partner lead
        /// time is zero.
        /// </summary>
        private IInternalLeadTimeRule purchaseRule;
        public SalesInternalLeadTimeRule()
        {
            purchaseRule = new PurchaseInternalLeadTimeRule();
        }
        public TimeSpan CalculateLeadTime(ItemManager itemManager, IDocLine docLine)
        {
            try
            {
                var time = GetInternalLeadfromCardCode(itemManager.Manager.SupplyManager, docLine.Header.CardCode, docLine.Header.Address);
                // A zero result is treated as not configured. It then drops through to the
                // item-based rule, which is negated the same way, so 2 days becomes -2 days.
                if (time != TimeSpan.Zero) return time.Negate();

                return purchaseRule.CalculateLeadTime(itemManager, docLine).Negate();

            }
            catch (Exception)
            {
                throw;
            }
        }

        public TimeSpan GetInternalLeadfromCardCode(SupplyGenerator supply, string cardCode, string address)
        {
            try
            {
                var add = address;
                // A line without a business partner code returns zero, which sends the caller to
                // the purchase rule.
                if (string.IsNullOrEmpty(cardCode)) return TimeSpan.Zero;
                var vendor = supply.Supplyers[cardCode];
                if (string.IsNullOrEmpty(add))
                {

                    return vendor.InternalLeadTime;
                }
                else
                {

                    // The address must match exactly and is case-sensitive.
                    var vendorAddress = vendor.Addreses.FirstOrDefault(p => p.Address.Equals(add, StringComparison.InvariantCulture));


                    if (vendorAddress != null)
                    {

                        return vendorAddress.InternalLeadTime;
                    }

                }



                // Reached when a non-empty address matches none of the partner's addresses, so the
                // partner-level value is used.
                return vendor.InternalLeadTime;

            }
            catch (Exception)
            {

                throw;
            }
        }

        public TimeSpan CalculateLeadTime(IPathItem path, IDocLine docLine)
        {
            // Sales lines support only the item-manager overload.
            throw new NotSupportedException();
        }
    }
}
