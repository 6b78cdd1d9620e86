/*
 * Exposes an item's GST and capital-goods settings by forwarding each property to the wrapped
 * items object. Enum properties pass through Wrapper.Wrapper.ConvertEnum both ways, mapping
 * between this layer's enums and the SAPbobsCOM ones. Numeric values pass unchanged. UpdateDate
 * and UpdateTime have only getters.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, Items, IDisposable, IBaseSap
    {
        #region Interface implementation
        #region Properties 
        public BoYesNoEnum GSTRelevnt
        {
            get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.items.GSTRelevnt);
            // The value is converted to the SAPbobsCOM enum type before it is stored, because the
            // wrapped object's property takes that type.
            set { this.items.GSTRelevnt = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public int SACEntry
        {
            get => this.items.SACEntry;
            set { this.items.SACEntry = value; }
        }

        public GSTTaxCategoryEnum GSTTaxCategory
        {
            get => Wrapper.Wrapper.ConvertEnum<GSTTaxCategoryEnum>(this.items.GSTTaxCategory);
            set { this.items.GSTTaxCategory = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.GSTTaxCategoryEnum>(value); }
        }

        public DateTime UpdateDate
        {
            get => this.items.UpdateDate;
        }

        public DateTime UpdateTime
        {
            get => items.UpdateTime;
        }

        /// <summary>
        /// No range check is applied here. Whatever value the caller gives is handed straight to
        /// the wrapped object.
        /// </summary>
        public double CapitalGoodsOnHoldPercent
        {
            get => items.CapitalGoodsOnHoldPercent;
            set { items.CapitalGoodsOnHoldPercent = value; }
        }

        public double CapitalGoodsOnHoldLimit
        {
            get => items.CapitalGoodsOnHoldLimit;
            set { items.CapitalGoodsOnHoldLimit = value; }
        }
        #endregion
        #endregion
    }
}
