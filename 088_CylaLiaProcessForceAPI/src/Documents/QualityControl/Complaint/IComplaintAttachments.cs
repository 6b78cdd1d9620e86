/*
 * Describes the attachment lines of a complaint, each with a path, full path, file name and date.
 * Its attribute reuses the complaint's object code and names table CT_PF_CPL4 directly, unlike the
 * other complaint line interfaces, which each give a per-line object code.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Complaint
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_Complaint", TableName = "CT_PF_CPL4")]
    public interface IComplaintAttachments : IUDOChildBean, IEnumerable<IComplaintAttachments>
    {
        int DocEntry { get; }

        int LineId { get; }

        int VisOrder { get; }

        string Object { get; }

        int LogInst { get; }

        string U_Path { get; set; }

        string U_FullPath { get; set; }

        string U_FileName { get; set; }

        DateTime U_AttDate { get; set; }
    }
}
