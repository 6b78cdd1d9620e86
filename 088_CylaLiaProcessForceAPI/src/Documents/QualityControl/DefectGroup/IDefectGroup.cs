/*
 * Declares the bean contract for a defect group, bound to object code CT_PF_DefectGrp and table
 * @CT_PF_ODEG. Its header members match IDefect's and are get-only, while the three U_ master
 * fields are settable.
 */
using System;

using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.DefectGroup
{
	[AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "DefectGroup", ObjectCode = "CT_PF_DefectGrp", TableName = "@CT_PF_ODEG")]
	public interface IDefectGroup : IUDOBean
	{
		#region Header

		[AppEnginePropertyAttribute(IsMasterKey = true)]
		string Code { get; }
		string Name { get; }
		int DocEntry { get; }
		string Canceled { get; }
		string Object { get; }
		int LogInst { get; }
		int UserSign { get; }
		string Transfered { get; }
		[AppEnginePropertyIgnore]
		DateTime CreateDate { get; }
		[AppEnginePropertyIgnore]
		DateTime CreateTime { get; }
		[AppEnginePropertyIgnore]
		DateTime UpdateDate { get; }
		[AppEnginePropertyIgnore]
		DateTime UpdateTime { get; }
		[AppEnginePropertyIgnore]
		string DataSource { get; }

		#endregion Header

		#region Master Data Fields

		/// <summary>
		/// U_DefGrpCode is the only property here flagged Required, and IDefect declares a field of
		/// the same name.
		/// </summary>
		[AppEnginePropertyAttribute(Required = true)]
		string U_DefGrpCode { get; set; }
		string U_DefGrpName { get; set; }
		string U_DefGrpRemarks { get; set; }
		#endregion
		

	}
}
