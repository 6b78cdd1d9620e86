/*
 * Exposes item group settings by passing each get and set straight through to the SAPbobsCOM item
 * group object held in itemgroups. Warehouse info is wrapped on first read and cached in
 * warehouseinfo. The component warehouse enum is converted between the wrapper and COM enum types
 * on every access.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace CylaLia.SAP
{
    partial class ItemGroupsSap : BaseCOMBridge, ItemGroups
    {
        public int ToleranceDays
        {
            get
            {
                return itemgroups.ToleranceDays;
            }

            set
            {
                itemgroups.ToleranceDays = value;
            }
        }

        public ItemGroups_WarehouseInfo WarehouseInfo
        {
            get
            {
                // The wrapper is built only on first access; later reads return the cached
                // instance, so all callers share one object.
                if (warehouseinfo == null)
                {
                    warehouseinfo = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ItemGroups_WarehouseInfo>(itemgroups.WarehouseInfo, this);
                    // Registers the new wrapper in disposables together with a delegate that reads
                    // the current COM WarehouseInfo and the property name.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = warehouseinfo,
                        GetOriginSAPValueMethod = () => itemgroups.WarehouseInfo,
                        NameProperty = "WarehouseInfo"
                    });
                }
                return this.warehouseinfo;
            }

        }

        public int DefaultUoMGroup
        {
            get
            {
                return itemgroups.DefaultUoMGroup;
            }

            set
            {
                itemgroups.DefaultUoMGroup = value;
            }
        }

        public int DefaultInventoryUoM
        {
            get
            {
                return itemgroups.DefaultInventoryUoM;
            }

            set
            {
                itemgroups.DefaultInventoryUoM = value;
            }
        }

        public string PurchaseBalanceAccount
        {
            get
            {
                return itemgroups.PurchaseBalanceAccount;
            }

            set
            {
                itemgroups.PurchaseBalanceAccount = value;
            }
        }

        public BoMRPComponentWarehouse ComponentWarehouse
        {
            get
            {
                // Each read converts the COM value into the wrapper's BoMRPComponentWarehouse
                // enum, and the setter converts the other way.
                return Wrapper.Wrapper.ConvertEnum<BoMRPComponentWarehouse>(this.itemgroups.ComponentWarehouse);
            }

            set
            {
                itemgroups.ComponentWarehouse = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoMRPComponentWarehouse>(value);
            }
        }
    }
}
