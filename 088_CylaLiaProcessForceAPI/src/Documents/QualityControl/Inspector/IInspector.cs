/*
 * Declares the bean contract for an inspector, bound to object code CT_PF_Inspector and table
 * @CT_PF_OINS, with a get-only header. The settable U_ fields hold an inspector group code, a
 * warehouse code and an employee id. The DS_ properties hold names and remarks for those, and
 * every DS_ property is marked AppEnginePropertyIgnore.
 */
using System;

using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Inspector
{
	[AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "Inspector", ObjectCode = "CT_PF_Inspector", TableName = "@CT_PF_OINS")]
	public interface IInspector : IUDOBean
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
		/// U_InsCode is the only property flagged Required. IInspectorNcmr repeats this same member
		/// set under a different object code and table.
		/// </summary>
		[AppEnginePropertyAttribute(Required = true)]
		string U_InsCode { get; set; }
		string U_InsRemarks { get; set; }

		/// <summary>
		/// U_InsGrpCode shares its name with IInspectorGroup's required field. The
		/// DS_InspectorGroup properties below carry that group's values.
		/// </summary>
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
