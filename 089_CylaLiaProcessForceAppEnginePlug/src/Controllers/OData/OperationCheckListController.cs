/*
 * Exposes operation check-list records over OData under the "OperationCheckList" route prefix. It
 * derives from the same generic base controller as the nutrient controller, with its own model,
 * interface, table and UDO version, and reads string keys from the Code column.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationCheckList;
using CylaLia.ProcessForce.API.Documents.OperationCheckList;
using System.Net.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("OperationCheckList")]
    public class OperationCheckListController : ProcessForceODataController<OperationCheckList, IOperationCheckList, string>
    {
        #region Overrides of ODataController

        protected override string TableName => "@CT_PF_OOCH";

        protected override string KeyName => "Code";

        protected override string ObjectType => "OperationCheckList";

        /// <summary>
        /// Set per controller: Version2 here, while the nutrient controller uses Version1.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.Version2;

        #endregion
    }
}
