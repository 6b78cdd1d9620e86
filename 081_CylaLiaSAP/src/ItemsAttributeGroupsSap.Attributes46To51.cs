/*
 * Exposes attributes 46 to 51 through the ItemsAttributeGroups interface by passing each get and
 * set straight to the itemsattributegroups object, with no checks, conversion or caching, so a
 * read returns whatever that object holds at the time of the call.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.SAP.BaseCom;
    using CylaLia.BaseLayer;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    using SAPbobsCOM;

    using ItemsAttributeGroups = CylaLia.BaseLayer.DI.ItemsAttributeGroups;

    internal partial class ItemsAttributeGroupsSap : BaseCOMBridge, ItemsAttributeGroups
    {
        /// <summary>
        /// Attributes 46 and 47 are DateTime; a default DateTime is handed over unchanged, not
        /// treated as empty.
        /// </summary>
        public DateTime Attribute46
        {
            get
            {
                return itemsattributegroups.Attribute46;
            }
            set
            {
                itemsattributegroups.Attribute46 = value;
            }
        }

        public DateTime Attribute47
        {
            get
            {
                return itemsattributegroups.Attribute47;
            }
            set
            {
                itemsattributegroups.Attribute47 = value;
            }
        }

        /// <summary>
        /// Attributes 48 to 51 are double; there is no rounding or range check, so any value, NaN
        /// included, is written through as given.
        /// </summary>
        public double Attribute48
        {
            get
            {
                return itemsattributegroups.Attribute48;
            }
            set
            {
                itemsattributegroups.Attribute48 = value;
            }
        }

        public double Attribute49
        {
            get
            {
                return itemsattributegroups.Attribute49;
            }
            set
            {
                itemsattributegroups.Attribute49 = value;
            }
        }

        public double Attribute50
        {
            get
            {
                return itemsattributegroups.Attribute50;
            }
            set
            {
                itemsattributegroups.Attribute50 = value;
            }
        }

        /// <summary>
        /// Like the others, this setter only assigns to itemsattributegroups and saves nothing
        /// itself.
        /// </summary>
        public double Attribute51
        {
            get
            {
                return itemsattributegroups.Attribute51;
            }
            set
            {
                itemsattributegroups.Attribute51 = value;
            }
        }
    }
}
