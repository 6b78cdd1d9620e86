/*
 * Bundles an item code, an operation entry and line number, and an adjustment type into one value
 * that the constructor sets and the read-only properties expose afterwards.
 */
using CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    class MasterItem
    {
        private string itemCode;
        private int operEntry;
        private int operLine;
        private AdjustmentEnums.AdjustmentType adjustmentType;

        public string ItemCode { get => itemCode; }
        public int OperEntry { get => operEntry; }
        public int OperLine { get => operLine; }
        public AdjustmentEnums.AdjustmentType AdjustmentType { get => adjustmentType; }

        /// <summary>
        /// Stores each argument as given, without checks, so a null item code or any integer is
        /// kept unchanged.
        /// </summary>
        public MasterItem(string itemCode, int operEntry, int operLine, AdjustmentEnums.AdjustmentType adjustmentType)
        {
            this.itemCode = itemCode;
            this.operEntry = operEntry;
            this.operLine = operLine;
            this.adjustmentType = adjustmentType;
        }
    }
}
