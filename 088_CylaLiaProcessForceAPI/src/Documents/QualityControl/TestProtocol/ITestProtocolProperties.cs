/*
 * Describes one property row of the test protocol, bound to object code CT_PF_TCL2_CODE. It holds
 * a property code, a ConditionType expression with from and to range doubles, validity dates, a
 * unit of measure, a reference code, remarks and a sequence, plus DS_ fields with
 * AppEnginePropertyIgnore. Like each child interface here, it enumerates its own type.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TCL2_CODE")]
    public interface ITestProtocolProperties : IUDOChildBean, IEnumerable<ITestProtocolProperties>
    {
        [AppEnginePropertyIgnore()]
        string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        /// Begin External Fields

        string U_PrpCode { get; set; }

        ConditionType U_Expression { get; set; }

        double U_RangeValueFrom { get; set; }

        double U_RangeValueTo { get; set; }

        DateTime U_ValidFromDate { get; set; }

        DateTime U_ValidToDate { get; set; }

        /// <summary>
        /// Here the unit of measure is a settable U_ field, while item-property rows carry it only
        /// as a DS_ field.
        /// </summary>
        string U_UnitOfMeasure { get; set; }

        string U_RefCode { get; set; }

        string U_Remarks { get; set; }

        /// <summary>
        /// U_Sequence is a plain int with no marker, and the same field appears on item-property
        /// and test-result rows.
        /// </summary>
        int U_Sequence { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_PropertyTableCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_PropertyName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_ReferenceTableCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_ReferenceName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_CreateDate { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_UpdateDate { get; set; }

        /// End External Fields
    }
}
