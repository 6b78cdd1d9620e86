/*
 * Exposes ReasonNcmr records as an OData entity set under the ReasonNcmr route, keyed by a string
 * Code. The base controller supplies every action, and these overrides only name the table, key
 * column, object type and UDO versions.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
	using CylaLia.AppEngine.Base.Infrastructure.Controllers;
	using CylaLia.ProcessForce.API.Core;
	using CylaLia.ProcessForce.API.Documents.QualityControl.ReasonNcmr;
	using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ReasonNcmr;
	using NLog;
	using Microsoft.AspNet.OData.Routing;

	[ODataRoutePrefix("ReasonNcmr")]
	public class ReasonNcmrController : ProcessForceODataController<ReasonNcmr, IReasonNcmr, string>
	{
		protected override string TableName
		{
			get
			{
				return "@CT_PF_ORNN";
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
				return "ReasonNcmr";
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
