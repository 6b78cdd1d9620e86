/*
 * Holds one line of resource cost figures: an hourly rate, then fixed and variable overhead
 * amounts, percentages, percentage costs, other amounts and subtotals, and a total. The class does
 * no arithmetic; every figure is a plain settable value that calling code fills in. The
 * constructor sets every number to zero and every string to empty, except Object, which gets a
 * fixed tag. LogInst is not set there and stays at the int default of 0.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    class ResourceCostsEntry
    {
        public string Code { get; set; }
        public int LineId { get; set; }
        public string Object { get; set; }
        public int LogInst { get; set; }
        public int U_LineNum { get; set; }
        public string U_CostType { get; set; }
        public double U_HourRate { get; set; }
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
        public double U_Total { get; set; }
        public string U_Remarks { get; set; }

        public ResourceCostsEntry()
        {
            Code = "";
            LineId = 0;
            // The header and overhead entry types set Object to this same tag.
            Object = "CT_PF_RscCost";
            U_LineNum = 0;
            U_CostType = "";
            U_HourRate = 0.0;
            U_FixOH = 0.0;
            U_FixOHPrct = 0.0;
            U_FixOHPrctCost = 0.0;
            U_FixOHOther = 0.0;
            U_FixOHSubTotal = 0.0;
            U_VarOH = 0.0;
            U_VarOHPrct = 0.0;
            U_VarOHPrctCost = 0.0;
            U_VarOHOther = 0.0;
            U_VarOHSubTotal = 0.0;
            U_Total = 0.0;
            U_Remarks = "";
        }
    }
}
