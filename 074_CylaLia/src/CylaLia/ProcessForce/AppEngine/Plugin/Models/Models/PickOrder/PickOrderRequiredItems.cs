/*
 * Represents a required-item line of a pick list, with item, quantity, warehouse, base-document
 * and accounting fields, keyed by U_LineNum. It contains the PickedItems recorded against it.
 * Clone is shallow, so the copy shares the PickedItems list and everything nested in it.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.Collections.Generic;
using Microsoft.AspNet.OData.Builder;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder
{
    /// <summary>
    /// List of required items for pick-list record
    /// </summary>
    public class PickOrderRequiredItems : AppEngineUdo, ICloneable

    {

   [ReadOnly(true)]
  public int DocEntry { get; set; }

  public string U_DocType { get; set; }

  public string U_BPCode { get; set; }

  public string U_ItemCode { get; set; }

  public string U_Revision { get; set; }

  /// <summary>
  /// Planned and picked quantities are nullable and editable, while U_IssuedQty is a ReadOnly
  /// non-nullable double that reads 0 when never set.
  /// </summary>
  public double? U_PlannedQty { get; set; }

    [ReadOnly(true)]
    public double U_IssuedQty { get; set; }

  public double? U_PickedQty { get; set; }

  public string U_SrcWhsCode { get; set; }

  public string U_DstWhsCode { get; set; }

  /// <summary>
  /// Five parallel string codes, U_OcrCode to U_OcrCode5, are each set or left null independently.
  /// </summary>
  public string U_OcrCode { get; set; }

  public string U_OcrCode2 { get; set; }

  public string U_OcrCode3 { get; set; }

  public string U_OcrCode4 { get; set; }

  public string U_OcrCode5 { get; set; }

    /// <summary>
    /// Manual Quantity (MQ) has no effect on this amount
    /// </summary>
  [ReadOnly(true)]
  public double U_SubRatio { get; set; }

  public string U_Project { get; set; }

  public string U_AccCode { get; set; }

  public string U_BaseType { get; set; }

  /// <summary>
  /// The base reference ints are nullable, so an unset reference stays null instead of 0.
  /// </summary>
  public int? U_BaseEntry { get; set; }

  public int? U_BaseLineNo { get; set; }

  public int? U_RefLine { get; set; }

  public string U_BaseRef { get; set; }

  [ReadOnly(true)]
  public string U_OprCode { get; set; }

   [Key]
  [ReadOnly(true)]
  public int U_LineNum { get; set; }

    [Contained]
    public List<PickOrderPickedItems> PickedItems { get; set; } 


    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PickOrderRequiredItems Clone()
    { 
        return (PickOrderRequiredItems)this.MemberwiseClone();
    }
    }
}
