/*
 * Describes the batch lines of a complaint, each pairing a complaint number with a batch string.
 * DocEntry carries the ignore attribute, while LineId, VisOrder, Object and LogInst do not.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Complaint
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_CPL2_CODE")]
    public interface IComplaintBatches : IUDOChildBean, IEnumerable<IComplaintBatches>
    {
        [AppEnginePropertyIgnore]
        int DocEntry { get; }

        int LineId { get; }

        int VisOrder { get; }

        string Object { get; }

        int LogInst { get; }

        int U_ComplaintNo { get; set; }

        string U_Batch { get; set; }
    }
}
