#region ScenarioRestrictions
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
    /// <summary>
    /// Child rows of the scenario restrictions table; each row points at one document through its
    /// object code and DocEntry.
    /// </summary>
    [AppEngineUDOChildBeanAttribute]
    public interface IScenarioRestrictions : IUDOChildBean, IEnumerable<IScenarioRestrictions>
	{
		/// <summary>
		/// 	Code (@CT_PF_MPSC1)
		/// </summary>
		#region Code
        [AppEnginePropertyIgnore]
		string Code
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	LineId (@CT_PF_MPSC1)
		/// </summary>
		#region LineId
        [AppEnginePropertyIgnore]
		int LineId
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	Object (@CT_PF_MPSC1)
		/// </summary>
		#region Object
        [AppEnginePropertyIgnore]
		string Object
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	LogInst (@CT_PF_MPSC1)
		/// </summary>
		#region LogInst
        [AppEnginePropertyIgnore]
		int LogInst
		{
			get;
		}
        #endregion


		/// <summary>
		/// 	U_Code
		/// </summary>
		#region U_Code
		string U_Code
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_ObjectCode
		/// </summary>
		#region U_ObjectCode
		string U_ObjectCode
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_DocEntry
		/// </summary>
		#region U_DocEntry
		int U_DocEntry
		{
			// Together with U_ObjectCode this identifies the restricted document; 0 means no
			// document is linked.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_Selected
		/// </summary>
		#region U_Selected
		[DefaultValue(YesNoType.No)]
		YesNoType U_Selected
		{
			// Defaults to No, so a new restriction row starts unselected.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_BpType
		/// </summary>
		#region U_BpType
		CardType U_BpType
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	DS_DocumentNumber
		/// </summary>
		#region DS_DocumentNumber
		string DS_DocumentNumber
		{
			// The DS_ members have only getters; they show data about the linked document and are
			// not written back through this interface.
			get;
		}
        #endregion

		/// <summary>
		/// 	DS_Requester
		/// </summary>
		#region DS_Requester
		string DS_Requester
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	DS_CardCode
		/// </summary>
		#region DS_CardCode
		string DS_CardCode
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	DS_RequiredDate
		/// </summary>
		#region DS_RequiredDate
		DateTime DS_RequiredDate
		{
			// Date values that are never set stay at DateTime.MinValue, not null.
			get;
		}
        #endregion

		/// <summary>
		/// 	DS_DocumentDate
		/// </summary>
		#region DS_DocumentDate
		DateTime DS_DocumentDate
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	DS_DocDueDate
		/// </summary>
		#region DS_DocDueDate
		DateTime DS_DocDueDate
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	DS_StartDate
		/// </summary>
		#region DS_StartDate
		DateTime DS_StartDate
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	DS_EndDate
		/// </summary>
		#region DS_EndDate
		DateTime DS_EndDate
		{
			get;
		}
        #endregion

        #region
        #endregion
    }
}
#endregion
