/*
 * Keyed record pairing a ReadOnly Code and Name with a nullable OverheadType in U_Type, where null
 * means no type was set. Clone returns a shallow copy.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OverheadTypes
{
    public class OverheadTypes : AppEngineUdo, ICloneable

    {

   [Key]
  [ReadOnly(true)]
  public string Code { get; set; }

  [ReadOnly(true)]
  public string Name { get; set; }

  public OverheadType? U_Type { get; set; }

    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public OverheadTypes Clone()
    { 
        return (OverheadTypes)this.MemberwiseClone();
    }
    }
}
