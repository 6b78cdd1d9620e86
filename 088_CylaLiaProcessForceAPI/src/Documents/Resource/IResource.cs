/*
 * Declares the resource master record and its four child-row interfaces. The master carries queue,
 * setup, run and stock times, each paired with a RateType. It also has a default and an R-prefixed
 * warehouse and bin pair, cycle settings, project and OcrCode fields, and a warning setup built
 * from a table type, field, SQL variable and optional SQL query. Planning information rows repeat
 * that same table, field, variable and query pattern and have their own SetSqlVariable.
 * GetByRscCode loads by U_RscCode, not by the master key.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    #region IResource

    /// <summary>
    /// Resource master data (CT_PF_ORSC): a machine, labour, tool or subcontracting resource with its
    /// default times, rates and warehouses; Properties, LinkedTools, Attachments and
    /// PlanningInformation are its child rows.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_Resource", ObjectType = "Resource", TableName = "@CT_PF_ORSC", UDOVersion = "UDO_10")]
    public interface IResource : IUDOBean
    {
        /// <summary>
        /// Unlike the other master interfaces shown, Code and Name have setters here, and IResource
        /// does not extend IDisposable.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }
        string Name { get; set; }
        int DocEntry { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string U_RscCode { get; set; }
        string U_RscName { get; set; }
        ResourceType U_RscType { get; set; }
        string U_RscGrpCode { get; set; }
        /// <summary>
        /// The four phase times are doubles, and each pairs with the RateType of the same phase
        /// name below.
        /// </summary>
        double U_QueueTime { get; set; }
        double U_SetupTime { get; set; }
        double U_RunTime { get; set; }
        double U_StockTime { get; set; }
        RateType U_QueueRate { get; set; }
        RateType U_SetupRate { get; set; }
        RateType U_RunRate { get; set; }
        RateType U_StockRate { get; set; }
        /// <summary>
        /// U_Info1 to U_Info8 and U_LInfo1 to U_LInfo8 are two parallel sets of eight free strings.
        /// </summary>
        string U_Info1 { get; set; }
        string U_Info2 { get; set; }
        string U_Info3 { get; set; }
        string U_Info4 { get; set; }
        string U_Info5 { get; set; }
        string U_Info6 { get; set; }
        string U_Info7 { get; set; }
        string U_Info8 { get; set; }
        string U_LInfo1 { get; set; }
        string U_LInfo2 { get; set; }
        string U_LInfo3 { get; set; }
        string U_LInfo4 { get; set; }
        string U_LInfo5 { get; set; }
        string U_LInfo6 { get; set; }
        string U_LInfo7 { get; set; }
        string U_LInfo8 { get; set; }
        string U_Wrnng { get; set; }
        string U_WhsCode { get; set; }
        /// <summary>
        /// Bins are ints paired with the warehouse code before them: U_WhsCode with U_BinAbs, and
        /// U_RWhsCode with U_RBinAbs.
        /// </summary>
        int U_BinAbs { get; set; }
        string U_RWhsCode { get; set; }
        int U_RBinAbs { get; set; }
        YesNoType U_HasCycles { get; set; }
        double U_CycleCap { get; set; }
        string U_Remarks { get; set; }
        int U_ResourceCount { get; set; }
        string U_ResActCode { get; set; }
        string U_VendorCode { get; set; }
        string U_ItemCode { get; set; }
        [AppEnginePropertyIgnore]
        string DS_VendorName { get; set; }
        [AppEnginePropertyIgnore]
        string DS_ItemName { get; set; }
        /// <summary>
        /// DS_RscCalTableCode is the only DS_ member without a setter.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_RscCalTableCode { get; }
        string U_Project { get; set; }
        /// <summary>
        /// U_OcrCode and U_OcrCode2 to U_OcrCode5 form five numbered codes kept next to U_Project.
        /// </summary>
        string U_OcrCode { get; set; }
        string U_OcrCode2 { get; set; }
        string U_OcrCode3 { get; set; }
        string U_OcrCode4 { get; set; }
        string U_OcrCode5 { get; set; }
        string U_GSort { get; set; }
        string U_Activity { get; set; }
        YesNoType U_Infinite { get; set; }
        /// <summary>
        /// U_WarningTable uses ResourcePlanningInformationTableType, the same enum as U_Table on
        /// planning rows; the warning field, SQL variable, enable flag and query mirror U_Field,
        /// U_SqlVariable, U_IsSqlQueryEnabled and U_SqlQuery there.
        /// </summary>
        ResourcePlanningInformationTableType U_WarningTable { get; set; }
        string U_WarningField { get; set; }
        string U_WarningSqlVariable { get; set; }
        YesNoType U_IsWarnSqlEnabled { get; set; }
        string U_WarningSqlQuery { get; set; }
        string U_ResourceImage { get; set; }
        IssueType U_IssueMthd { get; set; }
        int U_AvailbleResources { get; set; }

        /// <summary>
        /// Each child collection has a setter, so a caller can replace it wholesale; each child
        /// type also enumerates over itself to reach its rows.
        /// </summary>
        IResourceProperties Properties { get; set; }
        IResourceLinkedTools LinkedTools { get; set; }
        IResourceAttachments Attachments { get; set; }
        IResourcePlanningInformation PlanningInformation { get; set; }

        /// <summary>
        /// Loads the resource whose U_RscCode is RscCode; 0 when it was found.
        /// </summary>
        int GetByRscCode(string RscCode);

        /// <summary>
        /// Sets U_WarningSqlVariable from the warning table, field or query now chosen.
        /// </summary>
        void SetWarningSqlVariable();
    }

    #endregion

    #region ChildRows

    #region IResourceAttachments

    /// <summary>
    /// Attachments name ObjectCode CT_PF_OBOMCode and table CT_PF_BOM7, and are the only resource
    /// child rows that give a TableName and mark no system column ignored.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_OBOMCode", TableName = "CT_PF_BOM7")]
    public interface IResourceAttachments : IUDOChildBean, IEnumerable<IResourceAttachments>
    {
        string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        /// <summary>
        /// The full path is stored alongside separate path and file-name parts, plus an attachment
        /// date.
        /// </summary>
        string U_FullPath { get; set; }

        string U_Path { get; set; }

        string U_FileName { get; set; }

        DateTime U_AttDate { get; set; }
    }

    #endregion

    #region IResourceLinkedTools
    /// <summary>
    /// A linked tool row has one settable value, the tool's code; all four system columns are
    /// marked ignored.
    /// </summary>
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

        ResourcePlanningInformationTableType U_Table{ get; set; }

        string U_Field{ get; set; }

        string U_SqlVariable{ get; set; }

        YesNoType U_IsSqlQueryEnabled{ get; set; }

        string U_SqlQuery { get; set; }

        /// <summary>
        /// Matches IResource.SetWarningSqlVariable in shape: no arguments, no result, and a row
        /// field U_SqlVariable where the master has U_WarningSqlVariable.
        /// </summary>
        void SetSqlVariable();
    }
    #endregion
    #endregion
}
