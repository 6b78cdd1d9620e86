/*
 * Follows the same pattern as the phrase controller: the ItemPhraseGroup route prefix is tied to
 * the generic base controller, which receives its table, key column, object type and version only
 * through the four overrides below.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPhraseGroup;
using CylaLia.ProcessForce.API.Documents.ItemPhraseGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefixAttribute("ItemPhraseGroup")]
    public class ItemPhraseGroupController : ProcessForceODataController<ItemPhraseGroup, IItemPhraseGroup, string>
    {
        protected override string TableName { get { return "@CT_PF_OIHG"; } }

        protected override string KeyName { get { return "Code"; } }

        protected override string ObjectType { get { return "ItemPhrasesGroup"; } }

        protected override eUDOVersion UDOVersion { get { return eUDOVersion.UDO40; } }
    }
}
