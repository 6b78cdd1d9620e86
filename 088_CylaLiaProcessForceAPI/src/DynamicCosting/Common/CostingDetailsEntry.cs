/*
 * Holds one line of values in public get/set properties, with no logic beyond the constructor's
 * defaults. Those defaults are empty strings, zero amounts, Delete false and U_Use "Y".
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    internal class CostingDetailsEntry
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
        public string U_Type { get; set; }
        public string U_PriceList { get; set; }
        public double U_WhenZero { get; set; }
        public double U_ItemCost { get; set; }
        public double U_FixOH { get; set; }
        public double U_FixOHPrct { get; set; }
        public double U_FixOHPrctCost { get; set; }
        public double U_FixOHOther { get; set; }
        public double U_FixOHSubTotal { get; set; }
        public double U_VarOH { get; set; }
        public double U_VarOHPrct { get; set; }
        public double U_VarOHPrctCost { get; set; }
        public double U_VarOHOther { get; set; }
        public double U_VarOHSubTotal { get; set; }
        /// <summary>
        /// U_Total and the two SubTotal properties are plain stored values. Nothing here derives
        /// them from the other amounts, so they change only when a caller assigns them.
        /// </summary>
        public double U_Total { get; set; }
        public string U_Remarks { get; set; }

        public CostingDetailsEntry()
        {
            Delete = false;
            Code = "";
            LineId = 0;
            // Every new entry carries the fixed Object value "CT_PF_ItemCosting".
            Object = "CT_PF_ItemCosting";
            U_LineNum = 0;

            U_Use = "Y";
            U_WhsCode = "";
            // Unlike CoproductEntry and ScrapEntry, U_Type starts empty rather than "ML".
            U_Type = "";
            U_PriceList = "";
            U_WhenZero = 0;
            U_ItemCost = 0;
            U_FixOH = 0;
            U_FixOHPrct = 0;
            U_FixOHPrctCost = 0;
            U_FixOHOther = 0;
            U_FixOHSubTotal = 0;
            U_VarOH = 0;
            U_VarOHPrct = 0;
            U_VarOHPrctCost = 0;
            U_VarOHOther = 0;
            U_VarOHSubTotal = 0;
            U_Total = 0;
            U_Remarks = "";
        }
    }
}
