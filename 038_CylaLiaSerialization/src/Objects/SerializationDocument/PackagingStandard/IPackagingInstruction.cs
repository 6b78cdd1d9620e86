/*
 * Declares the packaging instruction header, which its attribute binds to table @CT_WMS_OPKI and
 * object type CT_WMS_OPKI, keyed on Code. Its lines are reached through the single
 * InstructionDetails property, whose type is itself enumerable.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;

namespace CylaLia.Serialization.Objects.SerializationDocument.PackagingStandard
{
	[AppEngineUDOBean(Ignore = false, TableName = "@CT_WMS_OPKI", ObjectType = "CT_WMS_OPKI")]
	public interface IPackagingInstruction : IUDOBean
	{

		#region Properties 

		[AppEngineProperty(IsMasterKey = true)]
		string Code { get; }
		int DocEntry { get; }
		string U_IsSU { get; set; }
		string U_ContainerId { get; set; }
		double U_MaxPackSize { get; set; }
		string U_PackRule { get; set; }
		string U_Description { get; set; }
		IPackagingInstructionDetails InstructionDetails { get; set; }
        #endregion

    }
}
