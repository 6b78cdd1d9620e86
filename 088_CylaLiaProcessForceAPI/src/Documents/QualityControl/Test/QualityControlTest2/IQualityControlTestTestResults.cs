/*
 * Describes one test-result row of the quality control test. It holds a property code, a
 * ConditionType expression with from and to range doubles, a unit of measure and a reference code.
 * It also holds the tested value and reference code, a PassFailType verdict, a reason code,
 * remarks and a sequence, plus DS_ name and table-code pairs marked with AppEnginePropertyIgnore.
 * Its fields follow ITestProtocolProperties without the validity dates, with the tested fields
 * added. It enumerates its own type.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;

    [AppEngineUDOChildBean()]
    public interface IQualityControlTestTestResults : IUDOChildBean, IEnumerable<IQualityControlTestTestResults>
    {
        [AppEnginePropertyIgnore()]
        int DocEntry { get; }

        int LineId { get; }

        int VisOrder { get; }

        /// <summary>
        /// Unlike the other quality control test child interfaces, this one also marks Object with
        /// AppEnginePropertyIgnore.
        /// </summary>
        [AppEnginePropertyIgnore()]
        string Object { get; }

        int LogInst { get; }

        /// Begin External Fields

        string U_PrpCode { get; set; }

        CylaLia.ProcessForce.API.Enumerators.ConditionType U_Expression { get; set; }

        double U_RangeValueFrom { get; set; }

        double U_RangeValueTo { get; set; }

        string U_UnitOfMeasure { get; set; }

        string U_RefCode { get; set; }

        double U_TestedValue { get; set; }

        string U_TestedRefCode { get; set; }

        /// <summary>
        /// The System.ComponentModel DefaultValue attribute only records ToBeDeterminate as
        /// metadata and does not assign it. Code that wants a new row to start there must read the
        /// attribute or set the value. Priority = 1 is the only AppEngineProperty priority in this
        /// interface.
        /// </summary>
        [DefaultValue(PassFailType.ToBeDeterminate)]
        [AppEngineProperty(Priority = 1)]
        CylaLia.ProcessForce.API.Enumerators.PassFailType U_PassFail { get; set; }

        string U_RsnCode { get; set; }

        string U_Remarks { get; set; }

        int U_Sequence { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_PrpTableCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_PrpName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_RefTableCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_RefName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_RsnTableCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_RsnName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_WrdTableCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_WrdName { get; set; }

    /// End External Fields
  }
}
