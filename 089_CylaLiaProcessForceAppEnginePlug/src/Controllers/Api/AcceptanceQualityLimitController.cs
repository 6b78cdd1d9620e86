/*
 * Exposes the user table "@CT_PF_OAQL" as a string-keyed REST resource by filling in the four
 * settings that the shared generic base controller reads on every request: table, key column,
 * object type name and UDO version.
 */
using System;
using System.Web;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Tools;
using Dto = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using BLL = CylaLia.ProcessForce.API.Documents.QualityControl.AcceptanceQualityLimit;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class AcceptanceQualityLimitController : ProcessForceController<Dto.AcceptanceQualityLimit.AcceptanceQualityLimit, BLL.IAcceptanceQualityLimit, string>
    {
        protected override string TableName { get; } = "@CT_PF_OAQL";
        protected override string KeyName { get; } = "Code";
        protected override string ObjectType { get; } = "AcceptanceQualityLimit";
        /// <summary>
        /// Single makes the list endpoint load all records in one bulk converter call instead of
        /// one lookup per key.
        /// </summary>
        protected override eUDOVersion UDOVersion { get; } = eUDOVersion.Single;
        public AcceptanceQualityLimitController()
        {
        }
    }
}
