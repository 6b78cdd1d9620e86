/*
 * Produces new codes for a named table by calling the CT_WMS_CodeGenerator stored procedure while
 * holding a lock object obtained for the server and database. Each generator is registered as one
 * row in @CT_WMS_OCGN, and that row's own code comes from a nested generator for that table. A
 * generator for CT_WMS_OSTU_U_Code is cached per server and database in the root work item
 * collection.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Connection;
using CylaLia.WMS.API.DBTools;
using System;
using System.Linq;

namespace CylaLia.WebAPI.Tools
{
	public class CodeGenerator : CylaLia.WMS.API.DBTools.ICodeGenerator
	{
		private CylaLia.Base.LockManager _lockManager { get; set; }

		public CodeGenerator(string tableName, int codeLength)
		{
			if (string.IsNullOrEmpty(tableName))
			{
				throw new Exception("Incorrect database table name.");
			}

			if (codeLength <= 0)
			{
				throw new Exception("Code lenght must be greater then 0");
			}

			TableName = tableName;
			CodeLength = codeLength;
			_lockManager = new Base.LockManager();
		}

		public string TableName { get; protected set; }
		public int CodeLength { get; protected set; }
		/// <summary>
		/// Uses HANA CALL syntax or EXEC syntax depending on the connection, passing the table name
		/// and code length. The procedure's scalar result is returned as the new code.
		/// </summary>
		public string GenerateCode(WMSConnection conn)
		{
			if (string.IsNullOrEmpty(TableName))
			{
				throw new Exception("Incorrect database table name.");
			}
			lock (_lockManager.GetLockObject(conn.ServerName, conn.DatabaseName))
			{
				string newCode = "";
				if (conn.IsHana)
					newCode = conn.ExecuteScalar<string>(string.Format("CALL \"CT_WMS_CodeGenerator\" ('{0}', {1})", EscapeSqlLiteral(TableName), CodeLength));
				else
					newCode = conn.ExecuteScalar<string>(string.Format("EXEC CT_WMS_CodeGenerator '{0}', {1} ", EscapeSqlLiteral(TableName), CodeLength));
				return newCode;

			}
		}
        public void RegisterGenerator(WMSConnection connection, string startValue)
        {
            if (!GeneratorRegistered(connection))
            {
                // The registry row's Code and Name both take a fresh code from this length-30
                // generator, while U_Table holds this table and U_LastCode the start value.
                CodeGenerator generator = new CodeGenerator("CT_WMS_OCGN", 30);
                lock (_lockManager.GetLockObject(connection.ServerName, connection.DatabaseName))
                {
                    connection.ExecuteQuery(string.Format(@"INSERT INTO ""@CT_WMS_OCGN""(""Code"", ""Name"", ""U_Table"", ""U_LastCode"") VALUES(N'{0}', N'{0}', N'{2}', N'{1}')",
                                                       EscapeSqlLiteral(generator.GenerateCode(connection)), EscapeSqlLiteral(startValue), EscapeSqlLiteral(this.TableName)));
                }
            }
        }

        /// <summary>
        /// Returns true only for exactly one matching row, so zero or several rows count as
        /// unregistered.
        /// </summary>
        public bool GeneratorRegistered(WMSConnection connection)
        {
            return connection.ExecuteScalar<int>($@"SELECT COUNT(*) FROM ""@CT_WMS_OCGN"" WHERE ""U_Table"" = N'{EscapeSqlLiteral(this.TableName)}'") == 1;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and null
        /// stays null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static CodeGenerator GetGenerator_CT_WMS_OSTU_UCode(WMSConnection conn)
		{
			OpenNETCF.IoC.ManagedObjectCollection<object> rootItems = OpenNETCF.IoC.RootWorkItem.Items;
			CodeGenerator cg = null;
			if (!rootItems.Contains("CodeGenerator_CT_WMS_OSTU_U_Code" + conn.ServerName + "_" + conn.DatabaseName))
			{
				string s_val = CustomConfigurationManager.GetReader(conn).ReadValue("SUCodeLength");
				int i_val = 20;
				// TryParse sets i_val to 0 on failure, so 20 is put back. A missing or non-numeric
				// SUCodeLength gives 20 and "12" gives 12, while "0" makes the constructor throw.
				if (!Int32.TryParse(s_val, out i_val))
				{
					i_val = 20;
				}
				cg = new CodeGenerator("CT_WMS_OSTU_U_Code", i_val);
				rootItems.Add(cg, "CodeGenerator_CT_WMS_OSTU_U_Code" + conn.ServerName + "_" + conn.DatabaseName);
			}
			cg = rootItems.Get<CodeGenerator>("CodeGenerator_CT_WMS_OSTU_U_Code" + conn.ServerName + "_" + conn.DatabaseName);
			return cg;
		}
	}
}
