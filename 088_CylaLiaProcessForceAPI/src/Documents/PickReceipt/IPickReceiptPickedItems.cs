/*
 * Describes one picked-item row of a pick receipt, a child collection nested under required-item
 * rows and itself the parent of the bin allocation rows. Each row carries the item and revision,
 * serial-number fields (U_Sn*), batch fields with their dates and statuses (U_Bn*), license-plate
 * fields and free-text supplier data, and links back to its required-item row through U_ReqItmLn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Enumerators;
namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_PRE2_Code", Parent = nameof(IPickReceiptRequiredItems))]
    public interface IPickReceiptPickedItems : IUDOChildBean, IEnumerable<IPickReceiptPickedItems>
    {
        /// <summary>
        /// DocEntry, Object and LogInst are redeclared with new as read-only and kept out of
        /// property mapping, while LineId and VisOrder below stay mapped.
        /// </summary>
        [AppEnginePropertyIgnore]
        new int DocEntry { get; }

        new int LineId { get; }

        new int VisOrder { get; }

        [AppEnginePropertyIgnore]
        new string Object { get; }

        [AppEnginePropertyIgnore]
        new int LogInst { get; }

        string U_ItemCode { get; set; }
        int U_LicPlateItemCode { get; set; }
        string U_Revision { get; set; }

        string U_Receipted { get; set; }

        int U_SnSysNumber { get; set; }
        string U_SnDistNumber { get; set; }
        string U_SnMnfNumber { get; set; }
        string U_SnLotNumber { get; set; }

        string U_LplCode { get; set; }
        string U_LplsPath { get; set; }

        /// <summary>
        /// Mapped to the parent required-item row's U_LineNum key.
        /// </summary>
        [AppEngineProperty(Priority = 1, ParentKey = "U_LineNum")]
        int U_ReqItmLn { get; set; }

        string U_BnDistNumber { get; set; }
        double U_Quantity { get; set; }
        string U_BnMnfSerial { get; set; }
        string U_BnLotNumber { get; set; }
        DateTime U_BnInDate { get; set; }
        DateTime U_BnMnfDate { get; set; }
        DateTime U_BnExpDate { get; set; }
        DateTime U_BnExpTime { get; set; }
        DateTime U_BnWExpDate { get; set; }
        DateTime U_BnConsDate { get; set; }
        DateTime U_BnWConsDate { get; set; }
        DateTime U_BnInspDate { get; set; }
        DateTime U_BnLInspDate { get; set; }
        DateTime U_BnNInspDate { get; set; }
        BatchStatus U_BnStatus { get; set; }
        QCStatus U_BnQCStatus { get; set; }
        string U_BnNotes { get; set; }

        string U_SupNumber { get; set; }
        string U_Remarks { get; set; }
        DateTime U_BestBefDate { get; set; }
        string U_Origin { get; set; }
        string U_Location { get; set; }

        /// <summary>
        /// Read-only flag that is excluded from property mapping.
        /// </summary>
        [AppEnginePropertyIgnore]
        bool DS_IsLicensePlate { get; }
    }
}
