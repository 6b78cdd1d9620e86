/*
 * Engine database type codes. The numbers matter, because HanaSqlCommand casts them directly to
 * HanaDbType.
 */
using System;
using System.Data.SqlClient;
using Sap.Data.Hana;
namespace CylaLia.AppEngine.Base.Infrastructure.Database
{
	public enum DbType
	{
		AlphaNum = 1,
		BigInt = 2,
		Date = 6,
		Decimal = 7,
		Double = 8,
		Integer = 9,
		NVarChar = 11,
		VarChar = 22,
		Time = 18,
		TableType = 23
	}

}
