/*
 * Declares a bean contract for type QCQualification on table @CT_PF_OQCQ, with no object code. It
 * has a settable Code and Name plus an int rating and remarks.
 */
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Qualification
{
	[AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "QCQualification", TableName = "@CT_PF_OQCQ")]
	public interface IQualification : IUDOBean
	{
		#region Header

		[AppEnginePropertyAttribute(IsMasterKey = true)]
		string Code { get; set; }
		string Name { get; set; }

		#endregion Header

		#region Master Data Fields
		int U_Rating { get; set; }
		string U_Remarks { get; set; }
		#endregion
	}
}
