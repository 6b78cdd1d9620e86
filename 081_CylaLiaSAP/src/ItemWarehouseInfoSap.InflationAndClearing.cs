/*
 * Exposes item-warehouse settings of the wrapped itemwarehouseinfo object as properties. The
 * account properties pass values straight through, while ItemCycleCount hands out a lazily built
 * wrapper around the nested cycle-count object and records it in the shared disposables list.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    internal partial class ItemWarehouseInfoSap : BaseCOMBridge, ItemWarehouseInfo, IDisposable, IBaseSap
    {
        /// <summary>
        /// Like the other account strings here, the getter and setter forward directly with no
        /// checks or caching, so null or empty values reach itemwarehouseinfo unchanged.
        /// </summary>
        public string GoodsClearingAcct {
            get {
                return itemwarehouseinfo.GoodsClearingAcct;
            }
            set {

                itemwarehouseinfo.GoodsClearingAcct = value;
            }
        }
        public string ExchangeRateDifferencesAcct {
            get {
                return itemwarehouseinfo.ExchangeRateDifferencesAcct;
            }
            set {

                itemwarehouseinfo.ExchangeRateDifferencesAcct = value;
            }
        }
        public ItemCycleCount ItemCycleCount {
            get {
                // The wrapper is built on the first read and reused afterwards, so callers share
                // one instance and only one disposables entry is added.
                if (itemcyclecount == null) {
                    itemcyclecount = ((dynamic)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ItemCycleCount>(itemwarehouseinfo.ItemCycleCount, this));
                    // The lambda reads itemwarehouseinfo.ItemCycleCount each time it is invoked,
                    // giving the entry the current underlying object rather than a value fixed at
                    // creation.
                    disposables.Add(new DisposeDecriptor() { BaseObject = itemcyclecount, GetOriginSAPValueMethod = () => { return itemwarehouseinfo.ItemCycleCount; }, NameProperty = "ItemCycleCount" });
                }

                return (itemcyclecount);
            }
        }
        public string NegativeInventoryAdjustmentAccount {
            get {
                return itemwarehouseinfo.NegativeInventoryAdjustmentAccount;
            }
            set {

                itemwarehouseinfo.NegativeInventoryAdjustmentAccount = value;
            }
        }
        public string CostInflationAccount {
            get {
                return itemwarehouseinfo.CostInflationAccount;
            }
            set {

                itemwarehouseinfo.CostInflationAccount = value;
            }
        }
        public string CostInflationOffsetAccount {
            get {
                return itemwarehouseinfo.CostInflationOffsetAccount;
            }
            set {

                itemwarehouseinfo.CostInflationOffsetAccount = value;
            }
        }
    }
}
