/*
 * Binds the PreferredVendors model and IPreferredVendors interface to the generic
 * ProcessForceController base with a string key. It supplies the Code key field and UDO version v1
 * and adds no actions.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PreferredVendors;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class PreferredVendorsController : ProcessForceController<PreferredVendors, IPreferredVendors, string>
    {
        protected override string TableName => "@CT_PF_OPVR";
        protected override string KeyName => "Code";
        protected override string ObjectType => "PreferredVendors";
        protected override eUDOVersion UDOVersion => eUDOVersion.v1;
        
    }
}
