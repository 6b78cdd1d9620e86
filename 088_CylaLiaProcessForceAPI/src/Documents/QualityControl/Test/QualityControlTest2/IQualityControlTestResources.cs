/*
 * Describes one row of the quality control test's resources child table. It has get-only key and
 * system fields, and settable U_RscCode, U_WhsCode, planned and actual quantities and remarks. Two
 * DS_ fields carry AppEnginePropertyIgnore. Like each child interface here, it enumerates its own
 * type.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;

    [AppEngineUDOChildBean()]
    public interface IQualityControlTestResources : IUDOChildBean, IEnumerable<IQualityControlTestResources>
    {
        [AppEnginePropertyIgnore()]
        int DocEntry { get; }

        int LineId { get; }

        int VisOrder { get; }

        string Object { get; }

        int LogInst { get; }

        /// Begin External Fields

        string U_RscCode { get; set; }

        string U_WhsCode { get; set; }

        double U_PlannedQty { get; set; }

        double U_ActualQty { get; set; }

        string U_Remarks { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_RscName { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_RscUoM { get; set; }

    /// End External Fields
  }
}
