/*
 * Publishes the TempTables entity under the OData route prefix "TempTables" by deriving from the
 * generic ProcessForce OData controller. Its only code is a set of overrides: the backing table,
 * the key column, the object type and the UDO version. The third type argument, int, is the
 * controller's key type.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Documents.Other.TempTablesManager;
using CylaLia.ProcessForce.API.Core;
using Microsoft.OData.Edm;
using ProcessForceEntity = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TempTablesManager.TempTables;
using Microsoft.AspNet.OData.Routing;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Builder;
using Microsoft.AspNet.OData.Formatter;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Query.Expressions;
using Microsoft.AspNet.OData.Query.Validators;
using Microsoft.AspNet.OData.Extensions;
using Microsoft.AspNet.OData.Batch;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using System.Web.UI;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("TempTables")]
    public class TempTablesController : ProcessForceODataController<ProcessForceEntity, ITempTables, int>
    {
        protected override string TableName
        {
            get
            {
                // Name of the table that backs this entity.
                return "@CT_PF_OTTM";
            }
        }
        /// <summary>
        /// The key column is Code, and the generic key type for this controller is int rather than
        /// string.
        /// </summary>
        protected override string KeyName => "Code";
        protected override string ObjectType => "TempTables";
        protected override eUDOVersion UDOVersion => eUDOVersion.AdvancedUDO;
    }
}
