using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.Collections.Generic;
using Microsoft.AspNet.OData.Builder;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt
{
    /// <summary>
    /// List of receipted items for pick-list record
    /// </summary>
    public class PickReceiptPickedItems : AppEngineUdo, ICloneable

    {

    public string U_ItemCode { get; set; }

    public int? U_LicPlateItemCode { get; set; }

    public string U_Revision { get; set; }

    public string U_Receipted { get; set; }

    /// <summary>
    /// The U_Sn fields describe a serial number and the U_Bn fields describe a batch; this type
    /// does not enforce that only one group is filled.
    /// </summary>
    public int? U_SnSysNumber { get; set; }

    public string U_SnDistNumber { get; set; }

    public string U_SnMnfNumber { get; set; }

    public string U_SnLotNumber { get; set; }

    /// <summary>
    /// Reference code for License Plate
    /// </summary>
    public string U_LplCode { get; set; }

    /// <summary>
    /// Complete structure of the License Plate
    /// </summary>
    public string U_LplsPath { get; set; }

    /// <summary>
    /// Identity Number of the Batch
    /// </summary>
    public string U_BnDistNumber { get; set; }

    /// <summary>
    /// Quantity
    /// </summary>
    public double? U_Quantity { get; set; }

    /// <summary>
    /// Serial Number of the Batch assigned by the Manufacturer
    /// </summary>
    public string U_BnMnfSerial { get; set; }

    /// <summary>
    /// Lot Number of the Batch
    /// </summary>
    public string U_BnLotNumber { get; set; }

    public DateTime? U_BnInDate { get; set; }

    public DateTime? U_BnMnfDate { get; set; }

    public DateTime? U_BnExpDate { get; set; }

    /// <summary>
    /// Expiry date and expiry time are kept in separate nullable DateTime fields.
    /// </summary>
    public DateTime? U_BnExpTime { get; set; }

    public DateTime? U_BnWExpDate { get; set; }

    public DateTime? U_BnConsDate { get; set; }

    public DateTime? U_BnWConsDate { get; set; }

    public DateTime? U_BnInspDate { get; set; }

    public DateTime? U_BnLInspDate { get; set; }

    public DateTime? U_BnNInspDate { get; set; }

    public BatchStatus? U_BnStatus { get; set; }

    public QCStatus? U_BnQCStatus { get; set; }

    public string U_BnNotes { get; set; }

    public string U_SupNumber { get; set; }

    public string U_Remarks { get; set; }

    public DateTime? U_BestBefDate { get; set; }

    public string U_Origin { get; set; }

    public string U_Location { get; set; }

   /// <summary>
   /// U_LineNum is the read-only key within the parent's PickedItems.
   /// </summary>
   [Key]
  [ReadOnly(true)]
  public int U_LineNum { get; set; }

    /// <summary>
    /// Contained allocations sit under this picked item; their quantities are not checked against
    /// U_Quantity here.
    /// </summary>
    [Contained]
    public List<PickReceiptBinAllocations> BinAllocations { get; set; } 


    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PickReceiptPickedItems Clone()
    { 
        // Shallow copy, so BinAllocations is the same list in both objects.
        return (PickReceiptPickedItems)this.MemberwiseClone();
    }
    }
}
