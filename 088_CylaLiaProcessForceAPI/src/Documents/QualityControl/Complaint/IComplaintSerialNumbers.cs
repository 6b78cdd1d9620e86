/*
 * Describes the serial number lines of a complaint, each pairing a complaint number with an
 * integer U_SysNumber.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Complaint
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_CPL3_CODE")]
    public interface IComplaintSerialNumbers : IUDOChildBean, IEnumerable<IComplaintSerialNumbers>
    {
        int DocEntry { get; }

        int LineId { get; }

        int VisOrder { get; }

        string Object { get; }

        int LogInst { get; }

        int U_ComplaintNo { get; set; }

        int U_SysNumber { get; set; }

        /// <summary>
        /// The three DS_ properties carry the ignore attribute; among the writable properties, only
        /// U_ComplaintNo and U_SysNumber lack it.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DS_ManufacturerSerialNumber { get; set; }

        [AppEnginePropertyIgnore]
        string DS_BatchNumber { get; set; }

        [AppEnginePropertyIgnore]
        string DS_InternalSerialNumber { get; set; }

    }
}
