/*
 * Describes one row of the quality control test's serial numbers child table. It has get-only key
 * and system fields, plus settable fields for the test number, the system number, the batch id,
 * two serial strings and U_IsSample, which is held as a string. It enumerates its own type.
 */
namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Core;

    [AppEngineUDOChildBean()]
    public interface IQualityControlTestSerialNumbers : IUDOChildBean, IEnumerable<IQualityControlTestSerialNumbers>
    {
        [AppEnginePropertyIgnore()]
        int DocEntry { get; }

        int LineId { get; }

        int VisOrder { get; }

        string Object { get; }

        int LogInst { get; }

        /// Begin External Fields

        int U_QcTestNo { get; set; }

        int U_SysNumber { get; set; }

        string U_BatchId { get; set; }

        string U_SuppSerial { get; set; }

        string U_IntrSerial { get; set; }

        string U_IsSample { get; set; }

        string DS_SerialNoTransferedAsSample { get; set; }

    /// End External Fields
  }
}
