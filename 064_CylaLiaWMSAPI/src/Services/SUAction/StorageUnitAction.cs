/*
 * Describes one action on a storage unit: its type, state and status, the item with its batch or
 * serial and base-unit quantity, the source document reference, the bin, the picker and the
 * storage-unit hierarchy codes. ExistingSUActionQtyCalculator reads ActionType, QuantityBaseUnit
 * and MaxQuantityBaseUnit from it.
 */
using System;
using System.ComponentModel;

namespace CylaLia.WMS.API.Services.SUAction
{
    public class StorageUnitAction
    {
        public int Code { get; set; }
        public Guid TransactionId { get; set; }
        /// <summary>
        /// DefaultValue only describes a default for serializers and designers; it does not set the
        /// property, so a new instance holds the enum's zero value.
        /// </summary>
        [DefaultValue(StorageUnitActionState.Init)]
        public StorageUnitActionState ActionState { get; set; }
        [DefaultValue(StorageUnitActionState.Init)]
        public StorageUnitActionStatus ActionStatus { get; set; }
        [DefaultValue(SuActionType.Create)]
        public SuActionType ActionType { get; set; }
        public string SUCode { get; set; }
        public string ItemCode { get; set; }
        public double QuantityBaseUnit { get; set; }
        public string BatchNumber { get; set; }
        public string SerialNumber { get; set; }
        public int AbsEntry { get; set; }
        public int BaseDocEntry { get; set; }
        public int BaseDocLineNum { get; set; }
        public int BaseDocType { get; set; }
        public string Picker { get; set; }
        public int WMSLineNum { get; set; }
        public DateTime PickListDate { get; set; }
        public string CardCode { get; set; }
        public string Courier { get; set; }
        public int BinAbs { get; set; }
        /// <summary>
        /// ExistingSUActionQtyCalculator compares this with the line's current quantity to choose
        /// between replacing the line quantity and adjusting it.
        /// </summary>
        public double MaxQuantityBaseUnit { get; set; }
        public string NewSUMaster { get; set; }
        public string OldSUMaster { get; set; }
        public string RootSU { get; set; }
        public int PickAndPackLineNum { get; set; }

        public int PickAndPackEntry { get; set; }

    }
}
