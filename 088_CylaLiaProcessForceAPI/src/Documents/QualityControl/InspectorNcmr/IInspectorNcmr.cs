/*
 * Declares a bean contract bound to object code CT_PF_InsNcmr and table @CT_PF_OINN, with exactly
 * the same members as IInspector, so a change to one member list should be weighed against the
 * other. Header members are get-only, the U_ fields are settable, and every DS_ property is marked
 * AppEnginePropertyIgnore.
 */
using System;

using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.InspectorNcmr
{
	[AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "InspectorNcmr", ObjectCode = "CT_PF_InsNcmr", TableName = "@CT_PF_OINN")]
	public interface IInspectorNcmr : IUDOBean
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
		/// U_InsCode is the one property flagged Required. U_InsGrpCode, U_WhsCode and U_EmployeeId
		/// are settable without that flag.
		/// </summary>
		[AppEnginePropertyAttribute(Required = true)]
		string U_InsCode { get; set; }
		string U_InsRemarks { get; set; }

		string U_InsGrpCode { get; set; }

		string U_WhsCode { get; set; }

		string U_EmployeeId { get; set; }

		[AppEnginePropertyIgnore]
		string DS_EmployeeFirstName { get; set; }

		[AppEnginePropertyIgnore]
		string DS_EmployeeSecondName { get; set; }

		[AppEnginePropertyIgnore]
		string DS_EmployeeLastName { get; set; }

		#endregion
		

		#region DataSources

		/// <summary>
		/// The three DS_InspectorGroup properties go with U_InsGrpCode, and DS_WarehouseName goes
		/// with U_WhsCode. All four are ignore-marked.
		/// </summary>
		[AppEnginePropertyIgnore]
		string DS_InspectorGroupTableCode { get; set; }
		[AppEnginePropertyIgnore]
		string DS_InspectorGroupName { get; set; }
		[AppEnginePropertyIgnore]
		string DS_InspectorGroupRemarks { get; set; }

		[AppEnginePropertyIgnore]
		string DS_WarehouseName { get; set; }
		#endregion
	}
}
