/*
 * Web API controller for storage units keyed by a string Code. Its only members give the generic
 * base class the table, key column, object type and UDO version.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;

namespace CylaLia.WMS.AppEngine.Plugin.Controllers.Api
{
	public class StorageUnitController : AppEngineCore2Controller<Models.Models.StorageUnit.StorageUnit, IStorageUnit, string>
	{
		protected override string TableName
		{
			get
			{
				return "@CT_WMS_OSTU";
			}
		}

		protected override string KeyName
		{
			get
			{
				return "Code";
			}
		}

		
		#region Extensions
		/// <summary>
		/// The object type is the table name without its leading @.
		/// </summary>
		protected override string ObjectType
		{
			get
			{
				return "CT_WMS_OSTU";
			}
		}

		protected override eUDOVersion UDOVersion
		{
			get
			{
				return eUDOVersion.UDO1;
			}
		}
		#endregion
	}
}
