/*
 * Attaches the sampling table document and its interface to the ProcessForceController base, which
 * receives the table name, key column, object type and UDO version from the overrides.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.QualityControl.ReasonGroup;
using CylaLia.ProcessForce.API.Documents.QualityControl.SamplingTable;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonGroup;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.SamplingTable;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    /// <summary>
    /// The generic arguments are the sampling table types; the reason group namespaces imported
    /// above are not referenced by this class.
    /// </summary>
    public class SamplingTableController : ProcessForceController<SamplingTable, ISamplingTable, string>
    {
        protected override string TableName => "@CT_PF_OSTB";

        protected override string KeyName => "Code";

        protected override string ObjectType => "SamplingTable";

        /// <summary>
        /// The 2015 UDO version is used here.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion._2015;
    }
}
