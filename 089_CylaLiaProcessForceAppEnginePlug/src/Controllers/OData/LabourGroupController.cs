/*
 * Exposes the LabourGroup user-defined object through the generic ProcessForce OData controller,
 * which gets its table, key field, object type and UDO version from the overrides below.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LabourGroup;
    using CylaLia.ProcessForce.API.Documents.LabourGroup;
    using Microsoft.AspNet.OData.Routing;

    [ODataRoutePrefix("LabourGroup")]
    public class LabourGroupController : ProcessForceODataController<LabourGroup, ILabourGroup, string>
    {
        /// <summary>
        /// Name of the table that backs this object; its prefix differs from the CT_PF tables of
        /// the neighbouring controllers.
        /// </summary>
        protected override string TableName
        {
            get { return "@CT_PC_OLGR"; }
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
            get { return "LabourGroup"; }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.Parent; }
        }
    }
}
