/*
 * Models a pick-list header keyed by DocEntry, with ReadOnly numbering and Status, editable date,
 * remarks, employee and reference fields, and a nullable PickStatus. The contained RequiredItems
 * list itself contains picked items, which contain bin allocations. Clone is shallow, so a copy
 * shares the RequiredItems list and every nested object with the original.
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
    /// UDO for Pick List
    /// </summary>
    public class PickOrder : AppEngineUdo, ICloneable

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
  /// This editable nullable PickStatus is kept apart from the ReadOnly Status string above.
  /// </summary>
  public PickStatus? U_Status { get; set; }

    [Contained]
    public List<PickOrderRequiredItems> RequiredItems { get; set; } 


    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PickOrder Clone()
    { 
        return (PickOrder)this.MemberwiseClone();
    }
    }
}
