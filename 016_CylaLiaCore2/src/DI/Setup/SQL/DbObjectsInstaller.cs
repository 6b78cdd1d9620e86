/*
 * Installs database views, functions and procedures from SQL scripts embedded in an assembly, in
 * the order given by an XML file. CreateOrUpdateDbObjects drives the run. It reads the ordered
 * entries for the current database type and loads the matching embedded scripts, keyed by a
 * segment of their resource names. On HANA it first makes sure the CT_PF_INSTALL helper procedure
 * exists. Each entry is then sent by its type code to an install query, and failures are gathered
 * and reported only after every entry has been tried. The database type comes from the shared
 * ConnectionHolder.DbType.
 */
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace CylaLia.Core2.DI.Setup.SQL
{
    public class DbObjectsInstaller
    {
        private Assembly _assembly;
        private string _scriptsOrderPath;
        private const string fullScriptNameTemplate = "Cylalia.ProcessForce.Database.{0}.sql";
        /// <summary>
        /// HANA procedure that takes a script as an nclob and runs it with exec;
        /// InstallCT_PF_Isntall creates it when the current schema lacks it.
        /// </summary>
        private const string HANAINSERTPROCEDURE =
            "create procedure CT_PF_INSTALL( body nclob)\r\nas " +
            "Begin\r\n" +
            "exec :body;\r\n" +
            "end;";

        public DbObjectsInstaller(Assembly assembly, string scriptsOrderPath)
        {
            _assembly = assembly;
            _scriptsOrderPath = scriptsOrderPath;
        }

        private List<Tuple<string, string, string>> GetExecutionOrder()
        {
            var xml = XDocument.Load(_scriptsOrderPath);
            return GetExecutionOrderHelper(xml);
        }

        private List<Tuple<string, string, string>> GetExecutionOrderHelper(XDocument xml)
        {
            // Any database type other than SQL maps to SapHana.
            string dbtype = ConnectionHolder.DbType ==  DatabaseType.SQL ? "SqlServer" :"SapHana";
            // Keeps each script element whose DatabaseType is All or matches the current type, as
            // tuples of Name, Type and DatabaseType in document order. Every script element needs
            // a DatabaseType attribute, and kept ones need Name and Type, or Value throws
            // NullReferenceException.
            return xml.Descendants("script").Where(k => k.Attribute("DatabaseType").Value == "All" || k.Attribute("DatabaseType").Value == dbtype)
                .Select(p => new Tuple<string, string, string>(p.Attribute("Name").Value, p.Attribute("Type").Value, p.Attribute("DatabaseType").Value))
                .ToList();

        }

        private Dictionary<string, string> GetDBScriptsFromAssembly()
        {
            Dictionary<string, string> dbScripts = new Dictionary<string, string>();
            var names = GetDBScriptsNames();
            foreach (var name in names)
            {
                var body = this.GetScriptBody(name);
                dbScripts.Add(Strip(name),body);
            }
            return dbScripts;
        }
        
        /// <summary>
        /// Keys by the seventh dot-separated segment, so A.B.C.D.E.F.Orders.sql gives Orders. A
        /// name with fewer than seven segments throws IndexOutOfRangeException, and two resources
        /// sharing that segment make the caller's Add throw ArgumentException.
        /// </summary>
        private string Strip(string dbScriptName)
        {
            var ss  =dbScriptName.Split('.');
            var s = ss[6];
            return s;
        }

        private static string GetScriptBody(Assembly _assembly, string dbScript)
        {
            var _stream = _assembly.GetManifestResourceStream(GetDBScriptsName(_assembly, dbScript));
            return GetScriptBodyHelper(_stream);
        }

        private string GetScriptBody(string dbScript)
        {
            var _stream = _assembly.GetManifestResourceStream(dbScript);
            return GetScriptBodyHelper(_stream);
        }

        private static string GetScriptBodyHelper(Stream stream)
        {
            using (var sr = new StreamReader(stream))
            {
                var script = string.Empty;
                script = sr.ReadToEnd();
                return script;
            }
        }

        /// <summary>
        /// Returns the first resource name ending in resname plus .sql, or an empty string when
        /// none matches.
        /// </summary>
        private static string GetDBScriptsName(Assembly assembly, string resname)
        {
            var lst = new List<string>();
            var resources = assembly.GetManifestResourceNames();
            foreach (var d in resources)
            {
                if (d.EndsWith(resname + ".sql"))
                {
                    return d;
                }
            }
            return string.Empty;
        }

        private List<string> GetDBScriptsNames()
        {
            var lst = new List<string>();
            var resources = _assembly.GetManifestResourceNames();
            foreach (var res in resources)
            {
                // Contains is case-sensitive, so the lowercase .sql extension alone does not count
                // as a match for SQL.
                if (res.Contains(ConnectionHolder.DbType == DatabaseType.Hana? "HANA" : "SQL") && res.EndsWith(".sql"))
                {
                    lst.Add(res);
                }
            }
            return lst;
        }

        private bool IsScriptExistsHANA(CTRecordset rs, string entry)
        {
            // Doubling single quotes keeps the name a single string literal; the match ignores
            // case and looks only in the current schema.
            var csql = string.Format("SELECT \"OBJECT_NAME\" FROM \"OBJECTS\" WHERE \"SCHEMA_NAME\" = CURRENT_SCHEMA AND UPPER(\"OBJECT_NAME\") = UPPER(N'{0}')", entry?.Replace("'", "''"));
            rs.DoQuery(csql);
            if (rs.RecordCount == 0)
            {
                return false;
            }
            return true;
        }

        private void InstallCT_PF_Isntall(string Token)
        {
            QueryManager _qm = new QueryManager();
            _qm.CommandText = HANAINSERTPROCEDURE;
            _qm.Execute(Token);
        }

        /// <summary>
        /// Creates CT_PF_INSTALL only when the lookup returns no rows; any failure while creating
        /// it becomes CannotFinishInstalationException, which ends the whole installation.
        /// </summary>
        private void ChechInstallScriptExcists(string Token)
        {
            bool hr = false;
            SAPRecordset rs = new SAPRecordset(Token);
            hr = IsScriptExistsHANA(rs, "CT_PF_INSTALL");
            if (!hr)
            {
                try
                {
                    InstallCT_PF_Isntall(Token);
                }
                catch
                {
                    throw new CannotFinishInstalationException();
                }
            }
        }

        public void CreateOrUpdateDbObjects(string Token)
        {
            // Order and scripts are read before anything touches the database, so a bad XML file
            // or resource name fails before any object is created.
            var order = GetExecutionOrder();
            var scripts = GetDBScriptsFromAssembly();
            if(ConnectionHolder.DbType == DatabaseType.Hana)
            {
                ChechInstallScriptExcists(Token);
            }
            Dictionary<Tuple<string, string, string>, Exception> errors = new Dictionary<Tuple<string, string, string>, Exception>();
            foreach(var k in order)
            {
                try
                {
                    // An order entry with no loaded script throws KeyNotFoundException here and is
                    // recorded like an install failure. Type codes other than V, F and P are
                    // skipped without error.
                    var body = scripts[k.Item1];
                    switch(k.Item2)
                    {
                        case "V":
                            Queries.Query.Queries.InstallSpecificView(Token, k.Item1, body, k.Item3);
                            break;
                        case "F":
                            Queries.Query.Queries.InstallSpecificFunction(Token, k.Item1, body, k.Item3);
                            break;
                        case "P":
                            Queries.Query.Queries.InstallSpecificProcedure(Token, k.Item1, body, k.Item3);
                            break;
                    }
                    

                }
                catch(Exception ex)
                {
                   // Collecting errors instead of rethrowing lets later entries still install
                   // after an earlier one fails.
                   errors.Add(k, ex);  
                }
                
                
            }
            foreach(var err in errors)
            {
                    // Each failure is reported with the script name and the exception message.
                    ExceptionHandler.RegisterErrorAndDisplay(err.Key.Item1 + " "+ err.Value.Message, true, err.Value);

            }
            
            
        }

        /// <summary>
        /// Fills the template, so Orders gives Cylalia.ProcessForce.Database.Orders.sql.
        /// </summary>
        private string FormatEntry(string entry)
        {
            var scriptName = string.Format(fullScriptNameTemplate, entry);
            return scriptName;
        }
    }
}
