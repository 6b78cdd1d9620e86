/*
 * Carries one overhead cost line with a warehouse, overhead type details and a numeric value; the
 * constructor gives every member except LogInst a default.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    internal class OverheadCostsEntry
    {
        public OverheadCostsEntry()
        {
            Delete = false;
            Code = "";
            LineId = 0;
            // Defaults to the item costing object name; a different owner must overwrite it.
            Object = "CT_PF_ItemCosting";
            U_LineNum = 0;
            U_WhsCode = "";
            U_OverheadTypeCode = "";
            U_OverheadTypeName = "";
            U_OverheadType = "";
            U_OverheadSubtype = "";
            U_Value = 0.0;
        }

        public bool Delete { get; set; }

        public string Code { get; set; }

        public int LineId { get; set; }

        public string Object { get; set; }

        /// <summary>
        /// Not set by the constructor, so it starts at the int default of 0.
        /// </summary>
        public int LogInst { get; set; }

        public int U_LineNum { get; set; }

        public string U_WhsCode { get; set; }

        public string U_OverheadTypeCode { get; set; }

        public string U_OverheadTypeName { get; set; }

        public string U_OverheadType { get; set; }

        public string U_OverheadSubtype { get; set; }

        public double U_Value { get; set; }
    }
}
