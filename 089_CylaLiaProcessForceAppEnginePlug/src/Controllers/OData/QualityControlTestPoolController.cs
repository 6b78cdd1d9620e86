/*
 * Exposes quality control test pool records as an OData entity set under the
 * QualityControlTestPool route, keyed by an integer DocEntry. Every action is inherited from
 * ProcessForceODataController, and the overrides below only supply its table, key column, object
 * type and UDO versions.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
	using CylaLia.AppEngine.Base.Infrastructure.Controllers;
	using CylaLia.ProcessForce.API.Core;
	using CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool;
	using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTestPool;
	using NLog;
	using Microsoft.AspNet.OData.Routing;

	[ODataRoutePrefix("QualityControlTestPool")]
	public class QualityControlTestPoolController : ProcessForceODataController<QualityControlTestPool, IQualityControlTestPool, int>
	{
		protected override string TableName
		{
			get
			{
				return "@CT_PF_OQCP";
			}
		}

		protected override string KeyName
		{
			get
			{
				return "DocEntry";
			}
		}

		protected override string ObjectType
		{
			get
			{
				return "QualityControlTestPool";
			}
		}
		protected override eUDOVersion UDOVersion
		{
			get
			{
				// Combines the two enum values with a bitwise OR, so the base class receives both
				// versions in one value.
				return eUDOVersion._22 | eUDOVersion._23;
			}
		}
	}
}
