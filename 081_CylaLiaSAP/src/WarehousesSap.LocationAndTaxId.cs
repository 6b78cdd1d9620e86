/*
 * Exposes several account, tax-ID and location fields of a warehouse as properties that pass reads
 * and writes straight through to the wrapped warehouses object. Nothing is checked, converted or
 * cached here, so values, defaults and failures are those of that object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    partial class WarehousesSap : BaseCOMBridge, Warehouses
    {
        public string PurchaseReturningAccount
        {
            // Only the getter opts out of the Log aspect; the setter keeps it, so writes but not
            // reads are logged wherever the aspect applies.
            [Log(AttributeExclude = true)]
            get
            {
                return warehouses.PurchaseReturningAccount;
            }
            set
            {
                warehouses.PurchaseReturningAccount = value;
            }
        }

        public string VATInRevenueAccount
        {
            [Log(AttributeExclude = true)]
            get
            {
                return warehouses.VATInRevenueAccount;
            }
            set
            {
                warehouses.VATInRevenueAccount = value;
            }
        }

        public string FederalTaxID
        {
            [Log(AttributeExclude = true)]
            get
            {
                return warehouses.FederalTaxID;
            }
            // No format check is made on the tax ID; the string reaches the wrapped object as
            // given, null included.
            set
            {
                warehouses.FederalTaxID = value;
            }
        }

        /// <summary>
        /// Unlike its neighbours this is an int, passed through unchanged, so any allowed range
        /// comes from the wrapped object.
        /// </summary>
        public int Location
        {
            [Log(AttributeExclude = true)]
            get
            {
                return warehouses.Location;
            }
            set
            {
                warehouses.Location = value;
            }
        }

        public string Block
        {
            [Log(AttributeExclude = true)]
            get
            {
                return warehouses.Block;
            }
            set
            {
                warehouses.Block = value;
            }
        }

        public string ExpenseAccount
        {
            [Log(AttributeExclude = true)]
            get
            {
                return warehouses.ExpenseAccount;
            }
            set
            {
                warehouses.ExpenseAccount = value;
            }
        }
    }
}
