/*
 * Declares the bean contract for an inspection level, bound to object code CT_PF_InspectionLvl and
 * table @CT_PF_OILV. It has the same get-only header as the other master-data beans and three
 * settable U_ fields.
 */
using System;

using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.InspectionLevel
{
	[AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "InspectionLevel", ObjectCode = "CT_PF_InspectionLvl", TableName = "@CT_PF_OILV")]
	public interface IInspectionLevel : IUDOBean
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
		/// Code above is the master key and cannot be assigned through this interface. U_Code is a
		/// separate property: it is settable and flagged Required.
		/// </summary>
		[AppEnginePropertyAttribute(Required = true)]
		string U_Code { get; set; }
		string U_Name { get; set; }
		string U_Remarks { get; set; }
		#endregion
		

	}
}
