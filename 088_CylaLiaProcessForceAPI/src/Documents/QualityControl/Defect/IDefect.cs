/*
 * Declares the bean contract for a defect record, bound by its attribute to object code
 * CT_PF_Defect and table @CT_PF_ODEF, and extending IUDOBean. Header members are get-only, so
 * callers can assign only the U_ and DS_ properties.
 */
using System;

using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Defect
{
	[AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "Defect", ObjectCode = "CT_PF_Defect", TableName = "@CT_PF_ODEF")]
	public interface IDefect : IUDOBean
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

		[AppEnginePropertyAttribute(Required = true)]
		string U_DefCode { get; set; }
		string U_DefName { get; set; }
		string U_DefRemarks { get; set; }
		
		/// <summary>
		/// U_DefGrpCode has the same name as the required field of IDefectGroup. The three
		/// DS_DefectGroup properties beside it hold that group's table code, name and remarks, and
		/// all three are marked AppEnginePropertyIgnore, unlike the U_ fields.
		/// </summary>
		string U_DefGrpCode { get; set; }
		[AppEnginePropertyIgnore]
		string DS_DefectGroupTableCode { get; set; }
		[AppEnginePropertyIgnore]
		string DS_DefectGroupName { get; set; }
		[AppEnginePropertyIgnore]
		string DS_DefectGroupRemarks { get; set; }

		[AppEnginePropertyIgnore]
		string DS_UsedCount { get; set; }
	}
}
