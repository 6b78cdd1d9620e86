/*
 * Ties the inventory substitute document and its interface to the ProcessForceController base
 * using four overridden configuration members.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Inventory.Substitute;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class SubstituteController : ProcessForceController<Substitute, ISubstitute, string>
    {
        protected override string TableName => "@CT_PF_OSIT";

        protected override string KeyName => "Code";

        /// <summary>
        /// The object type matches the class name Substitute.
        /// </summary>
        protected override string ObjectType => "Substitute";

        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
