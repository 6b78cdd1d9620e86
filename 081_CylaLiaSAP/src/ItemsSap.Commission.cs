/*
 * Exposes an item's commission percent, sum and group, its tree type, its asset flag and its
 * sales-unit height and volume by passing each get and set straight through to the items object.
 * Numeric values pass unchanged, while enum values are translated by Wrapper.ConvertEnum between
 * the BaseLayer.DI and SAPbobsCOM enum types, so callers of these members see only BaseLayer.DI
 * enums. Nothing is cached here, so each read reflects the current state of items.
 */
using System.Dynamic;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items
    {
        #region other_code
        public double CommissionPercent
        {
            get
            {
                return items.CommissionPercent;
            }
            set
            {
                items.CommissionPercent = value;
            }
        }

        public double CommissionSum
        {
            get
            {
                return items.CommissionSum;
            }
            set
            {
                items.CommissionSum = value;
            }
        }

        public int CommissionGroup
        {
            get
            {
                return items.CommissionGroup;
            }
            set
            {
                items.CommissionGroup = value;
            }
        }

        /// <summary>
        /// Read-only: the value is only converted out of items, and there is no setter to write it
        /// back.
        /// </summary>
        public BaseLayer.DI.BoItemTreeTypes TreeType
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoItemTreeTypes>(items.TreeType);
            }
        }

        public BaseLayer.DI.BoYesNoEnum AssetItem
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(items.AssetItem);
            }
            set
            {
                // Converts in the opposite direction from the getter, mapping the BaseLayer.DI
                // value onto SAPbobsCOM.BoYesNoEnum before assigning it.
                items.AssetItem = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public double SalesUnitHeight
        {
            get
            {
                return items.SalesUnitHeight;
            }
            set
            {
                items.SalesUnitHeight = value;
            }
        }

        public double SalesUnitVolume
        {
            get
            {
                return items.SalesUnitVolume;
            }
            set
            {
                items.SalesUnitVolume = value;
            }
        }
        #endregion other_code
    }
}
