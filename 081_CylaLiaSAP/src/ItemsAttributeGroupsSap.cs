/*
 * Wraps a SAPbobsCOM ItemsAttributeGroups COM object behind the CylaLia ItemsAttributeGroups
 * interface, so the three attribute properties read and write straight through to that object,
 * while Token is stored only on this wrapper.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ItemsAttributeGroups))]
    [Log]
    internal partial class ItemsAttributeGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemsAttributeGroups, IDisposable, IBaseSap
    {
        private SAPbobsCOM.ItemsAttributeGroups itemsattributegroups;
        /// <summary>
        /// Backs Token; it is null until set and never reaches the COM object.
        /// </summary>
        private string tokenText;

        public SAPbobsCOM.ItemsAttributeGroups OriginalSapObject
        {
            get { return itemsattributegroups; }
            private set { itemsattributegroups = value; }
        }

        /// <summary>
        /// Stores the given object without a null check, so a null makes every Attribute accessor
        /// throw NullReferenceException.
        /// </summary>
        public ItemsAttributeGroupsSap(SAPbobsCOM.ItemsAttributeGroups __itemsattributegroups) : base()
        {
            itemsattributegroups = __itemsattributegroups;
        }

        public string Token { get => tokenText; set => tokenText = value; }
        /// <summary>
        /// Values pass through unchanged, with no trimming or validation here.
        /// </summary>
        public string Attribute1 { get => itemsattributegroups.Attribute1; set => itemsattributegroups.Attribute1 = value; }
        public string Attribute2 { get => itemsattributegroups.Attribute2; set => itemsattributegroups.Attribute2 = value; }
        public string Attribute3 { get => itemsattributegroups.Attribute3; set => itemsattributegroups.Attribute3 = value; }
    }
}
