/*
 * Exposes the ItemTextGroup user-defined object through the generic ProcessForce OData controller,
 * which gets its table, key field, object type and UDO version from the overrides below.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemTextGroup;
    using CylaLia.ProcessForce.API.Documents.ItemTextGroup;
    using Microsoft.AspNet.OData.Routing;

    [ODataRoutePrefix("ItemTextGroup")]
    public class ItemTextGroupController : ProcessForceODataController<ItemTextGroup, IItemTextGroup, string>
    {
        /// <summary>
        /// Name of the table that backs this object, handed to the base controller.
        /// </summary>
        protected override string TableName
        {
            get { return "@CT_PF_OITG"; }
        }

        /// <summary>
        /// The string key type in the base class generic arguments is this Code field.
        /// </summary>
        protected override string KeyName
        {
            get
            {
                return "Code";
            }
        }

        protected override string ObjectType
        {
            get { return "ItemTextGroup"; }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.Parent; }
        }
    }
}
