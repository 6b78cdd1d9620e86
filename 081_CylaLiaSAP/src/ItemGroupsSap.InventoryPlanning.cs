/*
 * Exposes an item group's inventory, planning and account settings by forwarding each property to
 * the itemgroups object. Enum values are converted with ConvertEnum between BaseLayer.DI types and
 * SAPbobsCOM types in both directions, while account strings pass through unchanged.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
  internal partial class ItemGroupsSap : BaseCOMBridge, BaseLayer.DI.ItemGroups
  {
    /// <summary>
    /// Nothing is cached here: each get converts the current itemgroups value and each set writes
    /// the converted value straight back.
    /// </summary>
    public BaseLayer.DI.BoInventorySystem InventorySystem { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoInventorySystem>(itemgroups.InventorySystem); set => itemgroups.InventorySystem = Wrapper.Wrapper.ConvertEnum<BoInventorySystem>(value); }

    public string WIPMaterialVarianceAccount { get => itemgroups.WIPMaterialVarianceAccount; set => itemgroups.WIPMaterialVarianceAccount = value; }

    /// <summary>
    /// Planning system uses the same two-way conversion as the inventory system above.
    /// </summary>
    public BaseLayer.DI.BoPlanningSystem PlanningSystem { get => Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoPlanningSystem>(itemgroups.PlanningSystem); set => itemgroups.PlanningSystem = Wrapper.Wrapper.ConvertEnum<BoPlanningSystem>(value); }

    public string PurchaseAccount { get => itemgroups.PurchaseAccount; set => itemgroups.PurchaseAccount = value; }

    public string ReturningAccount { get => itemgroups.ReturningAccount; set => itemgroups.ReturningAccount = value; }
  }
}
