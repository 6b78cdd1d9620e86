/*
 * Declares one warehouse row of a scenario's warehouse settings as an AppEngine child bean. The
 * interface also enumerates its own type, so an instance can stand for a single row or walk all
 * rows. The four system columns are get-only and excluded from mapping, the U_ fields are settable
 * flags, codes and dates, and the two DS_ fields are get-only. The flags use YesNoType with
 * declared defaults: Yes for demand and supply, and No for three batch flags and U_InclInventory.
 */
#region ScenarioWhsInfo
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
    /// <summary>
    /// The attribute is applied here with no Parent or ObjectCode argument.
    /// </summary>
    [AppEngineUDOChildBeanAttribute]
    public interface IScenarioWhsInfo : IUDOChildBean, IEnumerable<IScenarioWhsInfo>
	{
		/// <summary>
		/// 	Code (@CT_PF_MPSC2)
		/// </summary>
		#region Code
        [AppEnginePropertyIgnore]
		string Code
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	LineId (@CT_PF_MPSC2)
		/// </summary>
		#region LineId
        [AppEnginePropertyIgnore]
		int LineId
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	Object (@CT_PF_MPSC2)
		/// </summary>
		#region Object
        [AppEnginePropertyIgnore]
		string Object
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	LogInst (@CT_PF_MPSC2)
		/// </summary>
		#region LogInst
        [AppEnginePropertyIgnore]
		int LogInst
		{
			get;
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
		/// 	U_Demand
		/// </summary>
		#region U_Demand
		[DefaultValue(YesNoType.Yes)]
		YesNoType U_Demand
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Supply
		/// </summary>
		#region U_Supply
		[DefaultValue(YesNoType.Yes)]
		YesNoType U_Supply
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_BatchReleased
		/// </summary>
		#region U_BatchReleased
		[DefaultValue(YesNoType.No)]
		YesNoType U_BatchReleased
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_BatchNotAcc
		/// </summary>
		#region U_BatchNotAcc
		[DefaultValue(YesNoType.No)]
		YesNoType U_BatchNotAcc
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_BatchLocked
		/// </summary>
		#region U_BatchLocked
		[DefaultValue(YesNoType.No)]
		YesNoType U_BatchLocked
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_BatchExpDate
		/// </summary>
		#region U_BatchExpDate
		YesNoType U_BatchExpDate
		{
			// This is the only YesNoType flag in the interface with no declared default. It sits
			// beside U_BatchExpFrom and U_BatchExpTo, and nothing in this interface ties those two
			// dates to this flag or orders them.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_BatchExpFrom
		/// </summary>
		#region U_BatchExpFrom
		DateTime U_BatchExpFrom
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_BatchExpTo
		/// </summary>
		#region U_BatchExpTo
		DateTime U_BatchExpTo
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_InclInventory
		/// </summary>
		#region U_InclInventory
		[DefaultValue(YesNoType.No)]
		YesNoType U_InclInventory
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	DS_WhsName
		/// </summary>
		#region DS_WhsName
		string DS_WhsName
		{
			// DS_WhsName and DS_Location have getters only, so they cannot be assigned through
			// this interface.
			get;
		}
        #endregion

		/// <summary>
		/// 	DS_Location
		/// </summary>
		#region DS_Location
		string DS_Location
		{
			get;
		}
        #endregion

        #region
        #endregion
    }
}
#endregion
