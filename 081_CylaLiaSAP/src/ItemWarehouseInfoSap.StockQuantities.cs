/*
 * Exposes an item's per-warehouse account codes, minimal stock, warehouse code and stock
 * quantities by forwarding each property to the itemwarehouseinfo object held by the class.
 * Getters return that object's value directly. Setters assign to it inside a try block whose catch
 * only rethrows, so an exception from the object reaches the caller unchanged. The four quantity
 * properties have no setter, so callers can read them but cannot change them through this class.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class ItemWarehouseInfoSap :BaseCom.BaseCOMBridge, ItemWarehouseInfo
    {
        public string ForeignRevenueAcc
        {
            get
            { 
                return itemwarehouseinfo.ForeignRevenueAcc;
                
            }
            set
            {
                // The value goes straight to the wrapped object with no check or conversion here,
                // so a null or empty string is passed on exactly as given.
                try
                {
                    itemwarehouseinfo.ForeignRevenueAcc = value;                       
                    
                }
                catch (Exception e)
                {                    
                    // A bare throw; rather than throw e; keeps the original stack trace, so the
                    // caller sees where the wrapped object failed.
                    throw;
                }
            }
        }

        
        public string ForeignExpensAcc
        {
            get
            {                
                    return itemwarehouseinfo.ForeignExpensAcc;
                                                                
            }
            set
            {
                try
                {
                    itemwarehouseinfo.ForeignExpensAcc = value;                    
                    
                }
                catch (Exception e)
                {                    
                    throw;
                }
            }
        }

        
        public string ExemptIncomeAcc
        {
            get
            {
                return itemwarehouseinfo.ExemptIncomeAcc;                
            }
            set
            {
                try
                {
                    itemwarehouseinfo.ExemptIncomeAcc = value;
                    
                    
                }
                catch (Exception e)
                {                    
                    throw;
                }
            }
        }

        
        public string PriceDifferenceAcc
        {
            get
            {
                return itemwarehouseinfo.PriceDifferenceAcc;                
            }
            set
            {
                try
                {
                    itemwarehouseinfo.PriceDifferenceAcc = value;
                    
                }
                catch (Exception e)
                {                    
                    throw;
                }
            }
        }

        
        /// <summary>
        /// A double, so fractional quantities such as 2.5 pass through; no range check is made
        /// here, so a negative value also reaches the wrapped object.
        /// </summary>
        public double MinimalStock
        {
            get
            {
                return itemwarehouseinfo.MinimalStock;
                
            }
            set
            {
                try
                {
                    itemwarehouseinfo.MinimalStock = value;
                    
                    
                }
                catch (Exception e)
                {                    
                    throw;
                }
            }
        }       
       
        
        /// <summary>
        /// Read fresh from the wrapped object on each access.
        /// </summary>
        public string WarehouseCode
        {
            get
            {                
                return itemwarehouseinfo.WarehouseCode;                
            }
            set
            {
                try
                {
                    itemwarehouseinfo.WarehouseCode = value;                    
                    
                }
                catch (Exception e)
                {                    
                    throw;
                }
            }
        }

        
        /// <summary>
        /// Read from the wrapped object on every access rather than cached here, so it always shows
        /// what that object reports at that moment.
        /// </summary>
        public double InStock
        {
            get
            {
                return itemwarehouseinfo.InStock; 
            }
        }

        
        public double Committed
        {
            get { return itemwarehouseinfo.Committed;}
        }

        
        public double Ordered
        {
            get { return itemwarehouseinfo.Ordered;}
        }

        
        /// <summary>
        /// Like InStock, Committed and Ordered, this quantity is read-only here.
        /// </summary>
        public double CountedQuantity
        {
            get { return itemwarehouseinfo.CountedQuantity; }
        }
    }
}
