/*
 * Exposes wordbook records through OData under the "Wordbook" route prefix. It overrides only the
 * four settings that the generic base controller reads. The generic arguments pair the Wordbook
 * model with the IWordbook document interface and make string the entity key type, which matches
 * the "Code" key column.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Wordbook;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Services;
using CylaLia.ProcessForce.API.Core;
using Newtonsoft.Json;
using StructureMap;
using StructureMap.Attributes;
using System.Web;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using pfAPIDocs = CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("Wordbook")]
    public class WordbookController : ProcessForceODataController<Wordbook, pfAPIDocs.Wordbook.IWordbook, string>
    {
        protected override string TableName
        {
            get
            {
                return "@CT_PF_OWRD";
            }
        }
        protected override string KeyName
        {
            get
            {
                return "Code";
            }
        }
        protected override string ObjectType
        {
            get
            {
                return "Wordbook";
            }
        }
        protected override eUDOVersion UDOVersion
        {
            get
            {
                // Returns eUDOVersion.Undefinded, which differs from the
                // ProductionControllerVersion returned by the other controllers in this document.
                return eUDOVersion.Undefinded;
            }
        }
    }
}
