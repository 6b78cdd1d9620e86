/*
 * Declares the attachment rows of an additional batch details record, each holding a file path and
 * name, an attachment date, a business partner, and a certificate number and date. Its attribute
 * reuses the parent's ObjectCode, CT_PF_AdditonalBatch, with table CT_PF_ABT6.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_AdditonalBatch", TableName = "CT_PF_ABT6")]
    public interface IAdditionalBatchDetailsAttachments : IUDOChildBean, IEnumerable<IAdditionalBatchDetailsAttachments>
    {
        string Code { get; }
        int LineId { get; }
        string Object { get; }
        int LogInst { get; }


        string U_FullPath { get; set; }

        string U_AttPath { get; set; }

        string U_AttFileName { get; set; }

        DateTime U_AttDate { get; set; }

        string U_BPCode { get; set; }

        string U_BPName { get; set; }

        string U_CertificateNo { get; set; }

        DateTime U_CertificateDate { get; set; }
    }
}
