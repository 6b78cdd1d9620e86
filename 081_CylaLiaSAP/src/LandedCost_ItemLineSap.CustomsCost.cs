/*
 * Exposes customs and excise fields of a SAPbobsCOM landed cost item line through the layer's
 * LandedCost_ItemLine interface. Every getter and setter forwards directly to the wrapped
 * landedcost_itemline object, so this class caches no values of its own. Yes/no flags are mapped
 * between the two BoYesNoEnum types, while amounts pass through unchanged as doubles.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class LandedCost_ItemLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.LandedCost_ItemLine
    {
        /// <summary>
        /// Converts in both directions with Wrapper.ConvertEnum, so callers only ever see the
        /// layer's enum type.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum ExciseAffectStock
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(landedcost_itemline.ExciseAffectStock);
            }
            set
            {
                landedcost_itemline.ExciseAffectStock = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public double CustomsCost
        {
            get
            {
                return landedcost_itemline.CustomsCost;
            }
            set
            {
                landedcost_itemline.CustomsCost = value;
            }
        }

        /// <summary>
        /// This is a separate value on the line, not derived from CustomsCost here.
        /// </summary>
        public double CustomsCostFC
        {
            get
            {
                return landedcost_itemline.CustomsCostFC;
            }
            set
            {
                landedcost_itemline.CustomsCostFC = value;
            }
        }

        /// <summary>
        /// Uses the same two-way enum mapping as ExciseAffectStock.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum CustomsAffectStock
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(landedcost_itemline.CustomsAffectStock);
            }
            set
            {
                landedcost_itemline.CustomsAffectStock = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Passed through unchanged, with no rounding or validation here.
        /// </summary>
        public double CustomsVat
        {
            get
            {
                return landedcost_itemline.CustomsVat;
            }
            set
            {
                landedcost_itemline.CustomsVat = value;
            }
        }
    }
}
