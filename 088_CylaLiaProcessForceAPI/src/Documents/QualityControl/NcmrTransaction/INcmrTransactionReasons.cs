/*
 * Declares the reason-row contract behind INcmrTransaction.Reasons, bound only to object code
 * CT_PF_NTR2_CODE. Each row holds U_NcmrNo and a reason code, with the reason's table code and
 * name in ignore-marked DS_ properties.
 */
using System;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction
{
	[AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_NTR2_CODE")]
	public interface INcmrTransactionReasons : IUDOChildBean, IEnumerable<INcmrTransactionReasons>
	{
		#region Header
		[AppEnginePropertyIgnore]
		int DocEntry { get; }
		int LineId { get; }
		int VisOrder { get; }
		[AppEnginePropertyIgnore]
		string Object { get; }
		int LogInst { get; }
		#endregion

		#region MasterData
		int U_NcmrNo { get; set; }
		/// <summary>
		/// Unlike U_DefCode on defect rows, this reason code is flagged Required.
		/// </summary>
		[AppEnginePropertyAttribute(Required = true)]
		string U_NcmrRsnCode { get; set; }
		#endregion

		#region DataSources

		[AppEnginePropertyIgnore]
		string DS_NcmrReasonTableCode { get; set; }

		[AppEnginePropertyIgnore]
		string DS_NcmrReasonName { get; set; }

		#endregion
	}
}
