/*
 * Holds one line's cost figures for a roll-up, split into material, resources, fixed overhead and
 * variable overhead for each of the Atl, Ll and Ca groups. Only the identifying fields and the
 * twelve component values are stored. Every total is recomputed from them on each read, so a
 * changed component shows up at once in all totals. Instances are built empty, copied from a
 * TemporaryRolled, or duplicated with Clone, and all three paths set the same seventeen stored
 * properties.
 */
using PostSharp.Patterns.Diagnostics;
using static PostSharp.Patterns.Diagnostics.LogLevel;

[assembly: Log(AttributeExclude = true)]

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    /// <summary>
    /// Re-includes every member of this type, matched by the regex, under the detailed logging
    /// profile.
    /// </summary>
    [Log(AttributeTargetTypes = "CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data.Rolled", AttributeTargetMembers = "regex:.*", ProfileName = "detailed")]
    class Rolled
    {
        public int LineId { get; set; }
        public int LineNo { get; set; }
        public bool IsUsed { get; set; }
        public string RoutingCode { get; set; }
        public string WarehouseCode { get; set; }
        public decimal AtlMaterial { get; set; }
        public decimal AtlResources { get; set; }
        public decimal AtlFixedOverhead { get; set; }
        public decimal AtlVariableOverhead { get; set; }
        /// <summary>
        /// Plain sum of the four Atl parts with no floor, so it can be negative: 10 + 5 + 2 + (-3)
        /// gives 14.
        /// </summary>
        public decimal AtlTotal { get { return AtlMaterial + AtlResources + AtlFixedOverhead + AtlVariableOverhead; } }
        public decimal LlMaterial { get; set; }
        public decimal LlResources { get; set; }
        public decimal LlFixedOverhead { get; set; }
        public decimal LlVariableOverhead { get; set; }
        public decimal LlTotal { get { return LlMaterial + LlResources + LlFixedOverhead + LlVariableOverhead; } }
        public decimal CaMaterial { get; set; }
        public decimal CaResources { get; set; }
        public decimal CaFixedOverhead { get; set; }
        public decimal CaVariableOverhead { get; set; }
        public decimal CaTotal { get { return CaMaterial + CaResources + CaFixedOverhead + CaVariableOverhead; } }
        /// <summary>
        /// Each Tc part adds the same part across the three groups and floors a negative sum at
        /// zero. For example, Atl 5, Ll 3 and Ca -10 give -2, which is returned as 0. The group
        /// totals above are not floored, so TcTotal can differ from AtlTotal + LlTotal + CaTotal
        /// whenever a part sum is negative.
        /// </summary>
        public decimal TcMaterial { get { decimal result = AtlMaterial + LlMaterial + CaMaterial; if (result < 0) { result = 0; } return result; } }
        public decimal TcResources { get { decimal result = AtlResources + LlResources + CaResources; if (result < 0) { result = 0; } return result; } }
        public decimal TcFixedOverhead { get { decimal result = AtlFixedOverhead + LlFixedOverhead + CaFixedOverhead; if (result < 0) { result = 0; } return result; } }
        public decimal TcVariableOverhead { get { decimal result = AtlVariableOverhead + LlVariableOverhead + CaVariableOverhead; if (result < 0) { result = 0; } return result; } }
        /// <summary>
        /// Built from the already floored Tc parts, not from the three group totals.
        /// </summary>
        public decimal TcTotal { get { decimal result = TcMaterial + TcResources + TcFixedOverhead + TcVariableOverhead; if (result < 0) { result = 0; } return result; } }
        /// <summary>
        /// Starts every cost at zero and both codes as empty strings rather than null, so every
        /// total reads 0 on a fresh instance.
        /// </summary>
        public Rolled()
        {
            LineId = 0;
            LineNo = 0;
            IsUsed = false;
            RoutingCode = "";
            WarehouseCode = "";
            AtlMaterial = 0;
            AtlResources = 0;
            AtlFixedOverhead = 0;
            AtlVariableOverhead = 0;
            LlMaterial = 0;
            LlResources = 0;
            LlFixedOverhead = 0;
            LlVariableOverhead = 0;
            CaMaterial = 0;
            CaResources = 0;
            CaFixedOverhead = 0;
            CaVariableOverhead = 0;
        }

        /// <summary>
        /// Copies the identifying fields and the twelve stored components from a TemporaryRolled.
        /// No totals are copied because they are derived here. A null tempRolled throws a
        /// NullReferenceException on the first read.
        /// </summary>
        public Rolled(TemporaryRolled tempRolled)
        {
            LineId = tempRolled.LineId;
            LineNo = tempRolled.LineNo;
            IsUsed = tempRolled.IsUsed;
            RoutingCode = tempRolled.RoutingCode;
            WarehouseCode = tempRolled.WarehouseCode;
            AtlMaterial = tempRolled.AtlMaterial;
            AtlResources = tempRolled.AtlResources;
            AtlFixedOverhead = tempRolled.AtlFixedOverhead;
            AtlVariableOverhead = tempRolled.AtlVariableOverhead;
            LlMaterial = tempRolled.LlMaterial;
            LlResources = tempRolled.LlResources;
            LlFixedOverhead = tempRolled.LlFixedOverhead;
            LlVariableOverhead = tempRolled.LlVariableOverhead;
            CaMaterial = tempRolled.CaMaterial;
            CaResources = tempRolled.CaResources;
            CaFixedOverhead = tempRolled.CaFixedOverhead;
            CaVariableOverhead = tempRolled.CaVariableOverhead;
        }

        /// <summary>
        /// Returns a separate Rolled with the same stored values, so setting a property on either
        /// instance does not affect the other. The two codes point to the same string objects, and
        /// strings are immutable.
        /// </summary>
        internal Rolled Clone()
        {
            Rolled newInstance = new Rolled();

            newInstance.LineId = LineId;
            newInstance.LineNo = LineNo;
            newInstance.IsUsed = IsUsed;
            newInstance.RoutingCode = RoutingCode;
            newInstance.WarehouseCode = WarehouseCode;
            newInstance.AtlMaterial = AtlMaterial;
            newInstance.AtlResources = AtlResources;
            newInstance.AtlFixedOverhead = AtlFixedOverhead;
            newInstance.AtlVariableOverhead = AtlVariableOverhead;
            newInstance.LlMaterial = LlMaterial;
            newInstance.LlResources = LlResources;
            newInstance.LlFixedOverhead = LlFixedOverhead;
            newInstance.LlVariableOverhead = LlVariableOverhead;
            newInstance.CaMaterial = CaMaterial;
            newInstance.CaResources = CaResources;
            newInstance.CaFixedOverhead = CaFixedOverhead;
            newInstance.CaVariableOverhead = CaVariableOverhead;

            return newInstance;
        }
    }
}
