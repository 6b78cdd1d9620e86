/*
 * Exposes attributes 10 through 15 of an item attribute group as read-write string properties.
 * Each getter and setter forwards straight to the matching member of the shared
 * itemsattributegroups field. Reads and writes therefore go directly to that object, with no
 * caching, validation or conversion in this layer.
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
        #region SAPbobsCOM.ItemsAttributeGroups

        /// <summary>
        /// Attribute10 opens this range of passthroughs; the field must be assigned before any of
        /// them is used, or the access throws NullReferenceException.
        /// </summary>
        public string Attribute10
        {
            get
            {
                return itemsattributegroups.Attribute10;
            }
            // The value, including null or an empty string, reaches the wrapped object unchanged;
            // any checking or rejection happens there.
            set
            {
                itemsattributegroups.Attribute10 = value;
            }
        }

        public string Attribute11
        {
            get
            {
                return itemsattributegroups.Attribute11;
            }
            set
            {
                itemsattributegroups.Attribute11 = value;
            }
        }

        public string Attribute12
        {
            get
            {
                return itemsattributegroups.Attribute12;
            }
            set
            {
                itemsattributegroups.Attribute12 = value;
            }
        }

        public string Attribute13
        {
            get
            {
                return itemsattributegroups.Attribute13;
            }
            set
            {
                itemsattributegroups.Attribute13 = value;
            }
        }

        public string Attribute14
        {
            get
            {
                return itemsattributegroups.Attribute14;
            }
            set
            {
                itemsattributegroups.Attribute14 = value;
            }
        }

        /// <summary>
        /// Attribute15 closes this range and mirrors the other five exactly, so any change to the
        /// forwarding must be repeated in all six.
        /// </summary>
        public string Attribute15
        {
            get
            {
                return itemsattributegroups.Attribute15;
            }
            set
            {
                itemsattributegroups.Attribute15 = value;
            }
        }
        #endregion
    }
}
