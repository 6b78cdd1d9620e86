/*
 * Specializes the generic ProcessForceController for the wordbook document, naming its table, key
 * column, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Wordbook;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Wordbook;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class WordbookController : ProcessForceController<Wordbook, IWordbook, string>
    {
        protected override string TableName => "@CT_PF_OWRD";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Wordbook";

        /// <summary>
        /// Wordbooks use the 2008 UDO version.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2008;
    }
}
