/*
 * Describes one row of the quality control test's multiple-test-results child table. It has
 * get-only key and system fields, settable U_ fields for what was tested and when, and DS_ fields
 * for the expected values and the pass result. Because the interface also enumerates its own type,
 * one reference stands for the current row and for the sequence of rows.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;

    [AppEngineUDOChildBean()]
    public interface IQualityControlTestMultipleTestResults : IUDOChildBean, IEnumerable<IQualityControlTestMultipleTestResults>
    {
        /// <summary>
        /// DocEntry is the only key field here marked with AppEnginePropertyIgnore. LineId,
        /// VisOrder, Object and LogInst are also get-only but have no marker.
        /// </summary>
        [AppEnginePropertyIgnore()]
        int DocEntry { get; }

        int LineId { get; }

        int VisOrder { get; }

        string Object { get; }

        int LogInst { get; }

        /// Begin External Fields

        int U_TestLineNo { get; set; }

        string U_TestType { get; set; }

        double U_TestedValue { get; set; }

        string U_TestedRefCode { get; set; }

        /// <summary>
        /// The date and the time are held in two separate DateTime properties.
        /// </summary>
        System.DateTime U_Date { get; set; }

        System.DateTime U_Time { get; set; }

        string U_InsCode { get; set; }

        /// <summary>
        /// From here on, each DS_ field carries AppEnginePropertyIgnore, which sets it apart from
        /// the U_ fields above.
        /// </summary>
        [AppEnginePropertyIgnore()]
        string DS_Expression { get; set; }

        [AppEnginePropertyIgnore()]
        double DS_ExpectedValueFrom { get; set; }

        [AppEnginePropertyIgnore()]
        double DS_ExpectedValueTo { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_ExpectedReferenceCode { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_Passed { get; set; }

        [AppEnginePropertyIgnore()]
        string DS_TestedReferenceName { get; set; }

    /// End External Fields
  }
}
