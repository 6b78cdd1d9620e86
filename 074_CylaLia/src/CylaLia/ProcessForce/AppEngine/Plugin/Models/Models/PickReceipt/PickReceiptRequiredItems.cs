/*
 * Represents a required-item line of a pick receipt, keyed by U_LineNum, with quantity, warehouse,
 * base-document, accounting, revision, price and classification fields. It contains the
 * PickReceiptPickedItems recorded against it. It mirrors the pick-list required line, but tracks a
 * ReadOnly U_ReceiptedQty instead of an issued quantity and has no DocEntry. Clone is shallow and
 * shares the PickedItems list.
 */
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
    /// List of required items for pick-list record
    /// </summary>
    public class PickReceiptRequiredItems : AppEngineUdo, ICloneable

    {

  public string U_DocType { get; set; }

  public string U_BPCode { get; set; }

  public string U_ItemCode { get; set; }

  public double? U_PlannedQty { get; set; }

    /// <summary>
    /// U_ReceiptedQty is non-nullable and ReadOnly, so it reads 0 until set, while the planned and
    /// picked quantities next to it may be null.
    /// </summary>
    [ReadOnly(true)]
    public double U_ReceiptedQty { get; set; }

  public double? U_PickedQty { get; set; }

  public string U_SrcWhsCode { get; set; }

  public string U_DstWhsCode { get; set; }

  public string U_OcrCode { get; set; }

  public string U_OcrCode2 { get; set; }

  public string U_OcrCode3 { get; set; }

  public string U_OcrCode4 { get; set; }

  public string U_OcrCode5 { get; set; }

  public string U_Project { get; set; }

  public string U_AccCode { get; set; }

  public string U_BaseType { get; set; }

  public int? U_BaseEntry { get; set; }

  public int? U_BaseLineNo { get; set; }

  public string U_BaseRef { get; set; }

  public int? U_RefLine { get; set; }

  public string U_RevisionCode { get; set; }

  public double? U_Price { get; set; }

  public string U_Classification { get; set; }

  /// <summary>
  /// Null here is distinct from every YesNoType value.
  /// </summary>
  public YesNoType? U_HandAssigned { get; set; }

  [ReadOnly(true)]
  public string U_OprCode { get; set; }

  public string U_SuppRef { get; set; }

   [Key]
  [ReadOnly(true)]
  public int U_LineNum { get; set; }

    [Contained]
    public List<PickReceiptPickedItems> PickedItems { get; set; } 


    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PickReceiptRequiredItems Clone()
    { 
        return (PickReceiptRequiredItems)this.MemberwiseClone();
    }
    }
}
