/*
 * Declares one row of a child collection of vendor lead-time settings for scenario items. The
 * attribute binds it to object code CT_PF_SCE31 under the parent named IScanarioItems. The
 * interface also enumerates its own type, so one instance can stand for the current row or walk
 * every row. The four system columns are get-only and excluded from AppEngine mapping, while the
 * U_ fields hold the settable data.
 */
#region VendorItemLeadTimes
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;
using System.ComponentModel;
namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
    [AppEngineUDOChildBeanAttribute(Parent = "IScanarioItems", ObjectCode = "CT_PF_SCE31")]
    public interface IScenarioItemsVendorLeadTimes : IUDOChildBean, IEnumerable<IScenarioItemsVendorLeadTimes>
	{
		/// <summary>
		/// 	Code (SCE31)
		/// </summary>
		#region Code
        [AppEnginePropertyIgnore]
		string Code
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	LineId (SCE31)
		/// </summary>
		#region LineId
        [AppEnginePropertyIgnore]
		int LineId
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	Object (SCE31)
		/// </summary>
		#region Object
        [AppEnginePropertyIgnore]
		string Object
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	LogInst (SCE31)
		/// </summary>
		#region LogInst
        [AppEnginePropertyIgnore]
		int LogInst
		{
			get;
		}
        #endregion


		/// <summary>
		/// 	U_ItemCode
		/// </summary>
		#region U_ItemCode
		[AppEngineProperty( Priority = 1, ParentKey ="U_ItemCode")]
		string U_ItemCode
		{
			// Along with U_Revision, this is one of the two fields given both a Priority and a
			// ParentKey, and each ParentKey names the field's own column.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Revision
		/// </summary>
		#region U_Revision
		[AppEngineProperty( Priority = 2, ParentKey ="U_Revision")]
		string U_Revision
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Priority
		/// </summary>
		#region U_Priority
		[AppEnginePropertyReadOnly]
		int U_Priority
		{
			// The interface declares a setter even though the AppEngine attribute marks this field
			// read-only.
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
		/// 	U_CustomRule
		/// </summary>
		#region U_CustomRule
		[DefaultValue(YesNoType.Yes)]
		YesNoType U_CustomRule
		{
			// The declared default is Yes, the same as U_Active; U_Add below declares No.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_TrnspCode
		/// </summary>
		#region U_TrnspCode
		int U_TrnspCode
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Address
		/// </summary>
		#region U_Address
		string U_Address
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Active
		/// </summary>
		#region U_Active
		[DefaultValue(YesNoType.Yes)]
		YesNoType U_Active
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Add
		/// </summary>
		#region U_Add
		[DefaultValue(YesNoType.No)]
		YesNoType U_Add
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_LeadTime
		/// </summary>
		#region U_LeadTime
		[AppEngineProperty(Required= true)]
		int U_LeadTime
		{
			// This is the only field in this interface that AppEngineProperty marks as Required.
			get;
			set;
		}
        #endregion

        #region
        #endregion
    }
}
#endregion
