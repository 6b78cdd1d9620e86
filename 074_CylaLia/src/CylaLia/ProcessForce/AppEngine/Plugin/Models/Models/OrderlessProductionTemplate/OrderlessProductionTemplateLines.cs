/*
 * Holds one line of an orderless production template, identified by U_LineNum and holding several
 * string codes plus an optional U_BaseLine reference.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderlessProductionTemplate
{
    public class OrderlessProductionTemplateLines : AppEngineUdo, ICloneable

    {

   [ReadOnly(true)]
  public string Object { get; set; }

  public string U_ItemCode { get; set; }

  public string U_RevCode { get; set; }

  public string U_RtgCode { get; set; }

  public string U_ItemType { get; set; }

  public string U_BomCode { get; set; }

  public int? U_BaseLine { get; set; }

   /// <summary>
   /// The line key sits on U_LineNum and is marked ReadOnly; as a plain int, an unset line number
   /// reads as 0.
   /// </summary>
   [Key]
  [ReadOnly(true)]
  public int U_LineNum { get; set; }

    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public OrderlessProductionTemplateLines Clone()
    { 
        return (OrderlessProductionTemplateLines)this.MemberwiseClone();
    }
    }
}
