/*
 * Exposes three yes/no default flags of an item-details revision as typed properties, each read
 * from and written to its own FieldDictionary entry by field name. Two change events pass their
 * subscriptions on to delegate members of the class.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;
    using System;

    internal partial class ItemDetailsRevisions : ChildBeans, IItemDetailsRevisions, IUDOChildBean, System.Collections.Generic.IEnumerable<IItemDetailsRevisions>, System.Collections.IEnumerable
    {
        // Events
        public event EventHandler U_IsCostingDefaultChanged
        {
            add
            {
                // Subscribers are combined into onDateChanged, so they share that delegate's
                // invocation list.
                this.onDateChanged += value;
            }
            remove
            {
                this.onDateChanged -= value;
            }
        }

        public event EventHandler U_IsMrpDefaultChanged
        {
            add
            {
                // Handlers are added to the afth delegate.
                this.afth += value;
            }
            remove
            {
                this.afth -= value;
            }
        }

        // Properties
        public YesNoType U_Default
        {
            get
            {
                // The stored value is held as dynamic, so the return converts it to YesNoType at
                // run time; a value that cannot convert throws a RuntimeBinderException.
                dynamic U_Default = this.FieldDictionary["U_Default"].Value;
                return U_Default;
            }
            set
            {
                this.FieldDictionary["U_Default"].Value = value;
            }
        }

        public YesNoType U_IsCostingDefault
        {
            get
            {
                dynamic U_IsCostingDefault = this.FieldDictionary["U_IsCostingDefault"].Value;
                return U_IsCostingDefault;
            }
            set
            {
                // The enum value is stored unchanged, so a later get converts it straight back.
                this.FieldDictionary["U_IsCostingDefault"].Value = value;
            }
        }

        public YesNoType U_IsMrpDefault
        {
            get
            {
                dynamic U_IsMrpDefault = this.FieldDictionary["U_IsMrpDefault"].Value;
                return U_IsMrpDefault;
            }
            set
            {
                this.FieldDictionary["U_IsMrpDefault"].Value = value;
            }
        }
    }
}
