/*
 * Exposes the VAT, excise, currency and valuation fields of a landed cost item line by passing
 * each property straight through to the wrapped landedcost_itemline object. Reads and writes act
 * on that object directly, with no caching or checks here. Only InventoryValuation translates
 * values, converting between this layer's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum with
 * Wrapper.ConvertEnum in each direction. CustomsGroupRate and VatPercent have getters only.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// Landed_costs = Purchase additional expenses Entity.
    /// </summary>

    #region Header
    internal partial class LandedCost_ItemLineSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.LandedCost_ItemLine, System.IDisposable, IBaseSap
    {
        #endregion

        #region public methods

        #region InventoryValuation
        /// <summary>
        /// Callers see this layer's BoYesNoEnum, not the SAPbobsCOM one, so both accessors convert
        /// through Wrapper.ConvertEnum.
        /// </summary>
        public BoYesNoEnum InventoryValuation
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.landedcost_itemline.InventoryValuation);
            }
            set
            {
                // ConvertEnum is asked for the SAPbobsCOM type and its result is still cast, so
                // the assignment matches the wrapped property's enum type.
                this.landedcost_itemline.InventoryValuation = (SAPbobsCOM.BoYesNoEnum)Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        #endregion

        #region OriginLine
        public int OriginLine
        {
            get
            {
                return this.landedcost_itemline.OriginLine;
            }
            set
            {
                this.landedcost_itemline.OriginLine=value;
            }
        }
        #endregion
       
        #region Currency
        public string Currency
        {
            get
            {
                return this.landedcost_itemline.Currency;
            }
            set
            {
                this.landedcost_itemline.Currency = value;
            }
        }
        #endregion
        
        #region CustomsGroupRate
        /// <summary>
        /// There is no setter, so callers can read this value but never assign it.
        /// </summary>
        public double CustomsGroupRate
        {
            get
            {
                return this.landedcost_itemline.CustomsGroupRate;
            }
        }
        #endregion

        #region VatGroup
        public string VatGroup
        {
            get
            {
                return this.landedcost_itemline.VatGroup;
            }
            set
            {
                this.landedcost_itemline.VatGroup = value;
            }
        }
        #endregion
        #region VatPercent
        /// <summary>
        /// Like CustomsGroupRate, this has no setter and can only be read.
        /// </summary>
        public double VatPercent
        {
            get
            {
                return this.landedcost_itemline.VatPercent;
            }
        }
        #endregion

        #region ExciseSum
        /// <summary>
        /// The getter casts the wrapped value to double explicitly, while the setter passes the
        /// caller's value through unchanged.
        /// </summary>
        public double ExciseSum
        {
            get
            {
                return (double)this.landedcost_itemline.ExciseSum;
            }
            set
            {
                this.landedcost_itemline.ExciseSum = value;
            }
        }
        #endregion
        #region ExciseSumFC
        /// <summary>
        /// This follows the same pattern as ExciseSum, with the same explicit cast in the getter
        /// and a direct assignment in the setter.
        /// </summary>
        public double ExciseSumFC
        {
            get
            {
                return (double)this.landedcost_itemline.ExciseSumFC;
            }
            set
            {
                this.landedcost_itemline.ExciseSumFC = value;
            }
        }
        #endregion
        #endregion
    }
}
