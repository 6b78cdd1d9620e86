using CylaLia.ProcessForce.API.Core;
using System;

#region ManufacturingOrderAttachments
using CylaLia.AppEngine.DataAnnotations;
using System.Collections.Generic;
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    /// <summary>
    /// Attachment rows of the manufacturing order, held in table CT_PF_MOR19 under the order's
    /// object code.
    /// </summary>
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_ManufacOrd", TableName = "CT_PF_MOR19")]
    public interface IManufacturingOrderAttachments : IUDOChildBean, IEnumerable<IManufacturingOrderAttachments>
	{
		/// <summary>
		/// 	DocEntry (CT_PF_MOR19)
		/// </summary>
		#region DocEntry
		int DocEntry
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	LineId (CT_PF_MOR19)
		/// </summary>
		#region LineId
		int LineId
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	VisOrder (CT_PF_MOR19)
		/// </summary>
		#region VisOrder
		int VisOrder
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	Object (CT_PF_MOR19)
		/// </summary>
		#region Object
		string Object
		{
			get;
		}
        #endregion

		/// <summary>
		/// 	LogInst (CT_PF_MOR19)
		/// </summary>
		#region LogInst
		int LogInst
		{
			get;
		}
        #endregion


		/// <summary>
		/// 	U_FullPath
		/// </summary>
		#region U_FullPath
		string U_FullPath
		{
			// U_FullPath should match U_AttPath combined with U_AttFileName, so keep the three in
			// step when one changes.
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_AttPath
		/// </summary>
		#region U_AttPath
		string U_AttPath
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_AttFileName
		/// </summary>
		#region U_AttFileName
		string U_AttFileName
		{
			get;
			set;
		}
        #endregion

		/// <summary>
		/// 	U_AttDate
		/// </summary>
		#region U_AttDate
		DateTime U_AttDate
		{
			// Date the file was attached; if it is not set it stays at DateTime.MinValue.
			get;
			set;
		}
        #endregion

        #region
        #endregion
    }
}
#endregion
