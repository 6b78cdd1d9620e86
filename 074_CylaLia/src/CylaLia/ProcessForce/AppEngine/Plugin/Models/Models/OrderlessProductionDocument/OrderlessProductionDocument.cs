/*
 * Models an orderless production document header keyed by DocEntry, with numbering, Status and
 * user fields, and owns a contained list of OrderlessProductionDocumentLines. Both Clone methods
 * make a shallow MemberwiseClone copy, so the clone and the original point at the same Lines list.
 * Adding or removing a line through one is seen by the other unless the list is replaced first.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.Collections.Generic;
using Microsoft.AspNet.OData.Builder;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderlessProductionDocument
{
    /// <summary>
    /// UDO for Orderless Production Document
    /// </summary>
    public class OrderlessProductionDocument : AppEngineUdo, ICloneable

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

  /// <summary>
  /// Series is nullable and writable, unlike the numbering fields around it, so it can be left
  /// unset.
  /// </summary>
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

  public string U_Remarks { get; set; }

  public string U_TemplateCode { get; set; }

  public DateTime? U_PostingDate { get; set; }

  public DateTime? U_Date { get; set; }

  public string U_Shift { get; set; }

    [Contained]
    public List<OrderlessProductionDocumentLines> Lines { get; set; } 


    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public OrderlessProductionDocument Clone()
    { 
        return (OrderlessProductionDocument)this.MemberwiseClone();
    }
    }
}
