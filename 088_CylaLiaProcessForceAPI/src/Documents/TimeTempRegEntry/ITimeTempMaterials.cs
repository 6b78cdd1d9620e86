/*
 * Declares the material lines of a time registration entry, each pointing at a target document
 * through U_DocType, U_TargetEntry and U_TargetNumber.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.TimeTempRegEntry
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TimeTempEntr")]
    public interface ITimeTempMaterials : IUDOChildBean, IEnumerable<ITimeTempMaterials>
    {
        string U_DocType { get; set; }
        int U_TargetEntry { get; set; }
        int U_TargetNumber { get; set; }
    }
}
