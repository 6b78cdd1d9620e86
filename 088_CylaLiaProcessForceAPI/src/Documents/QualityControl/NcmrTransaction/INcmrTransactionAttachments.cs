/*
 * Declares the attachment-row contract under object code CT_PF_NcmrTrans and table CT_PF_NTR3.
 * Because it is enumerable over its own type, one object exposes a row's path, file name and date
 * fields and also yields the rows.
 */
using System;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;

using CylaLia.AppEngine.DataAnnotations;

using CylaLia.ProcessForce.API.Enumerators;
namespace CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction
{
	[AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_NcmrTrans", TableName = "CT_PF_NTR3")]
	public interface INcmrTransactionAttachments : IUDOChildBean, IEnumerable<INcmrTransactionAttachments>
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
		string U_Path { get; set; }
		string U_FullPath { get; set; }
		string U_FileName { get; set; }
		DateTime U_AttDate { get; set; }
		#endregion
	}
}
