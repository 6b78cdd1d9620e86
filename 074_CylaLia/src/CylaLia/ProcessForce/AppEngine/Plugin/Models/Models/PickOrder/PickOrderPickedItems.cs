/*
 * Represents a picked-item line of a pick list, nested under a required item and itself containing
 * BinAllocations. It records item, revision, serial and batch numbers, quantity and license-plate
 * references, and is keyed by U_LineNum. Clone copies shallowly, so the clone shares the
 * BinAllocations list with the original.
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
    /// List of issued items for pick-list record
    /// </summary>
    public class PickOrderPickedItems : AppEngineUdo, ICloneable

    {

    [ReadOnly(true)]
    public int DocEntry { get; set; }

    public string U_ItemCode { get; set; }

    public string U_Revision { get; set; }

    public int? U_LicPlateItemCode { get; set; }

    public string U_Issued { get; set; }

    /// <summary>
    /// U_SnSysNumber is a nullable int, while the other serial fields are strings.
    /// </summary>
    public int? U_SnSysNumber { get; set; }

    public string U_SnDistNumber { get; set; }

    public string U_SnMnfNumber { get; set; }

    public string U_SnLotNumber { get; set; }

    public string U_BnDistNumber { get; set; }

    /// <summary>
    /// The quantity is nullable, so null stands apart from an explicit quantity of 0.
    /// </summary>
    public double? U_Quantity { get; set; }

    /// <summary>
    /// Reference code for License Plate
    /// </summary>
    public string U_LplCode { get; set; }

    /// <summary>
    /// Complete structure of the License Plate
    /// </summary>
    public string U_LplsPath { get; set; }

   [Key]
  [ReadOnly(true)]
  public int U_LineNum { get; set; }

    [Contained]
    public List<PickOrderBinAllocations> BinAllocations { get; set; } 


    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PickOrderPickedItems Clone()
    { 
        return (PickOrderPickedItems)this.MemberwiseClone();
    }
    }
}
