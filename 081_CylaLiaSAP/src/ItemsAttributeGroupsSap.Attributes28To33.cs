/*
 * Exposes six attributes of an items attribute group by forwarding each getter and setter straight
 * to the wrapped itemsattributegroups object. Nothing is cached, converted or validated here, so
 * every read returns whatever that object holds at that moment.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ItemsAttributeGroupsSap : BaseCOMBridge , ItemsAttributeGroups , IDisposable , IBaseSap
    {
        /// <summary>
        /// Attribute28 through Attribute32 follow the same string pass-through pattern.
        /// </summary>
        public String Attribute28
        {
            get
            {
                return itemsattributegroups.Attribute28;
            }
            set
            {
                // The value, including null or empty, is handed on unchanged, with no check here.
                itemsattributegroups.Attribute28 = value;

            }
        }

        public String Attribute29
        {
            get
            {
                return itemsattributegroups.Attribute29;
            }
            set
            {
                itemsattributegroups.Attribute29 = value;

            }
        }

        public String Attribute30
        {
            get
            {
                return itemsattributegroups.Attribute30;
            }
            set
            {
                itemsattributegroups.Attribute30 = value;

            }
        }

        public String Attribute31
        {
            get
            {
                return itemsattributegroups.Attribute31;
            }
            set
            {
                itemsattributegroups.Attribute31 = value;

            }
        }

        public String Attribute32
        {
            get
            {
                return itemsattributegroups.Attribute32;
            }
            set
            {
                itemsattributegroups.Attribute32 = value;

            }
        }

        /// <summary>
        /// This is the only integer attribute among the six, so callers pass numbers rather than
        /// text.
        /// </summary>
        public int Attribute33
        {
            get
            {
                return itemsattributegroups.Attribute33;
            }
            set
            {
                // No range check happens here; any int value goes straight through.
                itemsattributegroups.Attribute33 = value;

            }
        }

    }
}
