/*
 * Holds one line of values in public get/set properties, with no logic beyond the constructor's
 * defaults. Its twenty cost properties are strings in four prefixed groups (ATL, LL, CA, TC), and
 * each group has Material, Resources, FixOH, VarOH and Total.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    internal class RolledCostsPrecisionEntry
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
        public string U_RtgCode { get; set; }
        public string U_WhsCode { get; set; }
        public string U_ATLMaterial { get; set; }
        public string U_ATLResources { get; set; }
        public string U_ATLFixOH { get; set; }
        public string U_ATLVarOH { get; set; }
        public string U_ATLTotal { get; set; }
        public string U_LLMaterial { get; set; }
        public string U_LLResources { get; set; }
        public string U_LLFixOH { get; set; }
        public string U_LLVarOH { get; set; }
        public string U_LLTotal { get; set; }
        public string U_CAMaterial { get; set; }
        public string U_CAResources { get; set; }
        public string U_CAFixOH { get; set; }
        public string U_CAVarOH { get; set; }
        public string U_CATotal { get; set; }
        public string U_TCMaterial { get; set; }
        public string U_TCResources { get; set; }
        public string U_TCFixOH { get; set; }
        public string U_TCVarOH { get; set; }
        public string U_TCTotal { get; set; }

        public RolledCostsPrecisionEntry()
        {
            Delete = false;
            Code = "";
            LineId = 0;
            // Every new entry carries the fixed Object value "CT_PF_ItemCosting", with U_Use "Y"
            // and empty routing and warehouse codes.
            Object = "CT_PF_ItemCosting";
            U_LineNum = 0;

            U_Use = "Y";
            U_RtgCode = "";
            U_WhsCode = "";
            // All twenty cost properties start as the text "0" rather than an empty string.
            // Because they are strings, code that treats them as numbers must parse them, and
            // callers must format a number before storing it.
            U_ATLMaterial = "0";
            U_ATLResources = "0";
            U_ATLFixOH = "0";
            U_ATLVarOH = "0";
            U_ATLTotal = "0";
            U_LLMaterial = "0";
            U_LLResources = "0";
            U_LLFixOH = "0";
            U_LLVarOH = "0";
            U_LLTotal = "0";
            U_CAMaterial = "0";
            U_CAResources = "0";
            U_CAFixOH = "0";
            U_CAVarOH = "0";
            U_CATotal = "0";
            U_TCMaterial = "0";
            U_TCResources = "0";
            U_TCFixOH = "0";
            U_TCVarOH = "0";
            U_TCTotal = "0";
        }
    }
}
