/*
 * Describes the reason lines of a complaint, each pairing a complaint number with a reason code.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Complaint
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_CPL1_CODE")]
    public interface IComplaintReasons : IUDOChildBean, IEnumerable<IComplaintReasons>
    {
        /// <summary>
        /// DocEntry, Object and LogInst carry the ignore attribute here, more than in the batch
        /// lines, which leaves LineId and VisOrder as the only system columns without it.
        /// </summary>
        [AppEnginePropertyIgnore]
        int DocEntry { get; }

        int LineId { get; }

        int VisOrder { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        int U_ComplaintNo { get; set; }

        string U_RsnCode { get; set; }

        /// <summary>
        /// The two DS_ properties are also ignored, and unlike the system columns they are
        /// writable.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_RsnName { get; set; }

        [AppEnginePropertyIgnore]
        string DS_ReasonTableCode { get; set; }
    }
}
