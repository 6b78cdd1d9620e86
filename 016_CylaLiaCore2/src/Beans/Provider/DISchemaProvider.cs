/*
 * Supplies schema data for a bean from database metadata, looked up by the bean's table, and names
 * the schema after the connected company's database.
 */
namespace CylaLia.Core2.Beans.Provider
{
    using CylaLia.BaseLayer;
	using CylaLia.Core2.Beans.InternalSchema;
	using CylaLia.Core2.Connection;

	internal class DISchemaProvider : BaseSchemaProvider
	{
		/// <summary>
		/// udoCode is not used; only the token and bean.TableName decide which schema is returned.
		/// </summary>
		public override UDOSchema GetSchema(string Token, string udoCode, UDOBean bean)
		{
			return DatabaseObjectInformationProvider.GetSchema(Token, bean.TableName);
		}

		public override string GetSchemaName(string Token)
		{
			return ConnectionManager.GetCompany(Token).CompanyDB;
		}
	}
}
