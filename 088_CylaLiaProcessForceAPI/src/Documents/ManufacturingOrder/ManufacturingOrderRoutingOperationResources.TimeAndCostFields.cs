/*
 * Exposes the identity, time, cost and rate fields of a manufacturing-order routing operation
 * resource as typed properties. No property keeps its own backing field. Every getter and setter
 * reads or writes the entry of the shared FieldDictionary that its string key names, so all values
 * live in that one dictionary and a read returns whatever was last stored there. Attributes on
 * some properties carry mapping metadata: enum code tables, defaults, a key marker and a time-span
 * marker. The property bodies never consult these attributes.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    using CylaLia.Core.DI.Attributes;

    internal partial class ManufacturingOrderRoutingOperationResources : ChildBeans, IManufacturingOrderRoutingOperationResources
    {
        /// <summary>
        /// DefaultValue from System.ComponentModel is metadata only and does not put 0 into the
        /// dictionary entry, so a read still returns whatever the dictionary holds.
        /// </summary>
        [DefaultValue(0)]
        public int U_MachineLineNum
        {
            // The key string picks the entry, not the property name. Renaming the property leaves
            // the stored field unchanged, so the key has to be kept in step with the field name by
            // hand.
            get { return FieldDictionary["U_MachineLineNum"].Value; }
            set { FieldDictionary["U_MachineLineNum"].Value = value; }
        }

        /// <summary>
        /// The two arrays pair by position: code 1 goes with "M", 2 with "L", 3 with "T" and 4 with
        /// "S". The trailing 1 is a separate argument and is not part of either table.
        /// </summary>
        [EnumType(new[] { 1, 2, 3, 4 }, new[] { "M", "L", "T", "S" }, 1)]
        public ResourceType U_RscType
        {
            get { return FieldDictionary["U_RscType"].Value; }
            set { FieldDictionary["U_RscType"].Value = value; }
        }

        /// <summary>
        /// KeyProperty names the same field, U_RtgCode, that this property reads and writes.
        /// </summary>
        [KeyProperty("U_RtgCode")]
        public string U_RtgCode
        {
            get { return FieldDictionary["U_RtgCode"].Value; }
            set { FieldDictionary["U_RtgCode"].Value = value; }
        }

        public int U_RtgOprCode
        {
            get { return FieldDictionary["U_RtgOprCode"].Value; }
            set { FieldDictionary["U_RtgOprCode"].Value = value; }
        }

        public string U_OprCode
        {
            get { return FieldDictionary["U_OprCode"].Value; }
            set { FieldDictionary["U_OprCode"].Value = value; }
        }

        public int U_RtgOprRscCode
        {
            get { return FieldDictionary["U_RtgOprRscCode"].Value; }
            set { FieldDictionary["U_RtgOprRscCode"].Value = value; }
        }

        /// <summary>
        /// Time and cost fields come in four groups, each holding a time, a time cost, a fixed cost
        /// and a variable cost: queue (Q), setup (S), run (R) and stock. The stock costs use the L
        /// prefix, as S already marks the setup costs, so matching a cost to its time goes by
        /// prefix and not by the time field's name.
        /// </summary>
        public double U_QueueTime
        {
            get { return FieldDictionary["U_QueueTime"].Value; }
            set { FieldDictionary["U_QueueTime"].Value = value; }
        }

        public double U_QTimeCost
        {
            get { return FieldDictionary["U_QTimeCost"].Value; }
            set { FieldDictionary["U_QTimeCost"].Value = value; }
        }

        public double U_QFixedCost
        {
            get { return FieldDictionary["U_QFixedCost"].Value; }
            set { FieldDictionary["U_QFixedCost"].Value = value; }
        }

        public double U_QVariableCost
        {
            get { return FieldDictionary["U_QVariableCost"].Value; }
            set { FieldDictionary["U_QVariableCost"].Value = value; }
        }

        public double U_SetupTime
        {
            get { return FieldDictionary["U_SetupTime"].Value; }
            set { FieldDictionary["U_SetupTime"].Value = value; }
        }

        public double U_STimeCost
        {
            get { return FieldDictionary["U_STimeCost"].Value; }
            set { FieldDictionary["U_STimeCost"].Value = value; }
        }

        public double U_SFixedCost
        {
            get { return FieldDictionary["U_SFixedCost"].Value; }
            set { FieldDictionary["U_SFixedCost"].Value = value; }
        }

        public double U_SVariableCost
        {
            get { return FieldDictionary["U_SVariableCost"].Value; }
            set { FieldDictionary["U_SVariableCost"].Value = value; }
        }

        public double U_RunTime
        {
            get { return FieldDictionary["U_RunTime"].Value; }
            set { FieldDictionary["U_RunTime"].Value = value; }
        }

        public double U_RTimeCost
        {
            get { return FieldDictionary["U_RTimeCost"].Value; }
            set { FieldDictionary["U_RTimeCost"].Value = value; }
        }

        public double U_RFixedCost
        {
            get { return FieldDictionary["U_RFixedCost"].Value; }
            set { FieldDictionary["U_RFixedCost"].Value = value; }
        }

        public double U_RVariableCost
        {
            get { return FieldDictionary["U_RVariableCost"].Value; }
            set { FieldDictionary["U_RVariableCost"].Value = value; }
        }

        public double U_StockTime
        {
            get { return FieldDictionary["U_StockTime"].Value; }
            set { FieldDictionary["U_StockTime"].Value = value; }
        }

        public double U_LTimeCost
        {
            get { return FieldDictionary["U_LTimeCost"].Value; }
            set { FieldDictionary["U_LTimeCost"].Value = value; }
        }

        public double U_LFixedCost
        {
            get { return FieldDictionary["U_LFixedCost"].Value; }
            set { FieldDictionary["U_LFixedCost"].Value = value; }
        }

        public double U_LVariableCost
        {
            get { return FieldDictionary["U_LVariableCost"].Value; }
            set { FieldDictionary["U_LVariableCost"].Value = value; }
        }

        /// <summary>
        /// The four rate properties each repeat the same nine-entry table, pairing 1 with "FS"
        /// through 9 with "PPH" (for example, 4 with "SPP"), with the same trailing 2. A change to
        /// the codes has to be made in every copy to keep the rates consistent.
        /// </summary>
        [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
        public RateType U_RunRate
        {
            get { return FieldDictionary["U_RunRate"].Value; }
            set { FieldDictionary["U_RunRate"].Value = value; }
        }

        [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
        public RateType U_SetupRate
        {
            get { return FieldDictionary["U_SetupRate"].Value; }
            set { FieldDictionary["U_SetupRate"].Value = value; }
        }

        [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
        public RateType U_StockRate
        {
            get { return FieldDictionary["U_StockRate"].Value; }
            set { FieldDictionary["U_StockRate"].Value = value; }
        }

        [EnumType(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
        public RateType U_QueueRate
        {
            get { return FieldDictionary["U_QueueRate"].Value; }
            set { FieldDictionary["U_QueueRate"].Value = value; }
        }

        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }

        public string U_RscCode
        {
            get { return FieldDictionary["U_RscCode"].Value; }
            set { FieldDictionary["U_RscCode"].Value = value; }
        }

        /// <summary>
        /// Both attributes apply here. DefaultValue names No, while the EnumType table maps 1 to
        /// "Y" and 2 to "N". As on U_MachineLineNum, neither attribute stores anything by itself.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new[] { 1, 2 }, new[] { "Y", "N" }, 2)]
        public YesNoType U_HasCycles
        {
            get { return FieldDictionary["U_HasCycles"].Value; }
            set { FieldDictionary["U_HasCycles"].Value = value; }
        }

        public double U_CycleCap
        {
            get { return FieldDictionary["U_CycleCap"].Value; }
            set { FieldDictionary["U_CycleCap"].Value = value; }
        }

        public int U_NrOfResources
        {
            get { return FieldDictionary["U_NrOfResources"].Value; }
            set { FieldDictionary["U_NrOfResources"].Value = value; }
        }

        /// <summary>
        /// The property is typed as TimeSpan rather than as a count of seconds, and TimeSpanType
        /// marks it. Callers get and set a TimeSpan value through the same dictionary entry.
        /// </summary>
        [TimeSpanType]
        public System.TimeSpan U_TotalSeconds
        {
            get { return FieldDictionary["U_TotalSeconds"].Value; }
            set { FieldDictionary["U_TotalSeconds"].Value = value; }
        }
    }
}
