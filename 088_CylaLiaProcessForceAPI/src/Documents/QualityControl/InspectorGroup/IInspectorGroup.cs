/*
 * Declares the bean contract for an inspector group, bound to object code CT_PF_InspectorGrp and
 * table @CT_PF_OING. Unlike the sibling master-data beans, its attribute also sets UDOVersion to
 * UDO_20.
 */
using System;

using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.InspectorGroup
{
    [AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "InspectorGroup", ObjectCode = "CT_PF_InspectorGrp", TableName = "@CT_PF_OING",UDOVersion = "UDO_20")]
	public interface IInspectorGroup : IUDOBean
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
		/// U_InsGrpCode is flagged Required, and it is also a field name that IInspector and
		/// IInspectorNcmr declare.
		/// </summary>
		[AppEnginePropertyAttribute(Required = true)]
		string U_InsGrpCode { get; set; }
		string U_InsGrpName { get; set; }
		string U_InsGrpRemarks { get; set; }
		#endregion
		

	}
}
