/*
 * Declares a packaging instruction line as a child bean. Because the type enumerates
 * IPackagingInstructionDetails, the one object held by the parent can be iterated to get line
 * objects of the same type.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;
using System.Collections.Generic;


namespace CylaLia.Serialization.Objects.SerializationDocument.PackagingStandard
{

    [AppEngineUDOChildBean()]
	public interface IPackagingInstructionDetails  : IUDOChildBean, IEnumerable<IPackagingInstructionDetails>
	{

		#region Properties 

		string Code { get; }
		int LineId { get; }
		int U_Layer { get; set; }
		/// <summary>
		/// U_Count is a double, unlike the int U_Layer, so a fractional count fits here.
		/// </summary>
		double U_Count { get; set; }
		string U_IsSU { get; set; }
		string U_ContainerId { get; set; }
		string U_OnDocument { get; set; }
		string U_PackRule { get; set; }
		string U_Description { get; set; }
        
        #endregion

    }
}
