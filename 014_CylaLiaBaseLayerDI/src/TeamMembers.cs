/*
 * Member lines of a team, chosen with SetCurrentLine: EmployeeID and RoleInTeam are settable, and
 * TeamID is get-only.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TeamMembers : IBaseSap, IDisposable
    {
        UserFields UserFields { get; }

        int Count { get; }

        int TeamID { get; }

        int EmployeeID { get; set; }

        BoRoleInTeam RoleInTeam { get; set; }

        void SetCurrentLine(int LineNum);

        void Add();
    }
}
