/*
 * Holds one line of a costed bill of materials as a flat record: bookkeeping members (Delete,
 * Code, LineId, Object, LogInst), U_ prefixed tree and identity values (line number and level,
 * line type, own, parent and parent BOM GUIDs, BOM, routing, operation, resource, revision and
 * warehouse codes), quantity and resource time values, costing type and price list, and four
 * groups of cost figures named ATL, LL, CA and TC. Every property is an auto-property with no
 * logic, and the constructor only sets starting values. Cost figures here are double, while Detail
 * and CoproductCosting use decimal, so moving values between them needs explicit casts.
 */
using System;

namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    public class CostedBomLine
    {
		#region Code

		/// <summary>
		/// Delete starts false; nothing in this class reads it.
		/// </summary>
		public bool Delete { get; set; }

		public string Code { get; set; }

		public int LineId { get; set; }

		public string Object { get; set; }

		/// <summary>
		/// The constructor does not assign LogInst, so it keeps the int default of 0.
		/// </summary>
		public int LogInst { get; set; }



        #endregion

		#region U_LineNum

		/// <summary>
		/// U_LineNum and U_LineLevel are ints, while the BOM, routing, operation and sequence line
		/// numbers below are strings, so if those are compared or sorted it happens as text, where
		/// "10" comes before "9".
		/// </summary>
		public int U_LineNum { get; set; }

		#endregion

		#region U_LineLevel

		public int U_LineLevel { get; set; }

		#endregion

		#region U_LineType

		public string U_LineType { get; set; }

		#endregion

		#region U_Guid

		/// <summary>
		/// U_Guid, U_ParentGuid and U_ParentBomGuid are plain strings that start empty; no format
		/// is checked here.
		/// </summary>
		public string U_Guid { get; set; }

		#endregion

		#region U_ParentGuid

		public string U_ParentGuid { get; set; }

		#endregion

		#region U_ParentBomGuid

		public string U_ParentBomGuid { get; set; }

		#endregion

		#region U_BomCode

		public string U_BomCode { get; set; }

		#endregion

		#region U_ParentBomCode

		public string U_ParentBomCode { get; set; }

		#endregion

		#region U_BomItemType

		public string U_BomItemType { get; set; }

		#endregion

		#region U_BomLineNo

		public string U_BomLineNo { get; set; }

		#endregion

		#region U_ItemCode

		public string U_ItemCode { get; set; }

		#endregion

		#region U_RtgCode

		public string U_RtgCode { get; set; }

		#endregion

		#region U_RtgLineNo

		public string U_RtgLineNo { get; set; }

		#endregion

		#region U_OprCode

		public string U_OprCode { get; set; }

		#endregion

		#region U_OprLineNo

		public string U_OprLineNo { get; set; }

		#endregion

		#region U_SequenceNo

		public string U_SequenceNo { get; set; }

		#endregion

		#region U_RscCode

		public string U_RscCode { get; set; }

		#endregion

		#region U_RevCode

		public string U_RevCode { get; set; }

		#endregion

		#region U_WhsCode

		public string U_WhsCode { get; set; }

		#endregion

		#region U_Quantity

		/// <summary>
		/// U_Quantity and U_RscTimeQty are doubles, but U_RscTime, U_RscTimeInSec and U_RscTimeRate
		/// are strings, so any arithmetic on the time values needs parsing first.
		/// </summary>
		public double U_Quantity { get; set; }

		#endregion

		#region U_InventoryUoM

		public string U_InventoryUoM { get; set; }

		#endregion

		#region U_RscTime

		public string U_RscTime { get; set; }
		#endregion

		#region U_RscTimeInSec

		public string U_RscTimeInSec { get; set; }

		#endregion

		#region U_RscTimeQty

		public double U_RscTimeQty { get; set; }

		#endregion

		#region U_RscTimeRate

		public string U_RscTimeRate { get; set; }

		#endregion

		#region U_CostingType

		public string U_CostingType { get; set; }

		#endregion

		#region U_CostingPriceListId

		public string U_CostingPriceListId { get; set; }

		#endregion

		#region U_ATLMaterial

		/// <summary>
		/// Each of the ATL, LL, CA and TC groups has Material, Resources, FixOH, VarOH and Total;
		/// Total is stored like the others and is never summed from the four parts here, so keeping
		/// it equal to their sum is up to whoever sets them.
		/// </summary>
		public double U_ATLMaterial { get; set; }

		#endregion

		#region U_ATLResources

		public double U_ATLResources { get; set; }

		#endregion

		#region U_ATLFixOH

		public double U_ATLFixOH { get; set; }

		#endregion

		#region U_ATLVarOH

		public double U_ATLVarOH { get; set; }

		#endregion

		#region U_ATLTotal

		public double U_ATLTotal { get; set; }

		#endregion

		#region U_LLMaterial

		public double U_LLMaterial { get; set; }

		#endregion

		#region U_LLResources

		public double U_LLResources { get; set; }

		#endregion

		#region U_LLFixOH

		public double U_LLFixOH { get; set; }

		#endregion

		#region U_LLVarOH

		public double U_LLVarOH { get; set; }

		#endregion

		#region U_LLTotal

		public double U_LLTotal { get; set; }

		#endregion

		#region U_CAMaterial

		public double U_CAMaterial { get; set; }

		#endregion

		#region U_CAResources

		public double U_CAResources { get; set; }

		#endregion

		#region U_CAFixOH

		public double U_CAFixOH { get; set; }

		#endregion

		#region U_CAVarOH

		public double U_CAVarOH { get; set; }

		#endregion

		#region U_CATotal

		public double U_CATotal { get; set; }

		#endregion

		#region U_TCMaterial

		public double U_TCMaterial { get; set; }

		#endregion

		#region U_TCResources

		public double U_TCResources { get; set; }

		#endregion

		#region U_TCFixOH

		public double U_TCFixOH { get; set; }

		#endregion

		#region U_TCVarOH

		public double U_TCVarOH { get; set; }

		#endregion

		#region U_TCTotal

		public double U_TCTotal { get; set; }

		#endregion

		/// <summary>
		/// Every string property starts as an empty string and every number as 0, except Object,
		/// which starts as "CT_PF_ItemCosting".
		/// </summary>
		public CostedBomLine()
		{
			Delete = false;
			Code = "";
			LineId = 0;
			Object = "CT_PF_ItemCosting";


			U_LineNum = 0;
			U_LineLevel = 0;
			U_LineType = "";
			U_Guid = "";
			U_ParentGuid = "";
			U_ParentBomGuid = "";
			U_BomCode = "";
			U_ParentBomCode = "";
			U_BomItemType = "";
			U_BomLineNo = "";
			U_ItemCode = "";
			U_RtgCode = "";
			U_RtgLineNo = "";
			U_OprCode = "";
			U_OprLineNo = "";
			U_SequenceNo = "";
			U_RscCode = "";
			U_RevCode = "";
			U_WhsCode = "";
			U_Quantity = 0;
			U_InventoryUoM = "";
			U_RscTime = "";
			U_RscTimeInSec = "";
			U_RscTimeQty = 0;
			U_RscTimeRate = "";
			U_CostingType = "";
			U_CostingPriceListId = "";
			U_ATLMaterial = 0;
			U_ATLResources = 0;
			U_ATLFixOH = 0;
			U_ATLVarOH = 0;
			U_ATLTotal = 0;
			U_LLMaterial = 0;
			U_LLResources = 0;
			U_LLFixOH = 0;
			U_LLVarOH = 0;
			U_LLTotal = 0;
			U_CAMaterial = 0;
			U_CAResources = 0;
			U_CAFixOH = 0;
			U_CAVarOH = 0;
			U_CATotal = 0;
			U_TCMaterial = 0;
			U_TCResources = 0;
			U_TCFixOH = 0;
			U_TCVarOH = 0;
			U_TCTotal = 0;
		}
    }
}
