/*
 * Exposes reason groups as an OData entity set under the ReasonGroupQualityControl route, keyed by
 * a string Code. The route and model name differ from the ReasonGroup object type and the
 * IReasonGroup interface they map to. All actions come from the base controller, and the overrides
 * only set the table, key, object type and versions.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
	using CylaLia.AppEngine.Base.Infrastructure.Controllers;
	using CylaLia.ProcessForce.API.Core;
	using CylaLia.ProcessForce.API.Documents.QualityControl.ReasonGroup;
	using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonGroup;
	using NLog;
	using Microsoft.AspNet.OData.Routing;

	[ODataRoutePrefix("ReasonGroupQualityControl")]
	public class ReasonGroupQualityControlController : ProcessForceODataController<ReasonGroupQualityControl, IReasonGroup, string>
	{
		protected override string TableName
		{
			get
			{
				return "@CT_PF_ORSG";
			}
		}

		protected override string KeyName
		{
			get
			{
				return "Code";
			}
		}

		protected override string ObjectType
		{
			get
			{
				return "ReasonGroup";
			}
		}
		protected override eUDOVersion UDOVersion
		{
			get
			{
				return eUDOVersion._22 | eUDOVersion._23;
			}
		}
	}
}
