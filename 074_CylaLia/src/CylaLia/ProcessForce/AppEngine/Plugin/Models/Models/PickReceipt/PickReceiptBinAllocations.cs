/*
 * Represents a bin allocation under a receipted item, with an optional bin entry and quantity,
 * keyed by U_LineNum. Unlike the pick-list version, it has no DocEntry field. Clone is shallow.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt
{
    public class PickReceiptBinAllocations : AppEngineUdo, ICloneable

    {

    public int? U_BinAbsEntry { get; set; }

    /// <summary>
    /// Null means no quantity was given, which is not the same as 0.
    /// </summary>
    public double? U_Quantity { get; set; }

   [Key]
  [ReadOnly(true)]
  public int U_LineNum { get; set; }

    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PickReceiptBinAllocations Clone()
    { 
        return (PickReceiptBinAllocations)this.MemberwiseClone();
    }
    }
}
