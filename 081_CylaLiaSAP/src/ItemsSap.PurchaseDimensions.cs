/*
 * Exposes an item's purchase dimensions (unit height, unit volume, volume unit code, unit weight),
 * its purchase VAT group and the first sales factor by passing each read and write straight
 * through to the `items` object held by the class. No property converts, validates or caches
 * anything, so a zero, a negative or a null string reaches `items` as given, and whatever `items`
 * returns comes back unchanged.
 */
using SAPbobsCOM;

using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ItemsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Items
    {
        #region PurchaseUnitHeight

        /// <summary>
        /// Logging is excluded at the property level so that reads stay unlogged, while each setter
        /// opts back in with its own detailed log attribute.
        /// </summary>
        [Log(AttributeExclude = true)]
        public double PurchaseUnitHeight
        {
            get
            {
                return this.items.PurchaseUnitHeight;
            }
            [Log("detailed")]
            set
            {
                this.items.PurchaseUnitHeight = value;
            }
        }

        #endregion PurchaseUnitHeight

        #region PurchaseUnitVolume

        [Log(AttributeExclude = true)]
        public double PurchaseUnitVolume
        {
            get
            {
                return this.items.PurchaseUnitVolume;
            }
            [Log("detailed")]
            set
            {
                this.items.PurchaseUnitVolume = value;
            }
        }

        #endregion PurchaseUnitVolume

        #region PurchaseVolumeUnit
        /// <summary>
        /// Unlike its neighbours this is an int code rather than a measurement, and it is passed
        /// through unchanged.
        /// </summary>
        [Log(AttributeExclude = true)]
        public int PurchaseVolumeUnit
        {
            get
            {
                return this.items.PurchaseVolumeUnit;
            }
            [Log("detailed")]
            set
            {
                this.items.PurchaseVolumeUnit = value;
            }
        }
        #endregion PurchaseVolumeUnit

        #region PurchaseUnitWeight
        [Log(AttributeExclude = true)]
        public double PurchaseUnitWeight
        {
            get
            {
                return this.items.PurchaseUnitWeight;
            }
            [Log("detailed")]
            set
            {
                this.items.PurchaseUnitWeight = value;
            }
        }
        #endregion PurchaseUnitWeight

        #region PurchaseVATGroup
        [Log(AttributeExclude = true)]
        public string PurchaseVATGroup
        {
            get
            {
                return this.items.PurchaseVATGroup;
            }
            [Log("detailed")]
            set
            {
                // A null or empty string is handed to `items` without any check.
                this.items.PurchaseVATGroup = value;
            }
        }
        #endregion PurchaseVATGroup

        #region SalesFactor1
        [Log(AttributeExclude = true)]
        public double SalesFactor1
        {
            get
            {
                return this.items.SalesFactor1;
            }
            [Log("detailed")]
            set
            {
                this.items.SalesFactor1 = value;
            }
        }
        #endregion SalesFactor1
    }
}
