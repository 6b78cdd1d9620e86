/*
 * Represents a bin allocation under a picked item of a pick list, with an optional bin entry and
 * quantity, a ReadOnly DocEntry and the U_LineNum key. Clone is a shallow copy.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder
{
    public class PickOrderBinAllocations : AppEngineUdo, ICloneable

    {

    [ReadOnly(true)]
    public int DocEntry { get; set; }

    public int? U_BinAbsEntry { get; set; }

    /// <summary>
    /// The quantity is nullable, so an absent quantity stays null rather than reading as 0.
    /// </summary>
    public double? U_Quantity { get; set; }

   [Key]
  [ReadOnly(true)]
  public int U_LineNum { get; set; }

    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PickOrderBinAllocations Clone()
    { 
        return (PickOrderBinAllocations)this.MemberwiseClone();
    }
    }
}
