/*
 * Exposes the ItemText user-defined object through the generic ProcessForce OData controller,
 * which gets its table, key field, object type and UDO version from the overrides here.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemText;
    using CylaLia.ProcessForce.API.Documents.ItemText;
    using Microsoft.AspNet.OData.Routing;

    [ODataRoutePrefix("ItemText")]
    public class ItemTextController : ProcessForceODataController<ItemText, IItemText, string>
    {
        /// <summary>
        /// Name of the table that backs this object, handed to the base controller.
        /// </summary>
        protected override string TableName
        {
            get { return "@CT_PF_OITX"; }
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
            get { return "ItemText"; }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.Parent; }
        }
    }
}
