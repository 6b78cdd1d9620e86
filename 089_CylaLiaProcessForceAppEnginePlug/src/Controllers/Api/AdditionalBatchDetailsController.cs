/*
 * Exposes "@CT_PF_OABT" records as a string-keyed REST resource through the generic base
 * controller, which reads the table, key column, object type name and UDO version set here.
 */
using System;
using System.Web;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Tools;
using Dto = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using BLL = CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class AdditionalBatchDetailsController : ProcessForceController<Dto.AdditionalBatchDetails.AdditionalBatchDetails, BLL.IAdditionalBatchDetails, string>
    {
        /// <summary>
        /// Used with KeyName only by the list query, which reads every key from this table before
        /// the records are loaded.
        /// </summary>
        protected override string TableName { get; } = "@CT_PF_OABT";
        protected override string KeyName { get; } = "Code";
        protected override string ObjectType { get; } = "AdditionalBatchDetails";
        protected override eUDOVersion UDOVersion { get; } = eUDOVersion.Single;
        public AdditionalBatchDetailsController()
        {
        }
    }
}
