/*
 * Exposes item fields of the wrapped SAPbobsCOM items object through the base layer's Items
 * interface, as part of the partial ItemsSap class. Every getter and setter reads or writes the
 * shared items field directly, with nothing cached here. The numeric weight and unit values pass
 * through unchanged. The enum properties are converted by Wrapper.Wrapper.ConvertEnum, to the
 * layer's own enum on read and to the SAPbobsCOM enum on write.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    partial class ItemsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Items, IBaseSap
    {
        #region Items Members

        /// <summary>
        /// Converted in both directions, so any value the layer enum holds must also map onto
        /// SAPbobsCOM.SpecialProductTypeEnum when it is set.
        /// </summary>
        public SpecialProductTypeEnum SpProdType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<SpecialProductTypeEnum>(this.items.SpProdType);
            }
            set
            {
                this.items.SpProdType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SpecialProductTypeEnum>(value);
            }
        }

        /// <summary>
        /// The weight is stored as given, with no conversion against InventoryWeightUnit.
        /// </summary>
        public Double InventoryWeight
        {
            get
            {
                return this.items.InventoryWeight;
            }
            set
            {
                this.items.InventoryWeight = value;
            }
        }

        public int InventoryWeightUnit
        {
            get
            {
                return this.items.InventoryWeightUnit;
            }
            set
            {
                this.items.InventoryWeightUnit = value;
            }
        }

        /// <summary>
        /// This weight and InventoryWeightUnit1 are kept apart from InventoryWeight and
        /// InventoryWeightUnit; setting one pair leaves the other unchanged here.
        /// </summary>
        public Double InventoryWeight1
        {
            get
            {
                return this.items.InventoryWeight1;
            }
            set
            {
                this.items.InventoryWeight1 = value;
            }
        }

        public int InventoryWeightUnit1
        {
            get
            {
                return this.items.InventoryWeightUnit1;
            }
            set
            {
                this.items.InventoryWeightUnit1 = value;
            }
        }

        /// <summary>
        /// Uses the same two-way ConvertEnum mapping as SpProdType, here with
        /// BoMRPComponentWarehouse.
        /// </summary>
        public BoMRPComponentWarehouse ComponentWarehouse
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoMRPComponentWarehouse>(this.items.ComponentWarehouse);
            }
            set
            {
                this.items.ComponentWarehouse = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoMRPComponentWarehouse>(value);
            }
        }
        #endregion

    }
}
