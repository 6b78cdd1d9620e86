/*
 * Exposes a landed-cost item line's volume, weight and cost-factor values by forwarding each
 * property in this part of the class to the wrapped landedcost_itemline object, with no
 * conversion, caching or checks in between. Volume, both weights and their unit codes can be read
 * and written, and each setter writes straight through to the wrapped object. The vendor code,
 * reference, both factors and the inventory unit are get-only here, so callers can read them but
 * not set them through this wrapper.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class LandedCost_ItemLineSap : BaseCOMBridge, LandedCost_ItemLine, IDisposable, IBaseSap
    {
        /// <summary>
        /// Neither this getter nor this setter converts between Volume and VolumeUoM, so a caller
        /// that changes one must keep the other consistent itself.
        /// </summary>
        public double Volume
        {
            get
            {
                return landedcost_itemline.Volume;
            }
            set
            {
                landedcost_itemline.Volume = value;
            }
        }

        public int VolumeUoM
        {
            get
            {
                return landedcost_itemline.VolumeUoM;
            }
            set
            {
                landedcost_itemline.VolumeUoM = value;
            }
        }

        /// <summary>
        /// Weight1 and Weight2 each pair with their own unit-code property, so two weights in
        /// different units can be held side by side.
        /// </summary>
        public double Weight1
        {
            get
            {
                return landedcost_itemline.Weight1;
            }
            set
            {
                landedcost_itemline.Weight1 = value;
            }
        }

        public int Weight1UnitCode
        {
            get
            {
                return landedcost_itemline.Weight1UnitCode;
            }
            set
            {
                landedcost_itemline.Weight1UnitCode = value;
            }
        }

        public double Weight2
        {
            get
            {
                return landedcost_itemline.Weight2;
            }
            set
            {
                landedcost_itemline.Weight2 = value;
            }
        }

        public int Weight2UnitCode
        {
            get
            {
                return landedcost_itemline.Weight2UnitCode;
            }
            set
            {
                landedcost_itemline.Weight2UnitCode = value;
            }
        }

        public string VendorCode
        {
            get
            {
                return landedcost_itemline.VendorCode;
            }
        }

        public string Reference
        {
            get
            {
                return landedcost_itemline.Reference;
            }
        }

        /// <summary>
        /// Both factors come back exactly as the wrapped object reports them; nothing in this class
        /// computes them from the weight or volume values.
        /// </summary>
        public double FactorWithoutCustoms
        {
            get
            {
                return landedcost_itemline.FactorWithoutCustoms;
            }
        }

        public double FactorWithCustoms
        {
            get
            {
                return landedcost_itemline.FactorWithCustoms;
            }
        }

        public string InventoryUOM
        {
            get
            {
                return landedcost_itemline.InventoryUOM;
            }
        }
    }
}
