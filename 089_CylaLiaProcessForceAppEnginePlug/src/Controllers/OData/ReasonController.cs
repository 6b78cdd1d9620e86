/*
 * Exposes reason records as an OData entity set under the Reason route, keyed by a string Code.
 * All actions are inherited from ProcessForceODataController, and these overrides only supply the
 * table name, key column, object type and UDO versions it works with.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
	using CylaLia.AppEngine.Base.Infrastructure.Controllers;
	using CylaLia.ProcessForce.API.Core;
	using CylaLia.ProcessForce.API.Documents.QualityControl.Reason;
	using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Reason;
	using NLog;
	using Microsoft.AspNet.OData.Routing;

	[ODataRoutePrefix("Reason")]
	public class ReasonController : ProcessForceODataController<Reason, IReason, string>
	{
		protected override string TableName
		{
			get
			{
				return "@CT_PF_ORSN";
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
				return "Reason";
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
