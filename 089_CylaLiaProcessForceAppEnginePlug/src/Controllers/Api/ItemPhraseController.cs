/*
 * Serves item phrases through ProcessForceController with a string Code key and UDO version V1.
 * The object type string is the plural ItemPhrases, unlike the class name.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemPhrase;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPhrase;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemPhraseController : ProcessForceController<ItemPhrase, IItemPhrase, string>
    {
        protected override string TableName => "@CT_PF_OIPH";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemPhrases";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
