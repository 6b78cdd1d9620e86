/*
 * Holds one quantity change on a pick-and-pack line and converts it to and from StorageUnitAction
 * records. GenerateStorageUnitAction gives one action per serial, with quantity 1, when
 * SerialNumber holds a semicolon-separated list. Otherwise it gives a single action carrying the
 * base-unit delta. Either way it resolves distribution-number AbsEntry values through connection
 * lookups and keeps the result in StorageUnitActions. GeneratePickAndPackDeltaFromSUAction works
 * in the other direction: it copies the action's fields back, then fills unit, quantity,
 * management type, warehouse and pre-allocation from the matching line of the parent business
 * item's first child.
 */
using CylaLia.Connection;
using CylaLia.Tools.WMSConfiguration;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.Services.PickAndPack2;
using CylaLia.WMS.API.Services.SUAction;
using CylaLia.WMS.API.Tools;
using OpenNETCF.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    public class PickAndPackDelta : IPickAndPackDelta, IWMSActivity
    {
        public int PickAndPackLineNum { get; set; }
        public int PickAndPackEntry { get; set; }
        public int BaseDocEntry { get; set; }
        public int BaseDocLineNum { get; set; }
        public int Pkl2LinNum { get; set; }
        public int BaseDocumentType { get; set; }
        public string ItemCode { get; set; }
        /// <summary>
        /// Quantity in UoMCode. The builder derives DeltaQuantityBaseUnit by multiplying this by
        /// NumPerMsr, and the conversion from an action derives this by dividing by it.
        /// </summary>
        public double DeltaQuantity { get; set; }
        public double DeltaQuantityBaseUnit { get; set; }
        public double RelQtty { get; set; }
        public string WhsCode { get; set; }
        public string UoMCode { get; set; }
        public int BinAbs { get; set; }



        public string BatchNumber { get; set; }
        public string SerialNumber { get; set; }
        public string MngMethod { get; set; }
        public bool IsCatchWeight { get; set; }
        public bool PreAllocated { get; set; }

        public bool IsChangeDistNumber { get; set; }
        public double DeltaCatchWeightQuantity { get; set; }
        public string SUCode { get; set; }
        public string SSCC { get; set; }
        public double NumPerMsr { get; set; }
        public Guid Guid { get; set; }
        /// <summary>
        /// When null, no storage-unit actions are generated for this delta.
        /// </summary>
        public SuActionType? ActionType { get; set; }
        public int AbsEntry { get; set; }
        public long SysNumber { get; set; }
        public string TransactionGuid { get; set; }
        public int WMSLineNum { get; set; }
        public DateTime PickListDate { get; set; }
        public string CardCode { get; set; }
        public string Courier { get; set; }
        public bool UseSalesUoMFromBaseDocument { get; set; }
        /// <summary>
        /// Copied into the action's MaxQuantityBaseUnit and read back from it.
        /// </summary>
        public double MaxQtyForExistingSU { get; set; }
        public string NewSUMaster { get; set; }
        public string OldSUMaster { get; set; }
        public string RootSU { get; set; }

        /// <summary>
        /// Set as a side effect of GenerateStorageUnitAction, holding the same list it returns.
        /// </summary>
        public IEnumerable<StorageUnitAction> StorageUnitActions { get; set; }
        public IEnumerable<StorageUnitAction> GenerateStorageUnitAction(string picker, WMSConnection conn)
        {
            // Returns null, not an empty list, when no action type is set.
            if (!ActionType.HasValue) return null;
            var actions = new List<StorageUnitAction>();
            // Only a value containing ';' is split. For example, "A;B" gives two actions, while a
            // single serial without ';' takes the else branch.
            if (!string.IsNullOrEmpty(SerialNumber) && SerialNumber.Contains(";"))
            {
                var serialNumericValues = SerialNumber?.Split(';').ToList();
                foreach (var serialNumericValue in serialNumericValues)
                {
                    var action = new StorageUnitAction
                    {
                        ActionType = this.ActionType.Value,
                        ItemCode = ItemCode,
                        Picker = picker,  
                        SerialNumber = serialNumericValue,
                    };

                    // The empty-serial lookup is tried first. When it finds an AbsEntry, the
                    // serial text is cleared so the action is identified by AbsEntry alone;
                    // otherwise the connection resolves the serial by item code.
                    var numericDistNumberAbs = EmptySerialManager.Manager.GetDistNuberAbsEntryAndSerial(serialNumericValue);
                    if (numericDistNumberAbs.AbsEntry > 0) 
                    {
                        action.AbsEntry = numericDistNumberAbs.AbsEntry;
                        action.SerialNumber = string.Empty;
                    }
                    else
                        action.AbsEntry = conn.SerialAbs(ItemCode, serialNumericValue);
                    // Serial actions carry no batch and always count 1 base unit each, whatever
                    // DeltaQuantityBaseUnit holds.
                    action.BatchNumber = string.Empty;
                    action.QuantityBaseUnit = 1;
                    action.SUCode = SUCode;
                    action.BaseDocEntry = BaseDocEntry;
                    action.BaseDocLineNum = BaseDocLineNum;
                    action.BaseDocType = BaseDocumentType;
                    action.WMSLineNum = WMSLineNum;
                    action.PickListDate = PickListDate;
                    action.CardCode = CardCode;
                    action.Courier = Courier;
                    action.BinAbs = BinAbs;
                    action.MaxQuantityBaseUnit = MaxQtyForExistingSU;
                    action.NewSUMaster = NewSUMaster;
                    action.OldSUMaster = OldSUMaster;
                    action.RootSU = RootSU;

                    // When no RootSU is given, the storage unit itself is treated as the root.
                    if(string.IsNullOrEmpty(action.RootSU))
                        action.RootSU = SUCode;
                    action.PickAndPackEntry = PickAndPackEntry;
                    action.PickAndPackLineNum = PickAndPackLineNum;
                    actions.Add(action);
                }
            }
            else
            {

                var action = new StorageUnitAction
                {
                    ActionType = this.ActionType.Value,
                    ItemCode = ItemCode,
                    Picker = picker,
                    SerialNumber = SerialNumber,
                    BatchNumber = BatchNumber,
                    QuantityBaseUnit = DeltaQuantityBaseUnit,
                };
                // A batch wins over a serial when both are set. The resolved AbsEntry is also
                // written back to this delta, and with neither set the delta's existing AbsEntry
                // is used.
                if (!string.IsNullOrEmpty(BatchNumber))
                {
                    action.AbsEntry = conn.BatchAbs(ItemCode, BatchNumber);
                    this.AbsEntry = action.AbsEntry;
                }
                else if(!string.IsNullOrEmpty(SerialNumber))
                {
                    action.AbsEntry = conn.SerialAbs(ItemCode, SerialNumber);
                    this.AbsEntry = action.AbsEntry;
                }
                else
                {
                    action.AbsEntry = this.AbsEntry;
                }
                action.SUCode = SUCode;
                action.BaseDocEntry = BaseDocEntry;
                action.BaseDocLineNum = BaseDocLineNum;
                action.BaseDocType = BaseDocumentType;
                action.WMSLineNum = WMSLineNum;
                action.PickListDate = PickListDate;
                action.CardCode = CardCode;
                action.Courier = Courier;
                action.BinAbs = BinAbs;
                action.MaxQuantityBaseUnit = MaxQtyForExistingSU;
                action.NewSUMaster = NewSUMaster;
                action.OldSUMaster = OldSUMaster;
                action.RootSU = RootSU;                
                if (string.IsNullOrEmpty(action.RootSU))
                    action.RootSU = SUCode;
                action.PickAndPackEntry = PickAndPackEntry;
                action.PickAndPackLineNum = PickAndPackLineNum;
                actions.Add(action);
            }                
            StorageUnitActions = actions;
            return actions;
        }

        /// <summary>
        /// Rebuilds a delta from a storage-unit action. parent.Childs[0] must exist, since it is
        /// indexed directly.
        /// </summary>
        public static PickAndPackDelta GeneratePickAndPackDeltaFromSUAction(StorageUnitAction action, BusinessItem parent, WMSConnection conn, bool salesUomFromBaseDocConfigValue)
        {
            var delta = new PickAndPackDelta();
            delta.ActionType = action.ActionType;
            delta.ItemCode = action.ItemCode;
            delta.SerialNumber = action.SerialNumber;
            delta.BatchNumber = action.BatchNumber;
            delta.DeltaQuantityBaseUnit = action.QuantityBaseUnit;
            delta.AbsEntry = action.AbsEntry;
            delta.SUCode = action.SUCode;
            delta.BaseDocEntry = action.BaseDocEntry;
            delta.BaseDocLineNum = action.BaseDocLineNum;
            delta.BaseDocumentType = action.BaseDocType;
            delta.WMSLineNum = action.WMSLineNum;
            delta.PickListDate = action.PickListDate;
            delta.CardCode = action.CardCode;
            delta.Courier = action.Courier;
            delta.BinAbs = action.BinAbs;
            delta.MaxQtyForExistingSU = action.MaxQuantityBaseUnit;
            delta.NewSUMaster = action.NewSUMaster;
            delta.OldSUMaster = action.OldSUMaster;
            delta.RootSU = action.RootSU;
            delta.PickAndPackEntry = action.PickAndPackEntry;
            delta.PickAndPackLineNum = action.PickAndPackLineNum;
            // -1 marks that no second-level line number comes from the action.
            delta.Pkl2LinNum = -1;

            // If no line matches, only the copied fields are set, and NumPerMsr, UoMCode,
            // DeltaQuantity and MngMethod keep their defaults.
            var pkl1Line = parent.Childs[0].Properties.FirstOrDefault(SUActionTools.FindLineInParent(action));
            if (pkl1Line != null)
            {
                double baseNumPerMsr = pkl1Line.GetValue<double>("NumPerMsr");
                string uoM = pkl1Line.GetValue<string>("UoM");
                // The sales unit from the base document is used only when the setting is on, the
                // item is not catch-weight, and the line unit differs from the inventory unit,
                // ignoring case.
                bool useSalesUomFromBaseDocument = salesUomFromBaseDocConfigValue 
                                                   && !conn.IsCatchWeightItem(action.ItemCode) 
                                                   && !uoM.Equals(conn.GetInventoryUoM(action.ItemCode), StringComparison.InvariantCultureIgnoreCase); 
                delta.NumPerMsr = baseNumPerMsr;
                delta.UoMCode = uoM;
                delta.UseSalesUoMFromBaseDocument = useSalesUomFromBaseDocument;
                // Converts base units back to the line unit. For example, 24 base units with
                // NumPerMsr 12 give 2, rounded to QtyPrecision decimals with midpoints away from
                // zero.
                delta.DeltaQuantity = Math.Round(delta.DeltaQuantityBaseUnit / baseNumPerMsr, FormattingSapSettings.Manager.QtyPrecision, MidpointRounding.AwayFromZero);
                // MngTypeWms is preferred when the line has it; otherwise ManageType is used.
                var manage = pkl1Line.Properties.Exists(k=>k.Name.Equals("MngTypeWms")) ? pkl1Line.GetValue<string>("MngTypeWms") : pkl1Line.GetValue<string>("ManageType");
                delta.MngMethod = SUActionTools.GetManageType(manage);
                delta.WhsCode = pkl1Line.GetValue<string>("WhsCode");
                // RelQtty is always non-negative, so a delta of -2 gives 2.
                delta.RelQtty = Math.Abs(delta.DeltaQuantity);
                // Pre-allocated when any sub-line's DistNumber matches the action's batch
                // (invariant culture) or serial (current culture), ignoring case.
                delta.PreAllocated = pkl1Line.SubLines.Any(k=>
                                                           (!string.IsNullOrEmpty(action.BatchNumber) && k.GetValue<string>("DistNumber").Equals(action.BatchNumber,StringComparison.InvariantCultureIgnoreCase)) ||
                                                           (!string.IsNullOrEmpty(action.SerialNumber) && k.GetValue<string>("DistNumber").Equals(action.SerialNumber,StringComparison.CurrentCultureIgnoreCase))
                                                           );
            }
            return delta;
        }
    }
}
