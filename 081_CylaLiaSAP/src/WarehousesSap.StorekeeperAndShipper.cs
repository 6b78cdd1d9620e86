using CylaLia.BaseLayer;
using System;
using System.Runtime.CompilerServices;
using CylaLia.SAP.BaseCom;
using DI = CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    #region Class : WarehousesSap
    internal partial class WarehousesSap : BaseCOMBridge, DI.Warehouses
    {
        #region Properties

        /// <summary>
        /// Gets or sets the WIP offset profit and loss account.
        /// </summary>
        /// <value>The WIP offset profit and loss account.</value>
        public string WipOffsetProfitAndLossAccount
        {
            // Pass-through to the wrapped warehouses object: reads and writes go straight to it
            // with no caching, so a value read back reflects the current state of that object.
            [Log]
            get
            {
                return warehouses.WipOffsetProfitAndLossAccount;
            }
            // The setter does no validation, trimming or null check; whatever value is passed is
            // handed on unchanged.
            [Log]
            set
            {
                warehouses.WipOffsetProfitAndLossAccount = value;
            }
        }

        /// <summary>
        /// Gets or sets the inventory offset profit and loss account.
        /// </summary>
        /// <value>The inventory offset profit and loss account.</value>
        public string InventoryOffsetProfitAndLossAccount
        {
            [Log]
            get
            {
                return warehouses.InventoryOffsetProfitAndLossAccount;
            }
            [Log]
            set
            {
                warehouses.InventoryOffsetProfitAndLossAccount = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the address.
        /// </summary>
        /// <value>The type of the address.</value>
        public string AddressType
        {
            // The [Log] aspect applies to reads as well as writes, so heavy polling of these
            // properties also adds trace entries.
            [Log]
            get
            {
                return warehouses.AddressType;
            }
            [Log]
            set
            {
                warehouses.AddressType = value;
            }
        }

        /// <summary>
        /// Gets or sets the street no.
        /// </summary>
        /// <value>The street no.</value>
        /// <returns>Returns a String Value.</returns>
        public string StreetNo
        {
            [Log]
            get
            {
                return warehouses.StreetNo;
            }
            [Log]
            set
            {
                warehouses.StreetNo = value;
            }
        }

        /// <summary>
        /// Gets or sets the storekeeper.
        /// </summary>
        /// <value>The storekeeper.</value>
        public int Storekeeper
        {
            // Storekeeper is an int, unlike its string neighbours; the value is copied through as
            // is, and zero or negative numbers are not rejected here.
            [Log]
            get
            {
                return warehouses.Storekeeper;
            }
            [Log]
            set
            {
                warehouses.Storekeeper = value;
            }
        }

        /// <summary>
        /// Gets or sets the shipper.
        /// </summary>
        /// <value>The shipper.</value>
        /// <returns>Returns a String Value.</returns>
        public string Shipper
        {
            // Shipper is held as a string and passed through without conversion.
            [Log]
            get
            {
                return warehouses.Shipper;
            }
            [Log]
            set
            {
                warehouses.Shipper = value;
            }
        }

        #endregion
    }
    #endregion
}
