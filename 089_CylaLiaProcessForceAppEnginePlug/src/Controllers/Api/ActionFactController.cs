/*
 * Exposes "@CT_PF_OFCT" records as a REST resource through the generic base controller, with an
 * integer key, so route keys bind as int.
 */
using System;
using System.Web;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Tools;
using Dto = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using BLL = CylaLia.ProcessForce.API.Documents._Other_.ActionFacts;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ActionFactController : ProcessForceController<Dto.ActionFacts.ActionFact, BLL.IActionFact, int>
    {
        protected override string TableName { get; } = "@CT_PF_OFCT";
        protected override string KeyName { get; } = "Code";
        /// <summary>
        /// Parsed case-insensitively into an ObjectTypes value each time the base controller
        /// creates an object.
        /// </summary>
        protected override string ObjectType { get; } = "ActionFact";
        protected override eUDOVersion UDOVersion { get; } = eUDOVersion.Single;
        public ActionFactController()
        {
        }
    }
}
