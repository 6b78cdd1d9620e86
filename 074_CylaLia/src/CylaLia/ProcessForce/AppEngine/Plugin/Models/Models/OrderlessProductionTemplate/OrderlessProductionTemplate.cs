/*
 * Models an orderless production template keyed by a string Code, with a remarks string, an
 * optional date and a contained list of OrderlessProductionTemplateLines.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.Collections.Generic;
using Microsoft.AspNet.OData.Builder;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OrderlessProductionTemplate
{
    /// <summary>
    /// UDO for Orderless Production Template
    /// </summary>
    public class OrderlessProductionTemplate : AppEngineUdo, ICloneable

    {

   /// <summary>
   /// Code is the key but, unlike DocEntry and the other bookkeeping fields, carries no ReadOnly
   /// marker, so consumers see it as something the caller supplies.
   /// </summary>
   [Key]
  public string Code { get; set; }

  public string Name { get; set; }

  [ReadOnly(true)]
  public int DocEntry { get; set; }

  [ReadOnly(true)]
  public string Object { get; set; }

  [ReadOnly(true)]
  public int LogInst { get; set; }

  [ReadOnly(true)]
  public int UserSign { get; set; }

  public string U_Remarks { get; set; }

  public DateTime? U_Date { get; set; }

    [Contained]
    public List<OrderlessProductionTemplateLines> Lines { get; set; } 


    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    /// <summary>
    /// The copy is shallow, so the Lines list reference is shared with the original.
    /// </summary>
    public OrderlessProductionTemplate Clone()
    { 
        return (OrderlessProductionTemplate)this.MemberwiseClone();
    }
    }
}
