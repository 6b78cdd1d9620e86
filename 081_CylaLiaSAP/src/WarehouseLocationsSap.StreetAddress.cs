/*
 * Exposes address and location text fields of a warehouse location by passing each read and write
 * straight through to the wrapped `warehouselocations` object. Nothing is stored, cached or
 * validated here, so a value read back is whatever that object holds at that moment.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class WarehouseLocationsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WarehouseLocations, IDisposable, IBaseSap
    {
        /// <summary>
        /// The setter forwards the value unchanged, so any exception the wrapped setter raises
        /// reaches the caller.
        /// </summary>
        public string ManufacturerCode
        {
            get
            {
                return this.warehouselocations.ManufacturerCode;
            }
            set
            {
                this.warehouselocations.ManufacturerCode = value;
            }
        }

        public string Jurisdiction
        {
            get
            {
                return this.warehouselocations.Jurisdiction;
            }
            set
            {
                this.warehouselocations.Jurisdiction = value;
            }
        }

        /// <summary>
        /// No trimming or length check is done before forwarding.
        /// </summary>
        public string Street
        {
            get
            {
                return this.warehouselocations.Street;
            }
            set
            {
                this.warehouselocations.Street = value;
            }
        }

        public string Block
        {
            get
            {
                return this.warehouselocations.Block;
            }
            set
            {
                this.warehouselocations.Block = value;
            }
        }

        /// <summary>
        /// Kept as a string, so leading zeros and letters in a postal code pass through as given.
        /// </summary>
        public string ZipCode
        {
            get
            {
                return this.warehouselocations.ZipCode;
            }
            set
            {
                this.warehouselocations.ZipCode = value;
            }
        }

        public string City
        {
            get
            {
                return this.warehouselocations.City;
            }
            set
            {
                this.warehouselocations.City = value;
            }
        }
    }
}
