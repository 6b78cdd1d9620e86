/*
 * Exposes the TimeQuantityRegistration object type as an OData resource through
 * ProcessForceODataController, supplying its table, key column, object type and UDO version;
 * unlike the two protocol controllers, its key type is int.
 */
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeQuantityRegistration;
using ITimeQuantityRegistration =
	CylaLia.ProcessForce.API.Documents.Production_Planing.Manufacturing_Order.TimeQuantityRegistration.
		ITimeQuantityRegistration;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
	[ODataRoutePrefix("TimeQuantityRegistration")]
	public class TimeQuantityRegistrationController : ProcessForceODataController<TimeQuantityRegistration, ITimeQuantityRegistration, int>
	{
		/// <summary>
		/// User table read and written for this resource, keyed by the Code column.
		/// </summary>
		protected override string TableName => "@CT_PF_OTQY";
		
		protected override string KeyName => "Code";

		protected override string ObjectType => "TimeQuantityRegistration";

		protected override eUDOVersion UDOVersion => eUDOVersion.Current;
	}
}
