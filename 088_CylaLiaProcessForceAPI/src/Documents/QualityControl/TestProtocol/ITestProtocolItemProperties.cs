/*
 * Describes one item-property row of the test protocol, bound to object code CT_PF_TCL6_CODE. It
 * holds a property code, a ConditionType expression with from and to range doubles, validity
 * dates, a reference code, remarks and a sequence, plus DS_ fields with AppEnginePropertyIgnore.
 * It matches ITestProtocolProperties, except that the unit of measure here lives only in a DS_
 * field. It enumerates its own type.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TCL6_CODE")]
    public interface ITestProtocolItemProperties : IUDOChildBean, IEnumerable<ITestProtocolItemProperties>
    {
        [AppEnginePropertyIgnore()]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore()]
        string Object { get; }

        int LogInst { get; }

        /// Begin External Fields

        string U_PrpCode { get; set; }

        ConditionType U_Expression { get; set; }

        double U_RangeValueFrom { get; set; }

        double U_RangeValueTo { get; set; }

        DateTime U_ValidFromDate { get; set; }

        DateTime U_ValidToDate { get; set; }

        string U_RefCode { get; set; }

        string U_Remarks { get; set; }

        int U_Sequence { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_PropertyTableCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_PropertyName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_ReferenceTableCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_ReferenceName { get; set; }

        /// <summary>
        /// This row has no U_UnitOfMeasure, so the unit exists only in this marked DS_ field.
        /// </summary>
        [AppEnginePropertyIgnore()]
        string DS_UnitOfMeasure { get; set; }

        /// <summary>
        /// DS_CreateDate and DS_UpdateDate are strings, not DateTime like U_ValidFromDate and
        /// U_ValidToDate.
        /// </summary>
        [AppEnginePropertyIgnore()]
        string DS_CreateDate { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_UpdateDate { get; set; }

        /// End External Fields
    }
}
