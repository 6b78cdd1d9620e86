using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    /// <summary>
    /// Overhead line of a CT_PF_RscCost record, the same object code used by the header and
    /// hourly-rate lines.
    /// </summary>
    class ResourceOverheadCostsEntry
    {
        public string Code { get; set; }
        public int LineId { get; set; }
        public string Object { get; set; }
        public int LogInst { get; set; }
        public int U_LineNum { get; set; }
        public string U_ResourceTimeType { get; set; }
        public string U_OverheadTypeCode { get; set; }
        public string U_OverheadTypeName { get; set; }
        public string U_OverheadType { get; set; }
        public string U_OverheadSubtype { get; set; }
        public double U_Value { get; set; }

        public ResourceOverheadCostsEntry()
        {
            // Strings start empty, not null. LogInst is not set and stays at 0.
            Code = "";
            LineId = 0;
            Object = "CT_PF_RscCost";
            U_LineNum = 0;
            U_ResourceTimeType = "";
            U_OverheadTypeCode = "";
            U_OverheadTypeName = "";
            U_OverheadType = "";
            U_OverheadSubtype = "";
            U_Value = 0.0;
        }
    }
}
