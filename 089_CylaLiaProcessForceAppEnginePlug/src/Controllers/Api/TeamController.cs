/*
 * Attaches the team document and its interface to the ProcessForceController base through
 * overrides for table, key column, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Team;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class TeamController : ProcessForceController<Team, ITeam, string>
    {
        protected override string TableName => "@CT_PF_OTEM";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Team";

        /// <summary>
        /// Teams use the 2008 UDO version.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2008;
    }
}
