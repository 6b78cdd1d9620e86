/*
 * Installs database views, functions and procedures from SQL scripts embedded in an assembly, in
 * the order an XML file gives. The XML entries are filtered by the current database type, the
 * embedded .sql resources are filtered the same way and keyed by one segment of their resource
 * name, and each entry's Name picks its script body. On HANA a CT_PF_INSTALL procedure is created
 * first if it is absent. Each script is installed by its type code, failures are collected rather
 * than stopping the loop, and the result reports whether none failed.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace CylaLia.Core.DI.Setup.SQL
{
    public class DbObjectsInstaller
    {
        private Assembly _assembly;
        private string _scriptsOrderPath;
        public DbObjectsInstaller(Assembly assembly, string scriptsOrderPath)
        {
            _assembly = assembly;
            _scriptsOrderPath = scriptsOrderPath;
        }

        private List<Tuple<string, string, string>> GetExecutionOrder()
        {
            var xml = XDocument.Load(this._scriptsOrderPath);
            List<Tuple<string, string, string>> executionOrder = GetExecutionOrderHelper(xml);
            return executionOrder;
        }

        private List<Tuple<string, string, string>> GetExecutionOrderHelper(XDocument xml)
        {
            // Any database type other than SQL maps to "SapHana".
            string dbtype = ConnectionHolder.DbType == DatabaseType.SQL ? "SqlServer" : "SapHana";

            // Each script element needs DatabaseType, Name and Type attributes, because reading
            // Value from a missing one throws. Document order is kept, and the tuple holds Name,
            // Type and DatabaseType in that order.
            var executionOrder = xml.Descendants("script").Where(k=>k.Attribute("DatabaseType").Value == "All" || k.Attribute("DatabaseType").Value == dbtype).Select(p =>
             new Tuple<string, string, string>(p.Attribute("Name").Value, p.Attribute("Type").Value, p.Attribute("DatabaseType").Value)).ToList();
            return executionOrder;
        }

        private Dictionary<string, string> GetDBScriptsFromAssembly()
        {
            Dictionary<string, string> resources = new Dictionary<string, string>();
            List<string> dbScriptNames = this.GetDBScriptsNames();
            foreach (string dbScriptName in dbScriptNames)
            {
                string body = GetScriptBody(dbScriptName);
                // Add throws if two resources strip to the same name, and this is outside the
                // per-script catch, so the whole run fails.
                resources.Add(Strip(dbScriptName), body);
            }
            return resources;
        }

        /// <summary>
        /// Takes the seventh dot-separated segment. For example, "A.B.C.D.E.F.MyView.sql" gives
        /// "MyView", and a name with fewer than seven segments throws IndexOutOfRangeException.
        /// </summary>
        private string Strip(string dbScriptName)
        {
            var lst = dbScriptName.Split('.');
            return lst[6];
        }

        private string GetScriptBody(string dbScript)
        {
            // The name comes from GetManifestResourceNames, so a stream exists for it.
            Stream resrc = this._assembly.GetManifestResourceStream(dbScript);
            string body = GetScriptBodyHelper(resrc);
            return body;
        }

        private static string GetScriptBodyHelper(Stream stream)
        {
            string body = string.Empty;
            using (StreamReader sr = new StreamReader(stream))
            {
                body = sr.ReadToEnd();
            }
            return body;
        }

        private List<string> GetDBScriptsNames()
        {
            List<string> scripts = new List<string>();
            string[] names = this._assembly.GetManifestResourceNames();
            foreach (string name in names)
            {
                // Contains is a case-sensitive ordinal match anywhere in the resource name, not
                // only in one segment.
                if (name.Contains(ConnectionHolder.DbType == DatabaseType.Hana ? "HANA" : "SQL") && name.EndsWith(".sql"))
                {
                    scripts.Add(name);
                }
            }
            return scripts;
        }

        private bool IsScriptExistsHANA(CTRecordset rs, string entry)
        {
            try
            {
                // Single quotes are doubled so the name cannot end the string literal, and null is
                // searched as an empty name. The match ignores case and is limited to the current
                // schema.
                string query = string.Format("SELECT \"OBJECT_NAME\" FROM \"OBJECTS\" WHERE \"SCHEMA_NAME\" = CURRENT_SCHEMA AND UPPER(\"OBJECT_NAME\") = UPPER(N'{0}')", (entry ?? string.Empty).Replace("'", "''"));

                rs.DoQuery(query);
                // Any returned row counts as the object existing.
                if (rs.RecordCount == 0)
                {
                    return false;
                }
                return true;
            }
            finally
            {
            }
        }

        /// <summary>
        /// The created procedure runs its NCLOB argument as dynamic SQL.
        /// </summary>
        private void CreateProcCT_PF_INSTALL()
        {
            SAPRecordset rs = new SAPRecordset("");
            string CreateProc = @"
					CREATE PROCEDURE CT_PF_INSTALL (body NCLOB)
					AS
					BEGIN
					  EXEC :body;
					END
					";
            rs.DoQuery(CreateProc);
        }

        private void CheckInstallScriptExcists()
        {
            SAPRecordset rs = new SAPRecordset("");

            if (!IsScriptExistsHANA(rs, "CT_PF_INSTALL"))
            {
                this.CreateProcCT_PF_INSTALL();
            }
        }

        /// <summary>
        /// This calls GetExecutionOrder first, so a missing or malformed XML file throws before any
        /// resource is read or anything is installed.
        /// </summary>
        [Log("extreeme")]
        public bool CreateOrUpdateDbObjects(string Token)
        {
            try
            {
                List<Tuple<string, string, string>> executionOrder = GetExecutionOrder();
                Dictionary<string, string> scripts = GetDBScriptsFromAssembly();
                if (ConnectionHolder.DbType == DatabaseType.Hana)
                {
                    CheckInstallScriptExcists();
                }
                Dictionary<Tuple<string, string, string>, Exception> errors = new Dictionary<Tuple<string, string, string>, Exception>();
                foreach (Tuple<string, string, string> scriptInfo in executionOrder)
                {
                    try
                    {
                        // If the XML names a script with no matching resource, a
                        // KeyNotFoundException is thrown, caught below and recorded for that entry
                        // only.
                        var body = scripts[scriptInfo.Item1];

                        // Type codes other than V, F and P fall through with no action and count
                        // as successes.
                        switch (scriptInfo.Item2)
                        {
                            case "V":
                                Queries.Query.Queries.InstallSpecificView(Token, scriptInfo.Item1, body, scriptInfo.Item3);
                                break;
                            case "F":
                                Queries.Query.Queries.InstallSpecificFunction(Token, scriptInfo.Item1, body, scriptInfo.Item3);
                                break;
                            case "P":
                                Queries.Query.Queries.InstallSpecificProcedure(Token, scriptInfo.Item1, body, scriptInfo.Item3);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Tuple keys compare by value, so an entry listed twice with identical
                        // attributes that fails both times makes this Add throw out of the loop.
                        errors.Add(scriptInfo, ex);
                    }
                }

                foreach (KeyValuePair<Tuple<string, string, string>, Exception> error in errors)
                {
                    // Each failure is shown in the status bar with its type and name, then
                    // registered with its exception.
                    ExceptionHandler.ShowErrorInStatusBar(string.Format(Translation.GetTranslatedMessage("CT_PF_DbScriptsProblem"), error.Key.Item2 + ": " + error.Key.Item1));

                    ExceptionHandler.RegisterErrorAndDisplay(error.Key.Item1 + " " + error.Value.Message, true, error.Value);
                }
                // Returns true only when no listed script failed.
                var result = errors.Count == 0;
                return result;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
    }
}
