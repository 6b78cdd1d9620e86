/*
 * Declares the test protocol template master record on @CT_PF_OTPT and its property child rows. A
 * template carries a code, a name, a group code and a validity window. Its Properties collection
 * holds rows that each name a property and give a ConditionType over a from-to range, their own
 * validity dates, a unit, a reference code and a sequence. Business partner relations hang off the
 * template through a third-level relations interface. DS_ members, marked AppEnginePropertyIgnore,
 * hold group, property and reference names and a usage count as strings beside the stored codes.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate
{
    #region TestProtocolTemplateChild
    /// <summary>
    /// Property rows enumerate over their own type, so the template's Properties member is both the
    /// current row and the way to iterate all rows.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TPT1_CODE")]
    public interface ITestProtocolTemplateProperties : IUDOChildBean, IEnumerable<ITestProtocolTemplateProperties>
        {
            [AppEnginePropertyIgnore]
            string Code { get; }
            int LineId { get; }
            [AppEnginePropertyIgnore]
            string Object { get; }
            int LogInst { get; }
            string U_PrpCode { get; set; }
            /// <summary>
            /// U_Expression is the ConditionType applied with U_RangeValueFrom and U_RangeValueTo;
            /// both bounds are doubles.
            /// </summary>
            ConditionType U_Expression { get; set; }
            double U_RangeValueFrom { get; set; }
            double U_RangeValueTo { get; set; }
            DateTime U_ValidFromDate { get; set; }
            DateTime U_ValidToDate { get; set; }
            string U_UnitOfMeasure { get; set; }
            string U_RefCode { get; set; }
            /// <summary>
            /// U_Sequence is a stored, settable int, so row order is kept as a value and not only
            /// by LineId.
            /// </summary>
            int U_Sequence { get; set; }
            [AppEnginePropertyIgnore]
            string DS_PropertyTableCode { get; set; }
            [AppEnginePropertyIgnore]
            string DS_PropertyName { get; set; }
            [AppEnginePropertyIgnore]
            string DS_ReferenceTableCode { get; set; }
            [AppEnginePropertyIgnore]
            string DS_ReferenceName { get; set; }
            /// <summary>
            /// Create and update dates on these rows are strings, unlike the DateTime CreateDate
            /// and UpdateDate on the master interface.
            /// </summary>
            [AppEnginePropertyIgnore]
            string DS_CreateDate { get; set; }
            [AppEnginePropertyIgnore]
            string DS_UpdateDate { get; set; }
    }
    #endregion TestProtocolTemplateChild

    #region TestProtocolTemplate
    [AppEngineUDOBean(Ignore = false, ObjectType = "TestProtocolTemplate", ObjectCode = "CT_PF_TestTempl", TableName = "@CT_PF_OTPT")]
    public interface ITestProtocolTemplate : IUDOBean, IDisposable
    {
        /// <summary>
        /// Code is the read-only master key; U_TemplateCode below is a separate, settable field.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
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

        string U_TemplateCode { get; set; }

        string U_TemplateName { get; set; }

        string U_Remarks { get; set; }

        string U_GrpCode { get; set; }

        /// <summary>
        /// The template's own validity window; each property row has its own U_ValidFromDate and
        /// U_ValidToDate as well.
        /// </summary>
        DateTime U_ValidFromDate { get; set; }

        DateTime U_ValidToDate { get; set; }

        [AppEnginePropertyIgnore]
        string DS_TestProtocolGroupTableCode { get; set; }

        [AppEnginePropertyIgnore]
        string DS_TestProtocolGroupName { get; set; }
        
        /// <summary>
        /// The usage count is typed as a string, not an int.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_UsedCount { get; set; }

        /// <summary>
        /// Properties and BusinessPartnerRelations have setters, so a caller can replace a whole
        /// child collection and not only edit its rows.
        /// </summary>
        ITestProtocolTemplateProperties Properties { get; set; }
        
        IBusinessPartnerRelationsThridLevel BusinessPartnerRelations { get; set; }

    }
    #endregion TestProtocolTemplate
}
