/*
 * Installs database functions from .sql scripts found beside the entry assembly. The constructor
 * derives IsHana from the server type. Execute then picks the HANA or SQL script folder and walks
 * its files in sorted path order. For each file it derives the function name from the file name,
 * drops that function if it exists and creates it from the script. On HANA, the drop and create
 * statements are passed as quoted text to a CT_PF_INSTALL call; otherwise they run directly.
 */
using CylaLia.Connection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CylaLia.WMS.Database.Services.Functions
{
    class InstallFunctionsService
    {
        /// <summary>
        /// A serverType equal to this constant takes every HANA branch; any other value takes the
        /// SQL branches.
        /// </summary>
        private const int HanaServerType = 9;

        public InstallFunctionsService(WMSConnection conn, int serverType, string companyDB)
        {
            // IsHana is set once here and read by every later method.
            SetServerType(serverType);

            _conn = conn;
            _serverType = serverType;
            _companyDB = companyDB;
        }

        WMSConnection _conn { get; set; }
        int _serverType { get; set; }
        string _companyDB { get; set; }
        bool IsHana { get; set; }

        void SetServerType(int serverType)
        {
            if (serverType == HanaServerType)
            {
                IsHana = true;
            }
            else
            {
                IsHana = false;
            }
        }
        IEnumerable<string> FileNameFunctions { get; set; }

        void SetFileNameFunctions()
        {
            string wd = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().ManifestModule.FullyQualifiedName);
            string pathFiles = "";

            if (IsHana)
            {
                pathFiles = Path.Combine(wd, @"Definitions\Functions\HANA");
            }
            else
            {
                pathFiles = Path.Combine(wd, @"Definitions\Functions\SQL");
            }
            // Scripts run in the order of their full paths as sorted by OrderBy, so a prefix on
            // the file names fixes the install order. A missing folder makes Directory.GetFiles
            // throw.
            FileNameFunctions = Directory.GetFiles(pathFiles, "*.sql").OrderBy(f => f);
        }
        string LoadFunction(string functionFilePatch)
        {
            var file = File.ReadAllText(functionFilePatch);
            return file;
        }

        string EscapeLiteral(string value)
        {
            // Doubles each single quote so the value can sit inside a SQL string literal; for
            // example, a'b becomes a''b. Null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        bool FunctionExist(string functionName)
        {
            var query = "";
            if(IsHana)
            {
                query = string.Format("SELECT COUNT(*) FROM SYS.FUNCTIONS WHERE \"FUNCTION_NAME\" = '{0}' AND \"SCHEMA_NAME\" = CURRENT_SCHEMA", EscapeLiteral(functionName));
            }
            else
            {
                query = string.Format("SELECT COUNT(*) FROM sys.objects WHERE  object_id = OBJECT_ID(N'{0}') AND type IN ( N'FN', N'IF', N'TF', N'FS', N'FT' ) ", EscapeLiteral(functionName));
            }
          

            // The query counts matching functions, and only a count of exactly 1 counts as
            // existing.
            return _conn.ExecuteScalar<int>(query) == 1;
        }

        void DropFunction(string functionName)
        {
            if (IsHana)
            {
                var drpuFun = string.Format("DROP FUNCTION \"{0}\"", functionName);
                // The DROP statement quotes the name in double quotes and is then escaped into the
                // single-quoted literal for the call.
                var query = string.Format("call CT_PF_INSTALL ('{0}')", EscapeLiteral(drpuFun));
                _conn.ExecuteQueryThrowable(query);
            }
            else {
                var query = "DROP FUNCTION " + functionName;
                _conn.ExecuteQueryThrowable(query); 
            }
        }
        void CreateFunction(string function)
        {
            if (IsHana)
            {
                // The script text goes into the literal with its quotes escaped, as the DROP
                // above.
                var query = string.Format("call CT_PF_INSTALL ('{0}')", EscapeLiteral(function));
                _conn.ExecuteQueryThrowable(query);
            }
            else
            {
                _conn.ExecuteQueryThrowable(function);
            }
        }
        public void Execute()
        {
         
            SetFileNameFunctions();
            foreach (var FilePatch in FileNameFunctions)
            {
                var query = LoadFunction(FilePatch);

                // For example, ...\SQL\01_GetStock.sql gives \01_GetStock.sql after Substring and
                // 01_GetStock after both Replace calls. The next line drops the first three
                // characters to leave GetStock, and a name shorter than three characters makes
                // that Substring throw.
                var functionName = FilePatch.Substring(FilePatch.LastIndexOf("\\")).Replace("\\", "").Replace(".sql", "");
                functionName = functionName.Substring(3, functionName.Length - 3);
                // The script is run in both branches; an existing function is dropped first so the
                // create does not collide with it.
                if (FunctionExist(functionName))
                {
                    DropFunction(functionName);
                    CreateFunction(query);
                }
                else
                {
                    CreateFunction(query);
                }
            }
        }
    }
}
