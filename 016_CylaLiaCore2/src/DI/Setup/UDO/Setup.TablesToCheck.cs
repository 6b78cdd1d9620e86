/*
 * Scans an assembly by reflection and turns matching types into live objects that the setup class
 * later checks: tables and dictionaries, report layouts, authorizations, custom actions, and query
 * categories, queries, alerts and formatted searches. GetTablesToCheck first sorts the assembly's
 * loadable types into buckets by namespace prefix. It then walks each bucket, keeps the types that
 * derive from the expected base class and carry the matching install attribute, constructs them
 * and appends them to shared lists on this partial class. Each call replaces those lists, except
 * DictionariesToCheck, which is only appended to, and the table objects are ordered with
 * UDOManager.ComparePriority once they are built.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.Reflection;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Core2.DI.Setup.Attributes;

namespace CylaLia.Core2.DI.Setup.UDO
{
    public partial class Setup
    {

        #region Services

        /// <summary>
        /// Namespaces are matched with StartsWith, so an empty prefix matches every namespaced
        /// type. Overlapping prefixes put a type in several buckets: with alertnamespace "A.B" and
        /// tableNamespace "A.B.Tables", a type in "A.B.Tables" lands in both. A null prefix makes
        /// StartsWith throw ArgumentNullException. The inner catch only handles
        /// ReflectionTypeLoadException, so that exception reaches the outer catch and goes to the
        /// caller.
        /// </summary>
        private void GetTablesToCheck(Assembly assembly, string tableNamespace, string reportNamespace, string authorizationNamespace, string actionsNamespace,string alertnamespace)
        {
            try
            {

                TablesToCheck = new List<Object>();
                Assembly currentAssembly = assembly;

                // One bucket per namespace argument; a bucket holds candidate types only, and the
                // base class and attribute are checked later.
                List<Type> udolist = new List<Type>();
                List<Type> reportList = new List<Type>();
                List<Type> authorizationList = new List<Type>();
                List<Type> actionsList = new List<Type>();
                List<Type> AlertList = new List<Type>(); 
                // If GetTypes throws ReflectionTypeLoadException, the types that did load are
                // still scanned and only the failing ones are left out.
                try
                {
                    foreach (Type t in GetLoadableTypes(currentAssembly))
                    {
                        // Types in the global namespace have a null Namespace and are never
                        // bucketed.
                        if (t.Namespace != null)
                        {
                            // These are independent ifs rather than else-if, so one type can be
                            // added to more than one bucket.
                            if(t.Namespace.StartsWith(alertnamespace))
                                AlertList.Add(t); 
                            if (t.Namespace.StartsWith(tableNamespace))
                                udolist.Add(t);
                            if (t.Namespace.StartsWith(reportNamespace))
                                reportList.Add(t);
                            if (t.Namespace.StartsWith(authorizationNamespace))
                                authorizationList.Add(t);
                            if (t.Namespace.StartsWith(actionsNamespace))
                                actionsList.Add(t);
                        }
                    }
                }
                catch (System.Reflection.ReflectionTypeLoadException)
                {
                }

                // Fresh lists on every call keep repeated scans from piling up entries.
                // DictionariesToCheck is not reset here, so it must already exist and keeps what
                // earlier calls added.
                TablesToCheck = new List<object>();
                ReportsToCheck = new List<ReportLayoutInfo>();
                AuthorizationsToCheck = new List<AuthorizationInfo>();
                ActionsToCheck = new List<Actions.SetupCustomAction>();
                QCToCheck = new List<QueryCategory>();
                QueryToCheck = new List<Query>();
                AlertsToCheck = new List<Alert>();
                FSToCheck = new List<FormattedSearch>();
                foreach (Type item in udolist)
                {
                    // The per-type try/catch makes any failure skip only the current type; nothing
                    // is logged and the loop continues.
                    try
                    {
                        // Only UDOManager subclasses with TableInstall (inherited attributes
                        // included) are built. The parameterless constructor is tried first.
                        // Otherwise the constructor taking an IDIConnection is used, fed with the
                        // connection ConnectionManager returns for Token.
                        if (item.IsSubclassOf(typeof(UDOManager)))
                        {
                            var customAttributes = item.GetCustomAttributes(typeof(CylaLia.Core2.DI.Setup.Attributes.TableInstall), true);
                            if (customAttributes.Length > 0)
                            {
                                Object o = null;

                                var constructor = item.GetConstructor(new Type[] { });
                                if (constructor == null)
                                {

                                    // If this overload is also missing, constructor is null and
                                    // Invoke throws; the generic catch swallows that and the type
                                    // is left out.
                                    constructor = item.GetConstructor(new Type[] { typeof(BaseLayer.Connection.IDIConnection) });
                                    o = constructor.Invoke(new object[] { Connection.ConnectionManager.GetConnection(Token) });

                                }
                                else
                                {
                                    o = constructor.Invoke(null);
                                }
                                TablesToCheck.Add(o);
                            }
                        }
                        else if (item.IsSubclassOf(typeof(SimpleDictionary)))
                        {
                            Object o = null;
                            var constructor = item.GetConstructor(new Type[] { });
                            if (constructor == null)
                            {
                                constructor = item.GetConstructor(new Type[] { });
                                o = constructor.Invoke(new object[] { });
                            }
                            else
                            {
                                o = constructor.Invoke(null);
                            }
                            DictionariesToCheck.Add((SimpleDictionary)o);

                        }
                    }
                    catch (System.Reflection.ReflectionTypeLoadException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                    

                }
                // The comparison runs over the whole list, so UDOManager.ComparePriority receives
                // each object added above. Dictionaries are held in a separate list and are not
                // part of this ordering.
                TablesToCheck.Sort(new Comparison<Object>(UDOManager.ComparePriority));

                foreach (Type item in reportList)
                {
                    try
                    {
                        // The IsSubclassOf check comes first, so the "as" cast below cannot yield
                        // null for a constructed object. A type with ReportInstall but no
                        // parameterless constructor throws at Invoke and is skipped.
                        if (item.IsSubclassOf(typeof(ReportLayoutInfo)))
                        {
                            var customAttributes = item.GetCustomAttributes(typeof(CylaLia.Core2.DI.Setup.Attributes.ReportInstall), true);
                            if (customAttributes.Length > 0)
                            {
                                var constructor = item.GetConstructor(new Type[] { });
                                var o = constructor.Invoke(new object[] { });
                                ReportsToCheck.Add(o as ReportLayoutInfo);
                            }
                        }
                    }
                    catch (System.Reflection.ReflectionTypeLoadException)
                    {
                    }
                    catch (Exception)
                    {
                    }

                }

                foreach (Type item in authorizationList)
                {
                    try
                    {
                        if (item.IsSubclassOf(typeof(AuthorizationInfo)))
                        {
                            var customAttributes = item.GetCustomAttributes(typeof(CylaLia.Core2.DI.Setup.Attributes.AuthorizationInstall), true);
                            if (customAttributes.Length > 0)
                            {
                                // Authorization types must expose a constructor taking a single
                                // string, which receives Token. Types without that constructor
                                // fail at Invoke and are dropped by the catch.
                                var constructor = item.GetConstructor(new Type[] { typeof(string) });
                                var o = constructor.Invoke(new object[] { Token });
                                AuthorizationsToCheck.Add(o as AuthorizationInfo);
                            }
                        }
                    }
                    catch (System.Reflection.ReflectionTypeLoadException)
                    {
                    }
                    catch (Exception)
                    {
                    }

                }

                foreach (Type item in actionsList)
                {
                    try
                    {

                        if (item.IsSubclassOf(typeof(Actions.SetupCustomAction)))
                        {
                            // Custom actions are selected by the ExecuteInstallAction attribute
                            // rather than an Install-style one. They need a public parameterless
                            // constructor.
                            var customAttributes = item.GetCustomAttributes(typeof(Attributes.ExecuteInstallAction), true);
                            if (customAttributes.Length > 0)
                            {
                                var constructor = item.GetConstructor(new Type[] { });
                                var o = constructor.Invoke(new object[] { });
                                ActionsToCheck.Add(o as Actions.SetupCustomAction);
                            }
                        }
                    }
                    catch (System.Reflection.ReflectionTypeLoadException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                }

                // The alert bucket feeds four lists, all gated by the same Install attribute.
                // Bases are tested in the order QueryCategory, Query, Alert, FormattedSearch. The
                // else-if chain adds a type only to the first list whose base it derives from.
                foreach (Type item in AlertList)
                {
                    try
                    {
                        if (item.IsSubclassOf(typeof(QueryCategory)))
                        {
                            var customAttributes = item.GetCustomAttributes(typeof(CylaLia.Core2.DI.Setup.Attributes.Install), true);
                            if (customAttributes.Length > 0)
                            {
                                var constructor = item.GetConstructor(new Type[] { });
                                var o = constructor.Invoke(new object[] { });
                                QCToCheck.Add(o as QueryCategory);
                            }
                        }
                        else if (item.IsSubclassOf(typeof(Query)))
                        {
                            var customAttributes = item.GetCustomAttributes(typeof(CylaLia.Core2.DI.Setup.Attributes.Install), true);
                            if (customAttributes.Length > 0)
                            {
                                var constructor = item.GetConstructor(new Type[] { });
                                var o = constructor.Invoke(new object[] { });
                                QueryToCheck.Add(o as Query);
                            }
                        }
                        else if (item.IsSubclassOf(typeof(Alert)))
                        {
                            var customAttributes = item.GetCustomAttributes(typeof(CylaLia.Core2.DI.Setup.Attributes.Install), true);
                            if (customAttributes.Length > 0)
                            {
                                var constructor = item.GetConstructor(new Type[] { });
                                var o = constructor.Invoke(new object[] { });
                                AlertsToCheck.Add(o as Alert);
                            }
                        }
                        else if (item.IsSubclassOf(typeof(FormattedSearch)))
                        {
                            var customAttributes = item.GetCustomAttributes(typeof(CylaLia.Core2.DI.Setup.Attributes.Install), true);
                            if (customAttributes.Length > 0)
                            {
                                var constructor = item.GetConstructor(new Type[] { });
                                var o = constructor.Invoke(new object[] { });
                                FSToCheck.Add(o as FormattedSearch);
                            }
                        }
                    }
                    catch (System.Reflection.ReflectionTypeLoadException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                }


            }
            catch (Exception)
            {
                // The bare throw keeps the original stack trace. Failures outside the per-type try
                // blocks, such as a null namespace argument, reach the caller, while failures
                // while building an individual type never do.
                throw;
            }


        }
        /// <summary>
        /// ReflectionTypeLoadException.Types holds a null in each slot whose type failed to load.
        /// Only the non-null entries are returned, so callers never see null types.
        /// </summary>
        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                List<Type> loaded = new List<Type>();
                foreach (Type t in ex.Types)
                {
                    if (t != null)
                        loaded.Add(t);
                }
                return loaded;
            }
        }
    #endregion

        #region Install-UnInstall

        public void UnInstall()
        {
           try{
           
           }catch(Exception){throw;}
        }

    #endregion

    }
}
