/*
 * Exposes six string attributes, numbered 4 through 9, by forwarding each getter and setter to the
 * same-named member of the itemsattributegroups field. No checks, conversion or caching happen
 * here, so any rule on these values, such as null or length, belongs to the object that field
 * holds.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
   internal partial class ItemsAttributeGroupsSap : BaseCOMBridge, ItemsAttributeGroups
    {
        /// <summary>
        /// With no local backing field, a read after a write returns whatever the wrapped object
        /// holds at that moment.
        /// </summary>
        public string Attribute4
        {
            get
            {
                return itemsattributegroups.Attribute4;
            }
            set
            {
                itemsattributegroups.Attribute4 = value;
            }

        }
        public string Attribute5
        {
            get
            {
                return itemsattributegroups.Attribute5;
            }
            set
            {
                itemsattributegroups.Attribute5 = value;
            }
        }

        public string Attribute6 {
            get {
                return itemsattributegroups.Attribute6;
            }
            set {
                itemsattributegroups.Attribute6 = value;
            }
        }

        public string Attribute7 {
            get {
                return itemsattributegroups.Attribute7;
            }
            set {
                itemsattributegroups.Attribute7 = value;
            }
        }

        public string Attribute8 {
            get {
                return itemsattributegroups.Attribute8;
            }
            set {
                itemsattributegroups.Attribute8 = value;
            }
        }

        /// <summary>
        /// Every accessor dereferences itemsattributegroups, so the field must be assigned before
        /// any of these properties is used.
        /// </summary>
        public string Attribute9 {
            get {
                return itemsattributegroups.Attribute9;
            }
            set {
                itemsattributegroups.Attribute9 = value;
            }
        }
    }
}
