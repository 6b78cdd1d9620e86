/*
 * Exposes integer attribute slots 34 through 39. Each getter and setter reads or writes the
 * same-numbered property on the wrapped itemsattributegroups object, with no conversion,
 * validation or caching. Reads therefore reflect that object's current value.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ItemsAttributeGroupsSap : BaseCOMBridge, ItemsAttributeGroups
    {
        /// <summary>
        /// No range check happens here, so a value such as 0 or -1 is passed on exactly as given.
        /// </summary>
        public int Attribute34
        {
            get { return itemsattributegroups.Attribute34; }
            set { itemsattributegroups.Attribute34 = value; }
        }

        public int Attribute35
        {
            get { return itemsattributegroups.Attribute35; }
            set { itemsattributegroups.Attribute35 = value; }
        }

        public int Attribute36
        {
            get { return itemsattributegroups.Attribute36; }
            set { itemsattributegroups.Attribute36 = value; }
        }

        public int Attribute37
        {
            get { return itemsattributegroups.Attribute37; }
            set { itemsattributegroups.Attribute37 = value; }
        }

        public int Attribute38
        {
            get { return itemsattributegroups.Attribute38; }
            set { itemsattributegroups.Attribute38 = value; }
        }

        /// <summary>
        /// The numbers must match on both sides, since each property is tied to its counterpart by
        /// name.
        /// </summary>
        public int Attribute39
        {
            get { return itemsattributegroups.Attribute39; }
            set { itemsattributegroups.Attribute39 = value; }
        }
    }
}
