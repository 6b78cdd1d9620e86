/*
 * Exposes two field-backed properties, an inherit-cost-type flag and a default cost type string,
 * each paired with a change event. Each property reads and writes an entry in the shared
 * FieldDictionary, keyed by the property's own name. Event subscriptions update their delegate
 * fields without locks.
 */
using System;
using System.ComponentModel;
using System.Threading;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        public event EventHandler U_InhCstTpFromItmGrpChanged
        {
            add
            {
                // The loop snapshots the delegate and swaps in the combined one only if the field
                // still holds that snapshot. If another thread changed it meanwhile, the loop
                // retries with the newer value, so concurrent subscriptions are not lost.
                EventHandler current = afib, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref afib, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                // Same retry loop using Delegate.Remove; removing a handler that was never added
                // leaves the list unchanged.
                EventHandler current = afib, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref afib, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// This attribute is metadata only; the getter never consults it.
        /// </summary>
        [DefaultValue(YesNoType.Yes)]
        public YesNoType U_InhCstTpFromItmGrp
        {
            // The key comes from nameof, so renaming the property changes which dictionary entry
            // it reads and writes.
            get { return FieldDictionary[nameof(U_InhCstTpFromItmGrp)].Value; }
            set { FieldDictionary[nameof(U_InhCstTpFromItmGrp)].Value = value; }
        }

        public event EventHandler U_DfltCostTypeChanged
        {
            add
            {
                EventHandler current = afic, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref afic, (EventHandler)Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                // Same lock-free removal, applied to the cost-type delegate field.
                EventHandler current = afic, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref afic, (EventHandler)Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }

        [DefaultValue("AC")]
        public string U_DfltCostType
        {
            get { return FieldDictionary[nameof(U_DfltCostType)].Value; }
            set { FieldDictionary[nameof(U_DfltCostType)].Value = value; }
        }
    }
}
