/*
 * Holds one order-recommendation record keyed by a string Code. Its bookkeeping fields are marked
 * ReadOnly, and its user fields are strings or nullable ints; the record copies itself through two
 * Clone entry points.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderRecommendation
{
    public class OrderRecommendation : AppEngineUdo, ICloneable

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

  public string U_PFVersion { get; set; }

  public string U_PFDBVersion { get; set; }

  public int? U_OrdRcmDocNo { get; set; }

  public string U_CardCode { get; set; }

    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    /// <summary>
    /// The typed Clone saves callers a cast and, like the interface version, is shallow. That costs
    /// nothing here, because every field declared in this class is a value type or an immutable
    /// string.
    /// </summary>
    public OrderRecommendation Clone()
    { 
        return (OrderRecommendation)this.MemberwiseClone();
    }
    }
}
