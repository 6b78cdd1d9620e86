/*
 * Declares the Team user-defined object. It is a header keyed by Code, with read-only system and
 * audit fields, editable U_ fields, and a Members collection of ITeamMembers lines. Only the U_
 * properties and Members have setters; Code, Name and the audit fields can only be read.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Team
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "Team", TableName = "@CT_PF_OTEM", ObjectCode = "CT_PF_Team", UDOVersion = "UDO_10")]
    public interface ITeam : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)] string Code { get; }
        string Name { get; }
        int DocEntry { get; }
        string Canceled { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }
        [AppEnginePropertyIgnore] DateTime CreateDate { get; }
        [AppEnginePropertyIgnore] DateTime CreateTime { get; }
        [AppEnginePropertyIgnore] DateTime UpdateDate { get; }
        [AppEnginePropertyIgnore] DateTime UpdateTime { get; }
        [AppEnginePropertyIgnore] string DataSource { get; }

        [AppEngineProperty(Required = true)]
        string U_TeamCode { get; set; }

        string U_TeamName { get; set; }
        int U_TeamChargehandId { get; set; }
        DateTime U_TeamDate { get; set; }
        string U_ShfCode { get; set; }
        string U_Remarks { get; set; }

        /// <summary>
        /// The DS_ chargehand name properties are get-only, so callers change U_TeamChargehandId
        /// rather than these names.
        /// </summary>
        string DS_ChargehandFirstName { get;}
        string DS_ChargehandLastName { get;}
        string DS_ChargehandFullName { get;}



        ITeamMembers Members { get; set; }
    }
}
