/*
 * Describes one item row of the test protocol, bound to object code CT_PF_TCL4_CODE. It has
 * settable item code, warehouse, quantity, validity dates and remarks, and DS_ fields with
 * AppEnginePropertyIgnore for item name, unit of measure and dates. It enumerates its own type, so
 * one reference is both a row and the rows.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TCL4_CODE")]
    public interface ITestProtocolItems : IUDOChildBean, IEnumerable<ITestProtocolItems>
    {
        [AppEnginePropertyIgnore()]
        string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        /// Begin External Fields

        string U_ItemCode { get; set; }

        string U_WhsCode { get; set; }

        double U_Quantity { get; set; }

        System.DateTime U_ValidFrom { get; set; }

        System.DateTime U_ValidTo { get; set; }

        string U_Remarks { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_ItemName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_ItemUnitOfMeasure { get; set; }

        /// <summary>
        /// The DS_ dates are strings, while U_ValidFrom and U_ValidTo above are DateTime.
        /// </summary>
        [AppEnginePropertyIgnore()]
        string DS_CreateDate { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_UpdateDate { get; set; }
        /// End External Fields
    }
}
