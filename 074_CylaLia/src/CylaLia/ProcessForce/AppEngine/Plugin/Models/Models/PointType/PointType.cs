/*
 * A record keyed by a writable string Code, with name, description and class-code strings and no
 * ReadOnly bookkeeping fields. Clone makes a shallow copy, which is complete here since all
 * declared fields are strings.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using Microsoft.AspNet.OData.Builder;

using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PointType
{
    public class PointType : AppEngineUdo, ICloneable

    {

   [Key]
  public string Code { get; set; }

  public string Name { get; set; }

  public string U_Description { get; set; }

  public string U_ClassCode { get; set; }

    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PointType Clone()
    { 
        return (PointType)this.MemberwiseClone();
    }
    }
}
