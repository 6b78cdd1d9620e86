/*
 * Binds the ItemPhrase OData route prefix to the generic ProcessForceODataController, which gets
 * its table name, key column, object type and UDO version only through these overrides; the
 * document key is a string.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPhrase;
using CylaLia.ProcessForce.API.Documents.ItemPhrase;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefixAttribute("ItemPhrase")]
    public class ItemPhraseController : ProcessForceODataController<ItemPhrase, IItemPhrase, string>
    {
        protected override string TableName { get { return "@CT_PF_OIPH"; } }

        protected override string KeyName { get { return "Code"; } }

        protected override string ObjectType { get { return "ItemPhrases"; } }

        protected override eUDOVersion UDOVersion { get { return eUDOVersion.UDO40; } }
    }
}
