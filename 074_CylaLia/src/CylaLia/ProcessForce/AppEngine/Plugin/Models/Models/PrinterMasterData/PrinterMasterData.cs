/*
 * Holds one printer record keyed by a ReadOnly Code, with printer name, address and code strings
 * beside the ReadOnly bookkeeping fields. Clone returns a shallow copy, which is complete for the
 * declared fields since they are strings and ints.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PrinterMasterData
{
    public class PrinterMasterData : AppEngineUdo, ICloneable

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

  public string U_PrinterName { get; set; }

  public string U_PrinterAddress { get; set; }

  /// <summary>
  /// U_PrinterCode is an editable string separate from the key Code; nothing here ties the two
  /// together.
  /// </summary>
  public string U_PrinterCode { get; set; }

    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PrinterMasterData Clone()
    { 
        return (PrinterMasterData)this.MemberwiseClone();
    }
    }
}
