/*
 * Builds an item's MRP planning record from a row of named fields, first passing the row to the
 * ItemInfo base constructor. The short constructor reads only name, warehouse, on-hand quantity,
 * item group and batch or serial management. The full constructor also reads procurement type,
 * lead times, order-interval rules, stock levels, unit of measure, lead-time scope and component
 * warehouse. It takes on-hand from U_OnHand only when the scenario's warehouse list says that
 * warehouse's inventory is included. Every property stays settable afterwards, but itemManager can
 * be assigned only inside its assembly.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Implementations
{
    /// <summary>
    /// Revision, compared in the full constructor, is not declared in this class and comes from the
    /// base type or its interfaces.
    /// </summary>
    public class ItemMasterDataInfo : ItemInfo, IItemSettings, IItem
    {
        public string DefaultRevisionCode { get; set; }
        
        public string ItemName { get; set; }
        public string BomCode { get; set; }
        public string WhsCode { get; set; }
        public TimeSpan LeadTime { get; set; }
        public TimeSpan InternalLeadTime { get; set; }
        public bool MaterialPhantom { get; set; }
        public TimeSpan Tolerance { get; set; }
        public double Minimum { get; set; }
        public double OrderMultiple { get; set; }
        public double Maximum { get; set; }
        public string InventoryUoM { get; set; }
        public string InvntUoMCode { get; set; }
        public string InvntUoMGroupName { get; set; }
        public double MaximumOnStock { get; set; }
        public double MinimumOnStock { get; set; }
        public double ReqOnStock { get; set; }
        public MRPType Type { get; set; }
        public decimal OnHand { get; set; }
        public string DfltWhsCode { get; set; }
        public TimeSpan ItemInternalLeadTime { get; set; }
        public ILTScope InternalLeadTimeScope { get; set; }
        public ComponentWHS ComponentWhs { get; set; }
        public TimeSpan RevisionInternalLeadTime { get; set; }
        public double OrderInterval { get; set; }
        public OrderInterval OrderIntervalSettings { get; set; }
        
        /// <summary>
        /// The setter is internal, so only code in the same assembly can attach a manager.
        /// </summary>
        public ItemManager itemManager { get; internal set; }
        public bool PrefferedVendors { get; set; }
        public string CardCode { get; set; }
        public int MaxCumulativeLeadTime { get; set; }
        public int MaxCumulativeInternalLeadTime { get; set; }
        public bool IsCalculatedMaxCumulativeLeadTime { get; set; }
        public bool IsCalculatedMaxCumulativeInternalLeadTime { get; set; }
        public string ItemGroupCode { get; set; }
        public string ItemGroupName { get; set; }
        public bool IsProductionEquipment { get; set; } = false;
        /// <summary>
        /// Stays None unless a constructor finds the batch or serial flag set to "Y".
        /// </summary>
        public ManagedByType ManagedBy { get; set; } = ManagedByType.None;

        /// <summary>
        /// Defaults to true, but the full constructor reads it from the row when it is not loading
        /// all items.
        /// </summary>
        public bool IsBasedFromMRPScenario { get; set; } = true;

        /// <summary>
        /// Leaves every property at its default, with ManagedBy None and IsBasedFromMRPScenario
        /// true.
        /// </summary>
        public ItemMasterDataInfo()
        {
        }

        /// <summary>
        /// Unlike the full constructor, OnHand here comes straight from the OnHand field, with no
        /// check on which warehouses the scenario includes.
        /// </summary>
        public ItemMasterDataInfo(ICTFields fields) : base(fields)
        {
            WhsCode = fields.Item("U_WhsCode").Value;
            ItemName = fields.Item("ItemName").Value;
            IsProductionEquipment = fields.Item("U_ProductionEquipment").Value == "Y";
            OnHand = (decimal)fields.Item("OnHand").Value;
            ItemGroupName = fields.Item("ItmsGrpNam").Value;
            ItemGroupCode = fields.Item("ItmsGrpCod").Value.ToString();

            // The comparison ignores case, so "y" also counts. When both flags are set, the
            // earlier batch check wins and the item is treated as batch-managed.
            var isBatchManagedByResult = (fields.Item("ManBtchNum").Value as string).Equals("Y", StringComparison.InvariantCultureIgnoreCase);
            var isSerialManagedBy = (fields.Item("ManSerNum").Value as string).Equals("Y", StringComparison.InvariantCultureIgnoreCase);

            if (isBatchManagedByResult)
            {
                ManagedBy = ManagedByType.Batch;
            }
            else if (isSerialManagedBy)
            {
                ManagedBy = ManagedByType.Serial;
            }
        }

        /// <summary>
        /// The isAllItems flag decides whether MaxCumulativeLeadTime and IsBasedFromMRPScenario
        /// come from the row. The warehouses list decides whether OnHand is read at all.
        /// </summary>
        public ItemMasterDataInfo(ICTFields fields, bool isAllItems, bool includeRevisions,
            IScenarioWhsInfo warehouses) : base(fields)
        {
            // Created before any branch, so the settings object exists even when no order interval
            // is configured.
            OrderIntervalSettings=new OrderInterval();
            DefaultRevisionCode = fields.Item("U_DefaultRevisionCode").Value;
            // The field is a count of days, so a value of 2.5 becomes a span of 2 days and 12
            // hours.
            LeadTime = TimeSpan.FromDays((double)fields.Item("U_LeadTime").Value);
            // Only "B" (buy) makes the item a purchased one; every other procurement value,
            // including empty, gives Make.
            Type = (fields.Item("U_PrcrmntMtd").Value == "B") ? MRPType.Buy : MRPType.Make;
            MaterialPhantom = (fields.Item("U_MaterialPhantom").Value as string).Equals("Y", StringComparison.InvariantCultureIgnoreCase);
            Tolerance = TimeSpan.FromDays((double)fields.Item("U_Tolerance").Value);
            Minimum = fields.Item("U_Minimum").Value;
            OrderMultiple = fields.Item("U_OrderMultiple").Value;
            Maximum = fields.Item("U_Maximum").Value;
            WhsCode = fields.Item("U_WhsCode").Value;
            DfltWhsCode = fields.Item("U_DfltWhsCode").Value;

            // Unlike LeadTime, the two internal lead times go through the conversion tool rather
            // than TimeSpan.FromDays.
            ItemInternalLeadTime = DateAndTimeConversionsToolClass.ConvertLeadTimeToTimeSpan(fields.Item("U_ItemInternalLeadTime").Value);
            RevisionInternalLeadTime = DateAndTimeConversionsToolClass.ConvertLeadTimeToTimeSpan(fields.Item("U_RevisionInternalLeadTime").Value);

            OrderInterval = fields.Item("U_OrderInterval").Value;

            // A zero or negative interval skips this block and leaves the settings as freshly
            // constructed.
            if (OrderInterval > 0)
            {
                OrderIntervalSettings.DayNumber = fields.Item("OrderIntervalDay").Value;
                // Type "1" means day of week, "3" day of month and "8" every X days. Any other
                // code disables the interval.
                switch (fields.Item("OrderIntervalType").Value)
                {
                    case "1": // Day of week
                        OrderIntervalSettings.Mode = OrderIntervalMode.DayOfWeek;
                        OrderIntervalSettings.IsEnabled = true;
                        // Days 1 to 7 map to Sunday through Saturday, one above the
                        // System.DayOfWeek numbers, so 2 gives Monday. A value outside 1 to 7, or
                        // one that is not an int, disables the interval while Mode stays
                        // DayOfWeek.
                        switch (fields.Item("OrderIntervalDay").Value)
                        {
                            case int d when d == 1:
                                OrderIntervalSettings.DayOfWeek = System.DayOfWeek.Sunday;
                                break;
                            case int d when d == 2:
                                OrderIntervalSettings.DayOfWeek = System.DayOfWeek.Monday;
                                break;
                            case int d when d == 3:
                                OrderIntervalSettings.DayOfWeek = System.DayOfWeek.Tuesday;
                                break;
                            case int d when d == 4:
                                OrderIntervalSettings.DayOfWeek = System.DayOfWeek.Wednesday;
                                break;
                            case int d when d == 5:
                                OrderIntervalSettings.DayOfWeek = System.DayOfWeek.Thursday;
                                break;
                            case int d when d == 6:
                                OrderIntervalSettings.DayOfWeek = System.DayOfWeek.Friday;
                                break;
                            case int d when d == 7:
                                OrderIntervalSettings.DayOfWeek = System.DayOfWeek.Saturday;
                                break;
                            default:
                                OrderIntervalSettings.IsEnabled = false;
                                break;
                        }
                        break;
                    case "3": // Day of month
                        OrderIntervalSettings.IsEnabled = true;
                        OrderIntervalSettings.Mode = OrderIntervalMode.DayOfMonth;
                        break;
                    case "8": // Every X days
                        OrderIntervalSettings.IsEnabled = true;
                        OrderIntervalSettings.Mode = OrderIntervalMode.EveryXDays;
                        break;
                    default:
                        OrderIntervalSettings.IsEnabled = false;
                        break;
                }

                // Runs after the type switch, so a day number below 1 disables every mode,
                // including day of month and every X days.
                if (OrderIntervalSettings.DayNumber < 1)
                {
                    OrderIntervalSettings.IsEnabled = false;
                }
            }
            

            // When the warehouse is absent or its inventory is excluded, OnHand stays at zero.
            if (InlcudeInventory(WhsCode, warehouses))
            {
                OnHand = (decimal)fields.Item("U_OnHand").Value;
            }

            BomCode = fields.Item("U_BomCode").Value;
            CardCode = fields.Item("U_CardCode").Value;
            ItemGroupCode = fields.Item("ItmsGrpCod").Value.ToString();
            ItemGroupName = fields.Item("ItmsGrpNam").Value.ToString();

            var ugpEntry = (int)fields.Item("UgpEntry").Value;
            InventoryUoM = fields.Item("InvntryUom").Value.ToString();
            // When UgpEntry is -1, the unit-of-measure code is left empty while the inventory UoM
            // and group name are still read.
            InvntUoMCode = ugpEntry != -1 ? fields.Item("UomCode").Value.ToString() : string.Empty;
            InvntUoMGroupName = fields.Item("UgpName").Value.ToString();

            string internalLeadTimeScope = fields.Item("U_ILeadTimeScope").Value.ToString();
            string componentWhs = fields.Item("U_ComponentWH").Value.ToString();


            var isBatchManagedByResult = (fields.Item("ManBtchNum").Value as string).Equals("Y", StringComparison.InvariantCultureIgnoreCase);
            var isSerialManagedBy = (fields.Item("ManSerNum").Value as string).Equals("Y", StringComparison.InvariantCultureIgnoreCase);

            if (isBatchManagedByResult)
            {
                ManagedBy = ManagedByType.Batch;
            }
            else if (isSerialManagedBy)
            {
                ManagedBy = ManagedByType.Serial;
            }

            // Stock levels are read only for batch- or serial-managed items or for rows whose
            // revision equals the default revision. In every other case all three stay at zero.
            if (ManagedBy != ManagedByType.None || Revision == DefaultRevisionCode)
            {
                MinimumOnStock = (double)fields.Item("U_MinStockLevel").Value;
                MaximumOnStock = (double)fields.Item("U_MaxStockLevel").Value;
                ReqOnStock = (double)fields.Item("U_ReqStockLevel").Value;
            }

            // "B" gives Both and "S" gives Sales. "P", empty or any other value falls to
            // PurchaseOrProduction.
            switch (internalLeadTimeScope)
            {
                case "B":
                    InternalLeadTimeScope = ILTScope.Both;
                    break;
                case "S":
                    InternalLeadTimeScope = ILTScope.Sales;
                    break;
                case "P":
                default:
                    InternalLeadTimeScope = ILTScope.PurchaseOrProduction;
                    break;
            }
            // Only "B" selects the BOM line's warehouse; every other value, including empty,
            // selects the parent's.
            switch (componentWhs)
            {
                case "B":
                    ComponentWhs = ComponentWHS.BOMLine;
                    break;
                default:
                case "P":
                    ComponentWhs = ComponentWHS.Parent;
                    break;
            }

            // Loading all items forces the scenario flag to true and leaves MaxCumulativeLeadTime
            // at zero.
            if (isAllItems)
            {
                IsBasedFromMRPScenario = true;
            }
            else
            {
                MaxCumulativeLeadTime = fields.Item("U_MaxCumulativeLeadTime").Value;
                IsBasedFromMRPScenario = fields.Item("U_IsBasedFromMRPScenario").Value == "Y";
            }
        }

        /// <summary>
        /// Matches warehouse codes without regard to case. When several entries share a code, only
        /// the first one's U_InclInventory counts. Any short-circuits the check, so First is
        /// reached only when a match exists.
        /// </summary>
        private bool InlcudeInventory(string whsCode, IScenarioWhsInfo warehouses)
        {
            return warehouses.Any(w => w.U_WhsCode.Equals(whsCode, StringComparison.InvariantCultureIgnoreCase))
                && warehouses.First(w => w.U_WhsCode.Equals(whsCode, StringComparison.InvariantCultureIgnoreCase)).U_InclInventory == YesNoType.Yes;
        }
    }
}
