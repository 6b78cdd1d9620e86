#region Manufacturing Order Coproducts
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// Co-product lines of the manufacturing order; the rows are enumerable.
    /// </summary>
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_MOR1_CODE")]
    public interface IManufacturingOrderCoproducts : IUDOChildBean, IEnumerable<IManufacturingOrderCoproducts>
	{
		/// <summary>
		/// Row number from the data source; it is a string and has only a getter.
		/// </summary>
		string DsRowNum
		{
			get;
		}
		/// <summary>
		/// 	DocEntry (CT_PF_MOR1)
		/// </summary>
		#region DocEntry
        [AppEnginePropertyIgnore]
        int DocEntry
		{
			// The app engine ignores this; it is inherited from the parent order.
			get;
		}
        #endregion

		/// <summary>
		/// 	LineId (CT_PF_MOR1)
		/// </summary>
		#region LineId
		int LineId
		{
			// LineId stays fixed for a row, while VisOrder follows the display order and can
			// change.
			get;
		}
        #endregion

		/// <summary>
		/// 	VisOrder (CT_PF_MOR1)
		/// </summary>
		#region VisOrder
		int VisOrder
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	Object (CT_PF_MOR1)
		/// </summary>
		#region Object
        [AppEnginePropertyIgnore]
        string Object
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	LogInst (CT_PF_MOR1)
		/// </summary>
		#region LogInst
        [AppEnginePropertyIgnore]
        int LogInst
		{
			get;
		}
        #endregion


		/// <summary>
		/// 	U_Sequence
		/// </summary>
		#region U_Sequence
		int U_Sequence
		{
			// Sequence within the order's co-products.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_ItemCode
		/// </summary>
		#region U_ItemCode
		string U_ItemCode
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Description
		/// </summary>
		#region U_Description
		string U_Description
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Revision
		/// </summary>
		#region U_Revision
		string U_Revision
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Factor
		/// </summary>
		#region U_Factor
		double U_Factor
		{
			// Multiplier used with U_BaseQty to get the planned quantity; U_FactorDescription
			// labels it.
			get;
			set;
		}
        #endregion
        
        /// <summary>
		/// 	U_FactorDescription
		/// </summary>
		#region U_FactorDescription
		string U_FactorDescription
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Quantity
		/// </summary>
		#region U_Quantity
		double U_Quantity
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Result
		/// </summary>
		#region U_Result
		double U_Result
		{
			// U_Result and U_BatchResult have only getters and are worked out from the quantity
			// and the factor.
			get;
		}
        #endregion

		/// <summary>
		/// 	Batch Result
		/// </summary>
		#region U_BatchResult
		double U_BatchResult
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	U_Formula
		/// </summary>
		#region U_Formula
		string U_Formula
		{
			// Formula evaluated for the line; it goes together with the order's
			// U_CoproductFormula.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_InventoryUoM
		/// </summary>
		#region U_InventoryUoM
		string U_InventoryUoM
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Type
		/// </summary>
		#region U_Type
		string U_Type
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_IssueType
		/// </summary>
		#region U_IssueType
		string U_IssueType
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Remarks
		/// </summary>
		#region U_Remarks
		string U_Remarks
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_BaseQty
		/// </summary>
		#region U_BaseQty
		double U_BaseQty
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_PlannedQty
		/// </summary>
		#region U_PlannedQty
		double U_PlannedQty
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_ActualQty
		/// </summary>
		#region U_ActualQty
		double U_ActualQty
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_WhsCode
		/// </summary>
		#region U_WhsCode
		string U_WhsCode
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Editable
		/// </summary>
		#region U_Editable
		string U_Editable
		{
			get;
			set;
		}
		#endregion

		/// <summary>
		/// 	U_BaseLine
		/// </summary>
		#region U_BaseLine
		int U_BaseLine
		{
			// Line number in the base document; ItemName is looked up from it.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	Item's name according to BaseLine
		/// </summary>
		#region ItemName
        string ItemName
		{
			// Resolved through U_BaseLine, so it changes when the base line changes.
			get;
		}
        #endregion

		/// <summary>
		/// 	U_OcrCode
		/// </summary>
		#region U_OcrCode
		string U_OcrCode
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_OcrCode2
		/// </summary>
		#region U_OcrCode2
		string U_OcrCode2
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_OcrCode3
		/// </summary>
		#region U_OcrCode3
		string U_OcrCode3
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_OcrCode4
		/// </summary>
		#region U_OcrCode4
		string U_OcrCode4
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_OcrCode5
		/// </summary>
		#region U_OcrCode5
		string U_OcrCode5
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Project
		/// </summary>
		#region U_Project
		string U_Project
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Price
		/// </summary>
		#region U_Price
		double U_Price
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Locked
		/// </summary>
		#region U_Locked
		YesNoType U_Locked
		{
			// Has only a getter; a locked line cannot be unlocked through this interface.
			get;
		}
        #endregion

		/// <summary>
		/// 	U_Origin
		/// </summary>
		#region U_Origin
		ItemOriginType U_Origin
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_ItemCost
		/// </summary>
		#region U_ItemCost
		double U_ItemCost
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_FixedCost
		/// </summary>
		#region U_FixedCost
		double U_FixedCost
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_VariableCost
		/// </summary>
		#region U_VariableCost
		double U_VariableCost
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_ItemResources
		/// </summary>
		#region U_ItemResources
		double U_ItemResources
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_CostTotal
		/// </summary>
		#region U_CostTotal
		double U_CostTotal
		{
			// Expected to add up item cost, resources, fixed and variable cost;
			// RefreshPlannedCosts updates it.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Yield
		/// </summary>
		#region U_Yield
		double U_Yield
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_StartDate
		/// </summary>
		#region U_StartDate
		DateTime U_StartDate
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_EndDate
		/// </summary>
		#region U_EndDate
		DateTime U_EndDate
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	RevisionName
		/// </summary>
		#region RevisionName
		[AppEnginePropertyIgnore]
		string RevisionName
		{
			// The app engine ignores this; it is the display name of U_Revision.
			get;
		}
        #endregion

		/// <summary>
		/// 	U_ActCost
		/// </summary>
		#region U_ActCost
		double U_ActCost
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_BaseWIPLineNum
		/// </summary>
		#region U_BaseWIPLineNum
		int U_BaseWIPLineNum
		{
			// Points to the WIP line that this co-product comes from; 0 when there is none.
			get;
			set;
		}
        #endregion

        #region
        #endregion
    }
}
#endregion
