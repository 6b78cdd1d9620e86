/*
 * Serves item phrase groups through ProcessForceController with a string Code key and UDO version
 * V1. The object type string is ItemPhrasesGroup, not the class name, and is used as it stands.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.ItemPhraseGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemPhraseGroup;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class ItemPhraseGroupController : ProcessForceController<ItemPhraseGroup, IItemPhraseGroup, string>
    {
        protected override string TableName => "@CT_PF_OIHG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "ItemPhrasesGroup";

        protected override eUDOVersion UDOVersion => eUDOVersion.V1;
    }
}
