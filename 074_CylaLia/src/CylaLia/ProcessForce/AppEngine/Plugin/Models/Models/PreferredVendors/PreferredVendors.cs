/*
 * Models a preferred-vendor header keyed by a ReadOnly Code, tied to one item by U_ItemCode and
 * containing vendor Rows. Clone is shallow, so the copy shares the Rows list with the original.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.Collections.Generic;
using Microsoft.AspNet.OData.Builder;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PreferredVendors
{
    public class PreferredVendors : AppEngineUdo, ICloneable

    {

   [Key]
  [ReadOnly(true)]
  public string Code { get; set; }

  [ReadOnly(true)]
  public string Name { get; set; }

  [ReadOnly(true)]
  public int DocEntry { get; set; }

  [ReadOnly(true)]
  public string Object { get; set; }

  [ReadOnly(true)]
  public int LogInst { get; set; }

  [ReadOnly(true)]
  public int UserSign { get; set; }

  [ReadOnly(true)]
  public string U_PFVersion { get; set; }

  [ReadOnly(true)]
  public string U_PFDBVersion { get; set; }

  /// <summary>
  /// Each row also carries its own U_ItemCode; nothing here keeps it equal to this header value.
  /// </summary>
  public string U_ItemCode { get; set; }

    [Contained]
    public List<PreferredVendorsRows> Rows { get; set; } 


    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PreferredVendors Clone()
    { 
        return (PreferredVendors)this.MemberwiseClone();
    }
    }
}
