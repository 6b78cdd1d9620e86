/*
 * Exposes attributes 58 through 63 as double properties that hand every read and write straight to
 * the same-named members of the itemsattributegroups object, keeping no value of their own.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.BaseLayer.DI;

    internal partial class ItemsAttributeGroupsSap : BaseCOMBridge, ItemsAttributeGroups
    {
        /// <summary>
        /// Getter and setter both go to itemsattributegroups on each call, so a read returns
        /// whatever that object currently holds and nothing is cached here.
        /// </summary>
        public double Attribute58
        {
            get
            {
                return this.itemsattributegroups.Attribute58;
            }
            set
            {
                this.itemsattributegroups.Attribute58 = value;
            }
        }

        public double Attribute59
        {
            get
            {
                return this.itemsattributegroups.Attribute59;
            }
            set
            {
                this.itemsattributegroups.Attribute59 = value;
            }
        }

        public double Attribute60
        {
            get
            {
                return this.itemsattributegroups.Attribute60;
            }
            set
            {
                this.itemsattributegroups.Attribute60 = value;
            }
        }
        /// <summary>
        /// Same pass-through pattern; itemsattributegroups must be assigned before any access,
        /// since every accessor dereferences it.
        /// </summary>
        public double Attribute61
        {
            get
            {
                return this.itemsattributegroups.Attribute61;
            }
            set
            {
                this.itemsattributegroups.Attribute61 = value;
            }
        }

        public double Attribute62
        {
            get
            {
                return this.itemsattributegroups.Attribute62;
            }
            set
            {
                this.itemsattributegroups.Attribute62 = value;
            }
        }

        /// <summary>
        /// Setting this writes the value unchanged, with no range check or conversion between the
        /// property and the object.
        /// </summary>
        public double Attribute63
        {
            get
            {
                return this.itemsattributegroups.Attribute63;
            }
            set
            {
                this.itemsattributegroups.Attribute63 = value;
            }
        }
    }
}
