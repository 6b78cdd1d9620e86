/*
 * Declares the defect-row contract behind INcmrTransaction.Defects, whose attribute names only
 * object code CT_PF_NTR1_CODE. Each row holds U_NcmrNo and a U_DefCode that is not flagged
 * Required, with the defect's table code and name in ignore-marked DS_ properties.
 */
using System;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction
{
	[AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_NTR1_CODE")]
	public interface INcmrTransactionDefects : IUDOChildBean, IEnumerable<INcmrTransactionDefects>
	{
		#region Header
		[AppEnginePropertyIgnore]
		int DocEntry { get; }
		int LineId { get; }
		int VisOrder { get; }
		[AppEnginePropertyIgnore]
		string Object { get; }
		[AppEnginePropertyIgnore]
		int LogInst { get; }
		#endregion

		#region MasterData
		int U_NcmrNo { get; set; }
		string U_DefCode { get; set; }
		#endregion

		#region DataSources

		[AppEnginePropertyIgnore]
		string DS_DefectTableCode { get; set; }
		[AppEnginePropertyIgnore]
		string DS_DefectName { get; set; }

		#endregion
	}
}
