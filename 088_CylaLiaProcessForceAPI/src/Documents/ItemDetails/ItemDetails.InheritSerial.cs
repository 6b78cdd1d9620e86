/*
 * Exposes two yes/no user-defined fields of the item details object as typed properties that read
 * and write entries of the shared FieldDictionary by field name. Each property is paired with a
 * change event whose subscriber list sits in its own delegate slot and is updated without locks.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.ComponentModel;
using System.Threading;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        #region UDF - U_Inherit
        public event System.EventHandler U_InheritChanged
        {
            add
            {
                System.EventHandler current = eventHandlerSlot25, previous;
                // CompareExchange stores the combined delegate only if the slot still holds the
                // one just read; if another thread changed it meanwhile, the returned value
                // differs and the combine is redone against it.
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref eventHandlerSlot25, (System.EventHandler)System.Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                System.EventHandler current = eventHandlerSlot25, previous;
                // Same retry pattern for removal; removing a handler that is not subscribed leaves
                // the delegate unchanged, so the loop ends after one pass.
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref eventHandlerSlot25, (System.EventHandler)System.Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_Inherit
        {
            // A missing key throws KeyNotFoundException, and a stored value that cannot be cast to
            // YesNoType throws on the cast.
            get { return (CylaLia.ProcessForce.API.Enumerators.YesNoType)FieldDictionary["U_Inherit"].Value; }
            set { FieldDictionary["U_Inherit"].Value = value; }
        }
        #endregion


        #region UDF - U_InheritSerial
        public event System.EventHandler U_InheritSerialChanged
        {
            add
            {
                // Uses a slot separate from the U_Inherit event, so the two events keep
                // independent subscriber lists.
                System.EventHandler current = eventHandlerSlot26, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref eventHandlerSlot26, (System.EventHandler)System.Delegate.Combine(previous, value), previous);
                } while (current != previous);
            }
            remove
            {
                System.EventHandler current = eventHandlerSlot26, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref eventHandlerSlot26, (System.EventHandler)System.Delegate.Remove(previous, value), previous);
                } while (current != previous);
            }
        }
        /// <summary>
        /// DefaultValue is metadata only and assigns nothing; the property still returns whatever
        /// FieldDictionary holds.
        /// </summary>
        [DefaultValue(CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_InheritSerial
        {
            get { return (CylaLia.ProcessForce.API.Enumerators.YesNoType)FieldDictionary["U_InheritSerial"].Value; }
            set { FieldDictionary["U_InheritSerial"].Value = value; }
        }
        #endregion


    }
}
