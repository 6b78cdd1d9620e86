/*
 * Exposes an item's valuation, pricing, excise, customs-code and creation-stamp values by passing
 * each get and set straight through to the matching member of the wrapped items object. No value
 * is checked or cached here.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items
    {
        public double AssessableValue
        {
            get => items.AssessableValue;
            set => items.AssessableValue = value;
        }
        public int ServiceCategoryEntry
        {
            get => items.ServiceCategoryEntry;
            set => items.ServiceCategoryEntry = value;
        }
        public double AssVal4WTR
        {
            get => items.AssVal4WTR;
            set => items.AssVal4WTR = value;
        }
        public int PricingUnit
        {
            get => items.PricingUnit;
            set => items.PricingUnit = value;
        }
        public CylaLia.BaseLayer.DI.SOIExcisableTypeEnum SOIExcisable
        {
            // The getter maps SAPbobsCOM's SOIExcisableTypeEnum to the base layer's enum through
            // Wrapper.ConvertEnum, and the setter maps it back the other way.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.SOIExcisableTypeEnum>(items.SOIExcisable);
            set => items.SOIExcisable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SOIExcisableTypeEnum>(value);
        }
        public string TNVED
        {
            get => items.TNVED;
            set => items.TNVED = value;
        }
        /// <summary>
        /// This property and CreateTime have no setter, so these creation stamps can only be read
        /// here.
        /// </summary>
        public DateTime CreateDate => items.CreateDate;

        public DateTime CreateTime => items.CreateTime;
    }
}
