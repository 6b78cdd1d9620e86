/*
 * Holds one log entry keyed by a ReadOnly string Code, with a nullable employee id, login and
 * activity strings, a nullable YesNoType flag and separate nullable date and time values. Clone
 * returns a shallow copy.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PDCLog
{
    public class PDCLog : AppEngineUdo, ICloneable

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
  public int UserSign { get; set; }

  public int? U_EmplID { get; set; }

  public string U_PDCLogin { get; set; }

  public string U_ActType { get; set; }

  /// <summary>
  /// Null here is a state of its own, distinct from any YesNoType value, so readers must handle it.
  /// </summary>
  public YesNoType? U_DirAcces { get; set; }

  public string U_Client { get; set; }

  public string U_User { get; set; }

  public int? U_SAPUSerID { get; set; }

  public DateTime? U_Date { get; set; }

  public DateTime? U_Time { get; set; }

    object ICloneable.Clone()
    {
        return MemberwiseClone();
    }


    public PDCLog Clone()
    { 
        return (PDCLog)this.MemberwiseClone();
    }
    }
}
