/*
 * Installs stored procedures from every file in Definitions\Procedures\HANA or
 * Definitions\Procedures\SQL next to the entry assembly, choosing the folder by server type (9
 * means HANA). Each file name, stripped of its folder and ".sql", is taken as the procedure name.
 * A procedure that already exists is dropped and then recreated from the file. Files whose name
 * contains "PF" are installed only when the table @CT_PF_CONFIG was found at construction time. On
 * HANA, DDL is run through the CT_PF_INSTALL procedure, which must already exist.
 */
using CylaLia.Connection;
using System;
using System.IO;
using System.Reflection;

namespace CylaLia.WMS.Database
{
    public class InstallProcedureService
    {
        public InstallProcedureService(WMSConnection conn, int serverType, string companyDB)
        {
            // The order matters here: IsPFInstalled reads IsHana and _companyDB, so both must be
            // set before it runs.
            SetServerType(serverType);
            this._conn = conn;
            this._serverType = serverType;
            this._companyDB = companyDB;
            this._isPFInstalled = IsPFInstalled();
        }

        private WMSConnection _conn { get; set; }

        private int _serverType { get; set; }

        private string _companyDB { get; set; }

        private bool _isPFInstalled { get; set; }

        private bool IsHana { get; set; }
        /// <summary>
        /// On HANA, DDL is passed as text to this helper procedure, which runs it. That text sits
        /// inside quotes, so any single quote in the procedure source is doubled before it is passed.
        /// </summary>
        public static string PF_Install_Procedure =
            "create procedure CT_PF_INSTALL( body nclob)\nas Begin\nexec :body;\nend;";

        private void SetServerType(int serverType)
        {
            // Only the value 9 selects HANA; every other value is treated as SQL Server.
            if (serverType == 9)
            {
                IsHana = true;
            }
            else
            {
                IsHana = false;
            }
        }

        private string[] FileNameProcedures { get; set; }

        private void SetFileNameProcedures()
        {
            string pathSolution = Path.GetDirectoryName(Assembly.GetEntryAssembly().GetModules()[0].FullyQualifiedName);
            string filepath = "";
            if (IsHana)
            {
                filepath = Path.Combine(pathSolution, @"Definitions\Procedures\HANA");
            }
            else
            {
                filepath = Path.Combine(pathSolution, @"Definitions\Procedures\SQL");
            }

            // This takes every file in the folder, whatever its extension, in the order the file
            // system returns them.
            FileNameProcedures = Directory.GetFiles(filepath);
        }

        private string LoadProcedure(string procedurerFilePatch)
        {
            var sqlFile = File.ReadAllText(procedurerFilePatch);
            return sqlFile;
        }

        private bool IsPFInstalled()
        {
            string configQ = "";
            if (IsHana)
            {
                // On HANA the table is looked up within the company schema, with single quotes in
                // the schema name doubled. On SQL Server it is matched by table name alone. Both
                // require exactly one match.
                configQ = "SELECT COUNT(*) FROM \"PUBLIC\".\"TABLES\" T0 WHERE T0.\"SCHEMA_NAME\" = '" + (this._companyDB ?? "").Replace("'", "''") + "'" +
      " AND T0.\"TABLE_NAME\" = '@CT_PF_CONFIG'";
            }
            else
            {
                configQ = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'@CT_PF_CONFIG'";

            }
            return this._conn.ExecuteScalar<int>(configQ) == 1;
        }

        private bool ProcedureExist(string procedureName)
        {
            return this._conn.ProcedureExist(procedureName);
        }
        private void DropProcedure(string procedureName)
        {
            if (IsHana)
            {
                string procedure = string.Format("DROP PROCEDURE \"{0}\"", procedureName);
                // The DROP text is passed inside single quotes without doubling any quotes, and
                // the procedure name is wrapped in double quotes.
                this._conn.ExecuteQueryThrowable(string.Format("call CT_PF_INSTALL ('{0}')", procedure));
            }
            else
            {
                this._conn.ExecuteQueryThrowable("DROP PROCEDURE " + procedureName);
            }
        }

        private void CreateProcedure(string procedure)
        {
            if (IsHana)
            {
                // HANA files are expected to start just after the CREATE keyword, which is added
                // here. SQL Server files are run as they are, so they must hold the full
                // statement.
                procedure = "CREATE " + procedure;
                this._conn.ExecuteQueryThrowable(string.Format("call CT_PF_INSTALL ('{0}')", procedure.Replace("'", "''")));
            }
            else
            {
                this._conn.ExecuteQueryThrowable(procedure);
            }
        }
        public void Execute()
        {
            // This check fails fast before any file is read, because every HANA create and drop
            // depends on this helper.
            if (IsHana && !ProcedureExist("CT_PF_INSTALL"))
            {
                throw new NotPFInstallProcException();
            }

            SetFileNameProcedures();

            foreach (var fileNameProcedure in FileNameProcedures)
            {
                var procedureText = LoadProcedure(fileNameProcedure);
                // Takes the text after the last backslash and removes ".sql". For example,
                // "…\SQL\CT_X.sql" gives "CT_X". Forward-slash paths are not split.
                var procedureName = fileNameProcedure.Substring(fileNameProcedure.LastIndexOf("\\")).Replace("\\", "").Replace(".sql", "");
                // Files without "PF" in their name, compared case-insensitively, are always
                // installed. Names with "PF" are installed only when the PF config table exists.
                if (this._isPFInstalled || procedureName.IndexOf("PF", StringComparison.CurrentCultureIgnoreCase) < 0)
                {
                    if (ProcedureExist(procedureName))
                    {
                        // Dropping first lets a changed definition replace the old one. Until the
                        // create succeeds, the procedure is absent.
                        DropProcedure(procedureName);
                        CreateProcedure(procedureText);
                    }
                    else
                    {
                        CreateProcedure(procedureText);
                    }
                }

            }
        }
    }
}
