/*
 * Exposes the Label user-defined object through the generic ProcessForce OData controller, which
 * gets its table, key field, object type and UDO version from the overrides below.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Label;
    using CylaLia.ProcessForce.API.Documents.Label;
    using Microsoft.AspNet.OData.Routing;

    [ODataRoutePrefix("Label")]
    public class LabelController : ProcessForceODataController<Label, ILabel, string>
    {
        /// <summary>
        /// Name of the table that backs this object, handed to the base controller.
        /// </summary>
        protected override string TableName
        {
            get { return "@CT_PF_OLAB"; }
        }

        protected override string KeyName
        {
            get
            {
                return "Code";
            }
        }

        /// <summary>
        /// Object type name, handed to the base controller.
        /// </summary>
        protected override string ObjectType
        {
            get { return "Label"; }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.Parent; }
        }
    }
}
