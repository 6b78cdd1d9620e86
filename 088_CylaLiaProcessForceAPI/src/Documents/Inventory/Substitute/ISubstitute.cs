/*
 * Declares the substitute header in @CT_PF_OSIT under object code CT_PF_Substitutes. It holds a
 * settable master key Code, a Name and remarks, and owns one collection of revision rows and one
 * of BOM configuration rows.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;
namespace CylaLia.ProcessForce.API.Documents.Inventory.Substitute
{
  [AppEngineUDOBean(Ignore = false, ObjectType = "Substitute", ObjectCode = "CT_PF_Substitutes", TableName = "@CT_PF_OSIT")]
  public interface ISubstitute : IUDOBean, IDisposable
  {
    [AppEngineProperty(IsMasterKey = true)]
    string Code { get; set; }
    string Name { get; set; }
    string U_Remarks { get; set; }

    ISubstituteRevision Revisions { get; set; }
    ISubstituteBomConfiguration BomConfigurations { get; set; }
  }
}
