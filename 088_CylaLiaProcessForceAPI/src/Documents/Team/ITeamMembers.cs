/*
 * Declares one member line of a Team, tied to its team by U_TeamCode and to an employee by the int
 * U_EmpId. The type also enumerates ITeamMembers, so one instance serves as both a line and the
 * line collection.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Team
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TEM1_CODE")]
    public interface ITeamMembers : IUDOChildBean, IEnumerable<ITeamMembers>
    {
        [AppEnginePropertyIgnore] string Code { get; }
        int LineId { get; }
        [AppEnginePropertyIgnore] string Object { get; }
        [AppEnginePropertyIgnore] int LogInst { get; }

        [AppEngineProperty(Required = true)]
        string U_TeamCode { get; set; }

        int U_EmpId { get; set; }
        string U_Remarks { get; set; }

        string DS_MemberFirstName { get; }
        string DS_MemberLastName { get; }

    }
}
