#region AUTOGENERATE
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Bulk;
using CylaLia.ProcessForce.API.Documents.MRP.OrderRecomendations;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.ComponentModel;
namespace CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations
{
    /// <summary>
    /// 	MRP order Recomendations
    /// </summary>
    [AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "MRPOrderRecomendation", TableName = "@CT_PF_OMRC", ObjectCode = "CT_PF_MRPORec")]
    [BulkSupportedObject(BulkSupportedModes.All)]
    public interface IMRPOrderRecomendations : IUDOBean, IDisposable
	{
		/// <summary>
		/// 	Code (@CT_PF_OMRC)
		/// </summary>
		#region Code
        [AppEngineProperty(IsMasterKey = true)]
		string Code
		{
			// Master key of the recommendation; it has only a getter, so callers never assign it.
			get;
		}
        #endregion

		/// <summary>
		/// 	Name (@CT_PF_OMRC)
		/// </summary>
		#region Name
		string Name
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	DocEntry (@CT_PF_OMRC)
		/// </summary>
		#region DocEntry
		int DocEntry
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	Canceled (@CT_PF_OMRC)
		/// </summary>
		#region Canceled
		string Canceled
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	Object (@CT_PF_OMRC)
		/// </summary>
		#region Object
		string Object
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	LogInst (@CT_PF_OMRC)
		/// </summary>
		#region LogInst
		int LogInst
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	UserSign (@CT_PF_OMRC)
		/// </summary>
		#region UserSign
		int UserSign
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	Transfered (@CT_PF_OMRC)
		/// </summary>
		#region Transfered
		string Transfered
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	CreateDate (@CT_PF_OMRC)
		/// </summary>
		#region CreateDate
        [AppEnginePropertyIgnore]
		DateTime CreateDate
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	CreateTime (@CT_PF_OMRC)
		/// </summary>
		#region CreateTime
        [AppEnginePropertyIgnore]
		DateTime CreateTime
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	Status
		/// </summary>
		#region U_Opened
		[DefaultValue(RecommendationStatus.Draft)]
		RecommendationStatus U_Opened
		{
			// New recommendations start as Draft.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	UpdateDate (@CT_PF_OMRC)
		/// </summary>
		#region UpdateDate
        [AppEnginePropertyIgnore]
		DateTime UpdateDate
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	UpdateTime (@CT_PF_OMRC)
		/// </summary>
		#region UpdateTime
        [AppEnginePropertyIgnore]
		DateTime UpdateTime
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	DataSource (@CT_PF_OMRC)
		/// </summary>
		#region DataSource
        [AppEnginePropertyIgnore]
		string DataSource
		{
			get;
		}
        #endregion


		/// <summary>
		/// 	U_ScenarioCode
		/// </summary>
		#region U_ScenarioCode
		string U_ScenarioCode
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_RecToken
		/// </summary>
		#region U_RecToken
		string U_RecToken
		{
			// The token, recommendation date and time have only getters and are set by the
			// planning run, not by callers.
			get;
		}
        #endregion

		/// <summary>
		/// 	U_RecomendationDate
		/// </summary>
		#region U_RecomendationDate
		DateTime U_RecomendationDate
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	U_RecomendationTime
		/// </summary>
		#region U_RecomendationTime
		[TimeType]
		DateTime U_RecomendationTime
		{
			// TimeType marks this DateTime as holding only a time of day; the date part is not
			// meaningful.
			get;
		}
        #endregion

		/// <summary>
		/// 	U_DocumentType
		/// </summary>
		#region U_DocumentType
		string U_DocumentType
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_CardCode
		/// </summary>
		#region U_CardCode
		string U_CardCode
		{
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
		/// 	U_DueDate
		/// </summary>
		#region U_DueDate
		DateTime U_DueDate
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_DueTime
		/// </summary>
		#region U_DueTime
		[TimeType]
		DateTime U_DueTime
		{
			// Time of day that goes with U_DueDate; read the two together.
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
		/// 	U_BaseInvntQty
		/// </summary>
		#region U_BaseInvntQty
		[AppEnginePropertyReadOnly]
		double U_BaseInvntQty
		{
			// Read-only for the app engine and exposes only a getter.
			get;
		}
        #endregion

		/// <summary>
		/// 	U_InvntQty
		/// </summary>
		#region U_InvntQty
		double U_InvntQty
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_OpenInvntQty
		/// </summary>
		#region U_OpenInvntQty
		double U_OpenInvntQty
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_SelectedQty
		/// </summary>
		#region U_SelectedQty
		double U_SelectedQty
		{
			// Quantity picked from the recommendation; U_OpenInvntQty is meant to track what
			// remains open.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_InvntUoM
		/// </summary>
		#region U_InvntUoM
		string U_InvntUoM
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
		/// 	U_ToWhsCode
		/// </summary>
		#region U_ToWhsCode
		string U_ToWhsCode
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
		/// 	U_CustomRcmDateSet
		/// </summary>
		#region U_CustomRcmDateSet
		[DefaultValue(YesNoType.No)]
		YesNoType U_CustomRcmDateSet
		{
			// When set to Yes, U_CustomRcmDate and U_CustomRcmTime are meant to replace the
			// calculated date.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_CustomRcmDate
		/// </summary>
		#region U_CustomRcmDate
		DateTime U_CustomRcmDate
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_CustomRcmTime
		/// </summary>
		#region U_CustomRcmTime
		DateTime U_CustomRcmTime
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_CustomPriceSet
		/// </summary>
		#region U_CustomPriceSet
		[DefaultValue(YesNoType.No)]
		YesNoType U_CustomPriceSet
		{
			// The Set flag decides whether U_CustomPrice and U_CustomCurrency are used; it
			// defaults to No.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_CustomPrice
		/// </summary>
		#region U_CustomPrice
		double U_CustomPrice
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_CustomCurrency
		/// </summary>
		#region U_CustomCurrency
		string U_CustomCurrency
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_CustomDiscountSet
		/// </summary>
		#region U_CustomDiscountSet
		[DefaultValue(YesNoType.No)]
		YesNoType U_CustomDiscountSet
		{
			// Flag for U_CusDiscount, defaulting to No like the other override flags.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_CusDiscount
		/// </summary>
		#region U_CusDiscount
		double U_CusDiscount
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Create
		/// </summary>
		#region U_Create
		[EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
		[DefaultValue(YesNoType.No)]
		YesNoType U_Create
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_IsExtraRecommendation
		/// </summary>
		#region U_IsExtraRecommendation
		[EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
		[DefaultValue(YesNoType.No)]
		YesNoType U_IsExtraRecommendation
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_IsExtraRecommendationBOM
		/// </summary>
		#region U_IsExtraRecommendationBOM
		[EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
		[DefaultValue(YesNoType.No)]
		YesNoType U_IsExtraRecommendationBOM
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_RunId
		/// </summary>
		#region U_RunId
		[AppEnginePropertyReadOnly]
		string U_RunId
		{
			// Read-only for the app engine, although the interface still exposes a setter.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	Series 
		/// </summary>
		#region U_DocSeries
		int U_DocSeries
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	Links
		/// </summary>
		#region Links
		IMRPOrderRecomendationLinks Links
		{
			// Links to the documents created from this recommendation; CreateMRPLink adds to this
			// set.
			get;
		}
        #endregion

		/// <summary>
		/// 	U_InvntUoMCode
		/// </summary>
		#region U_InvntUoMCode
		string U_InvntUoMCode
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_InvntUoMGroupName
		/// </summary>
		#region U_InvntUoMGroupName
		string U_InvntUoMGroupName
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_IsFromPlannedStock
		/// </summary>
		#region U_IsFromPlannedStock
		[EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
		[DefaultValue(YesNoType.No)]
		YesNoType U_IsFromPlannedStock
		{
			// Same Y/N mapping as U_Create, with No as the default.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_IsDelayedSupply
		/// </summary>
		#region U_IsDelayedSupply
		[EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
		[DefaultValue(YesNoType.No)]
		YesNoType U_IsDelayedSupply
		{
			// Same Y/N mapping, with No as the default.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Classification
		/// </summary>
		#region U_Classification
		string U_Classification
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

        #region
		/// <summary>
		/// 	Creates MRPLink
		/// </summary>
		/// <param name="docEntry"></param>
		/// <param name="docNum"></param>
		/// <param name="itemCode"></param>
		/// <param name="revision"></param>
		/// <param name="baseLine"></param>
		/// <param name="itemType"></param>
		void CreateMRPLink(int docEntry, int docNum, string itemCode, string revision, int baseLine = 0, string itemType = "HR");
        #endregion

        #region
		/// <summary>
		/// 	Updates Recommendation Quantities
		/// </summary>
		void UpdateRecommendationQuantities();
        #endregion

        #region AUTOGENERATE
        #endregion
    }
}
#endregion
