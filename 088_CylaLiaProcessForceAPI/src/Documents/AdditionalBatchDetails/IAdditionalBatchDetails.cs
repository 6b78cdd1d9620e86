/*
 * Declares the contract for an additional batch details record. It has a master-keyed header with
 * batch dates, quality-control state, revision and origin fields, plus two child collections,
 * Properties and Attachments. Its attribute names table @CT_PF_OABT and lists POST and DELETE as
 * excluded HTTP methods, and the interface is IDisposable.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;

namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "AdditionalBatchDetails", ObjectCode = "CT_PF_AdditonalBatch", TableName = "@CT_PF_OABT", ExcludedHttpMethods = "POST,DELETE")]
    public interface IAdditionalBatchDetails : IUDOBean, IDisposable
    {
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        string Code { get; set; }
        
        /// <summary>
        /// Item code, system number, base entry and type, manufacturing entry, distribution number
        /// and U_QCADate are get-only, so callers cannot assign them through this interface.
        /// </summary>
        string U_ItemCode { get; }
             
        int U_SysNumber { get; }
        
        DateTime U_VndDate { get; set; }
        
        DateTime U_ExpiryDate { get; set; }
        
        DateTime U_ExpiryTime { get; set; }
        
        DateTime U_ConsDate { get; set; }
        
        DateTime U_LstInDate { get; set; }
        
        DateTime U_InDate { get; set; }
        
        DateTime U_NxtInDate { get; set; }
                
        DateTime U_WExDate { get; set; }
               
        DateTime U_WCoDate { get; set; }

        int U_BaseEntry { get; }

        string U_BaseType { get; }

        int U_MnfDocEntry { get; }

        string U_MnfSerial { get; set; }

        string U_SupNumber { get; set; }

        string U_DistNumber { get; }

        string U_Revision { get; set; }

        string U_RevisionDesc { get; set; }
        /// <summary>
        /// Both child collections are get-only, so neither can be replaced through this interface.
        /// </summary>
        IAdditionalBatchDetailsProperties Properties { get; }

        IAdditionalBatchDetailsAttachments Attachments { get; }

        /// <summary>
        /// Each lookup pairs the item code with one of the get-only identifiers, U_SysNumber or
        /// U_DistNumber, which gives two ways to reach the same kind of record.
        /// </summary>
        int GetByItemCodeAndSysNumber(string ItemCode, int SysNumber);

        int GetByItemCodeAndDistNumber(string ItemCode, string DistNumber);

        BatchStatus U_Status { get; set; }

        string U_Notes { get; set; }

        DateTime U_AdmDate { get; set; }

        string U_LotNumber { get; set; }

        QCAction U_QCAction { get; set; }

        QCStatus U_QCStatus { get; set; }

        DateTime U_QCSDate { get; set; }

        DateTime U_QCADate { get; }

        string U_Remarks { get; set; }

        DateTime U_BestBefDate { get; set; }

        string U_Origin { get; set; }
    }
}
