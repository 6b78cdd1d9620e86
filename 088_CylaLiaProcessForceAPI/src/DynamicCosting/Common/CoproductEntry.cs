/*
 * Holds one line of values in public get/set properties and does no work of its own. The
 * constructor only fills defaults, so any value a caller reads is either a default or something
 * assigned later. Strings start empty and numbers start at zero, except for the marker values set
 * below.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    internal class CoproductEntry
    {
        public bool Delete { get; set; }
        public string Code { get; set; }
        public int LineId { get; set; }
        public string Object { get; set; }
        /// <summary>
        /// LogInst is not set in the constructor, so it starts at the int default of 0.
        /// </summary>
        public int LogInst { get; set; }
        public int U_LineNum { get; set; }

        public string U_Use { get; set; }
        public string U_WhsCode { get; set; }
        public int U_SequenceNo { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Type { get; set; }
        public string U_PriceList { get; set; }
        public double U_WhenZero { get; set; }
        public double U_ItemCost { get; set; }
        public double U_ItemCostPrct { get; set; }
        public double U_ItemCostPrctValue { get; set; }
        public double U_RscCost { get; set; }
        public double U_RscCostPrct { get; set; }
        public double U_RscCostPrctValue { get; set; }
        public double U_FixOH { get; set; }
        public double U_FixOHPrct { get; set; }
        public double U_FixOHPrctValue { get; set; }
        public double U_VarOH { get; set; }
        public double U_VarOHPrct { get; set; }
        public double U_VarOHPrctValue { get; set; }
        public string U_Remarks { get; set; }

        public CoproductEntry()
        {
            Delete = false;
            Code = "";
            LineId = 0;
            // Every new entry carries the fixed Object value "CT_PF_ItemCosting", which all entry
            // classes in this namespace also start with.
            Object = "CT_PF_ItemCosting";
            U_LineNum = 0;

            // U_Use starts as "Y" and U_Type as "ML". A caller that needs other values must
            // overwrite them after construction.
            U_Use = "Y";
            U_WhsCode = "";
            U_SequenceNo = 0;
            U_ItemCode = "";
            U_Type = "ML";
            U_PriceList = "";
            U_WhenZero = 0;
            U_ItemCost = 0;
            U_ItemCostPrct = 0;
            U_ItemCostPrctValue = 0;
            U_RscCost = 0;
            U_RscCostPrct = 0;
            U_RscCostPrctValue = 0;
            U_FixOH = 0;
            U_FixOHPrct = 0;
            U_FixOHPrctValue = 0;
            U_VarOH = 0;
            U_VarOHPrct = 0;
            U_VarOHPrctValue = 0;
            U_Remarks = "";
        }
    }
}
