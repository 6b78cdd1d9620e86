/*
 * Models a pick-receipt header with the same shape as the pick-list header: DocEntry key, ReadOnly
 * numbering and Status, editable date, remarks, employee and reference fields, and a nullable
 * PickStatus. Its contained RequiredItems list holds PickReceiptRequiredItems, which in turn
 * contain picked items and bin allocations. Clone copies shallowly, so nested lists are shared.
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
    /// UDO for Pick Receipt
    /// </summary>
    public class PickReceipt : AppEngineUdo, ICloneable

    {

   [Key]
  [ReadOnly(true)]
  public int DocEntry { get; set; }

  [ReadOnly(true)]
  public int DocNum { get; set; }

  [ReadOnly(true)]
  public int Period { get; set; }

  [ReadOnly(true)]
  public int Instance { get; set; }

  public int? Series { get; set; }

  [ReadOnly(true)]
  public string Object { get; set; }

  [ReadOnly(true)]
  public int LogInst { get; set; }

  [ReadOnly(true)]
  public int UserSign { get; set; }

    /// <summary>
    /// 'C' Canceled Status
    /// 'O' Open Status
    /// 
    /// </summary>
  [ReadOnly(true)]
  public string Status { get; set; }

  public DateTime? U_Date { get; set; }

  public string U_Remarks { get; set; }

  public int? U_Employee { get; set; }

  public string U_Ref2 { get; set; }

  /// <summary>
  /// This editable nullable PickStatus is kept apart from the ReadOnly string Status, so a caller
  /// may leave it null.
  /// </summary>
  public PickStatus? U_Status { get; set; }

    [Contained]
    public List<PickReceiptRequiredItems> RequiredItems { get; set; } 


    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PickReceipt Clone()
    { 
        return (PickReceipt)this.MemberwiseClone();
    }
    }
}
