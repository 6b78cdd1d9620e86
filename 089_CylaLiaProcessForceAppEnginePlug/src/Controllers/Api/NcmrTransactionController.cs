/*
 * Binds the NcmrTransaction model and INcmrTransaction interface to the generic
 * ProcessForceController base with an int key. DocEntry is the key field and the UDO version is
 * v2.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.NcmrTransaction;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class NcmrTransactionController : ProcessForceController<NcmrTransaction, INcmrTransaction, int>
    {

        protected override string TableName => "@CT_PF_ONTR";
        /// <summary>
        /// DocEntry as key name matches the int key type in the base class arguments.
        /// </summary>
        protected override string KeyName => "DocEntry";
        protected override string ObjectType => "NcmrTransaction";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
