/*
 * Configures an OData controller for ClosingCode entities under the ClosingCode route prefix. It
 * does this by overriding four settings of the generic base controller with constants: the table
 * name, the key column, the object type and the UDO version.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ClosingCode;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.ClosingCode;
using System.Web;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.API;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.Security.Authentication;
using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// The route prefix uses the same text as the ObjectType value, so the URL segment and the
    /// object type match.
    /// </summary>
    [ODataRoutePrefix("ClosingCode")]
    public class ClosingCodeController
        : ProcessForceODataController<ClosingCode, IClosingCode, string>
    {
        protected override string TableName
        {
            get
            {
                return "@CT_PF_OCCD";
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
                return "ClosingCode";
            }
        }

        /// <summary>
        /// This always returns v11.
        /// </summary>
        protected override eUDOVersion UDOVersion
        {
            get
            {
                return eUDOVersion.v11;
            }
        }
    }
}
