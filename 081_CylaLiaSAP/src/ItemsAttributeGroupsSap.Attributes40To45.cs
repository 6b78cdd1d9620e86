/*
 * Exposes six attribute values of a wrapped object as read-write properties. Each getter and
 * setter forwards directly to the matching member of the itemsattributegroups field, with no
 * validation, conversion or caching. Attribute40 to Attribute42 carry int values and Attribute43
 * to Attribute45 carry DateTime values, so a read returns whatever the wrapped object currently
 * holds.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class ItemsAttributeGroupsSap : BaseCOMBridge, ItemsAttributeGroups, IDisposable, IBaseSap
    {
        /// <summary>
        /// No range check happens here: any int, including zero or negative values, is handed
        /// unchanged to the wrapped object, which decides what it accepts.
        /// </summary>
        public int Attribute40
        {
            get
            {
                return this.itemsattributegroups.Attribute40;
            }
            set
            {
                this.itemsattributegroups.Attribute40 = value;
            }
        }
        public int Attribute41
        {
            get
            {
                return this.itemsattributegroups.Attribute41;
            }
            set
            {
                this.itemsattributegroups.Attribute41 = value;
            }
        }
        public int Attribute42
        {
            get
            {
                return this.itemsattributegroups.Attribute42;
            }
            set
            {
                this.itemsattributegroups.Attribute42 = value;
            }
        }
        /// <summary>
        /// DateTime values pass through untouched, including DateTime.MinValue and any Kind; this
        /// layer does no time-zone or date-only conversion.
        /// </summary>
        public DateTime Attribute43
        {
            get
            {
                return this.itemsattributegroups.Attribute43;
            }
            set
            {
                this.itemsattributegroups.Attribute43 = value;
            }
        }
        public DateTime Attribute44
        {
            get
            {
                return this.itemsattributegroups.Attribute44;
            }
            set
            {
                this.itemsattributegroups.Attribute44 = value;
            }
        }
        public DateTime Attribute45
        {
            get
            {
                return this.itemsattributegroups.Attribute45;
            }
            set
            {
                this.itemsattributegroups.Attribute45 = value;
            }
        }

    }
}
