/*
 * Holds one vendor row under a preferred-vendor record, keyed by U_LineNum, with a nullable
 * default flag, percentage and start and end dates.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PreferredVendors
{
    /// <summary>
    /// Represents the Preferred Vendor line associated with Preferred Vendor.
    /// </summary>
    public class PreferredVendorsRows : AppEngineUdo, ICloneable

    {

    public string U_ItemCode { get; set; }

    public string U_VendorCode { get; set; }

    public YesNoType? U_IsDefault { get; set; }

    /// <summary>
    /// The percentage is a nullable double, and the class places no range or total on it.
    /// </summary>
    public double? U_Percentage { get; set; }

    public DateTime? U_StartDate { get; set; }

    /// <summary>
    /// The start and end dates are independent nullables; no ordering between them is checked here.
    /// </summary>
    public DateTime? U_EndDate { get; set; }

   [Key]
  [ReadOnly(true)]
  public int U_LineNum { get; set; }

    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PreferredVendorsRows Clone()
    { 
        return (PreferredVendorsRows)this.MemberwiseClone();
    }
    }
}
