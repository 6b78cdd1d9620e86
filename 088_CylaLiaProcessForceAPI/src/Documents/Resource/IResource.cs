using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    #region ChildRows

    #region IResourceAttachments

    /// <summary>
    /// Attachment rows map to CT_PF_BOM7 under the object code CT_PF_OBOMCode, and unlike the other
    /// child rows here all of their key columns are mapped.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_OBOMCode", TableName = "CT_PF_BOM7")]
    public interface IResourceAttachments : IUDOChildBean, IEnumerable<IResourceAttachments>
    {
        string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        /// <summary>
        /// U_FullPath is stored separately from U_Path and U_FileName, so both must be kept in step
        /// when either changes.
        /// </summary>
        string U_FullPath { get; set; }

        string U_Path { get; set; }

        string U_FileName { get; set; }

        DateTime U_AttDate { get; set; }
    }

    #endregion

    #region IResourceLinkedTools
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RSC2_CODE")]
    public interface IResourceLinkedTools : IUDOChildBean, IEnumerable<IResourceLinkedTools>
     {
        [AppEnginePropertyIgnore]
         string Code { get; }
        [AppEnginePropertyIgnore]
         int LineId { get; }
        [AppEnginePropertyIgnore]
         string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

         string U_LinkToolCode { get; set; }
     }
    #endregion

    #region IResourcePlanningInformation
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RSC3_CODE")]
    public interface IResourcePlanningInformation : IUDOChildBean, IEnumerable<IResourcePlanningInformation>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }
        [AppEnginePropertyIgnore]
        int LineId { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_PlanningInfo{ get; set; }

        /// <summary>
        /// U_Table together with U_Field selects the column the planning value comes from.
        /// </summary>
        ResourcePlanningInformationTableType U_Table{ get; set; }

        string U_Field{ get; set; }

        string U_SqlVariable{ get; set; }

        /// <summary>
        /// U_SqlQuery only applies when U_IsSqlQueryEnabled is set to yes.
        /// </summary>
        YesNoType U_IsSqlQueryEnabled{ get; set; }

        string U_SqlQuery { get; set; }

        /// <summary>
        /// Fills U_SqlVariable from the row's own settings, so call it again after changing U_Table
        /// or U_Field.
        /// </summary>
        void SetSqlVariable();
    }
    #endregion
    #endregion
}
