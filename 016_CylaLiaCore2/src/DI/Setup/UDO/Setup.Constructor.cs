/*
 * Builds an installation setup by scanning the assembly that creates it for table, report,
 * authorization and action types, and creating one instance of each type marked for install. The
 * constructor stores the token and captures the calling assembly, then calls GetTablesToCheck,
 * which reads both; after that it creates the empty work lists and stores the supplied user
 * fields. GetTablesToCheck sorts loaded types into four groups by namespace prefix. For each group
 * it keeps subclasses of the expected base type that carry an attribute with the matching class
 * name, then instantiates them through their parameterless constructor into TablesToCheck,
 * ReportsToCheck, AuthorizationsToCheck and ActionsToCheck.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Core2.DI.Setup.Actions;
using Newtonsoft.Json;
namespace CylaLia.Core2.DI.Setup.UDO
{
    public partial class Setup
    {
        /// <summary>
        /// Set by the constructor before the scan runs. GetTablesToCheck reads types only from this
        /// assembly, so types declared in this library are found only when it is also the caller.
        /// </summary>
        private Assembly _setupCallerAssembly;

        /// <summary>
        /// The user fields are stored as the same list reference the caller passed in, so later
        /// changes the caller makes to that list are seen here.
        /// </summary>
        public Setup(string token, List<ICustomField> userfields)
        {
            DictionariesToCheck = new List<SimpleDictionary>();
            OmmitActions = false;
            try
            {
                // Token must be set before GetTablesToCheck, because each discovered action copies
                // this.Token; if it were assigned after the scan, the actions would not get the
                // token passed in.
                Token = token;
                // GetCallingAssembly returns the assembly of the method that invoked this
                // constructor; it must be captured before GetTablesToCheck, which scans it.
                _setupCallerAssembly = Assembly.GetCallingAssembly();
                GetTablesToCheck();
                TablesToInstal = new List<string>();
                TablesToUpdateFieldsDefaultValue = new List<string>();
                TablesToUpdateUdo = new List<string>();
                TablesToUpdate = new List<string>();
                ActionsToExecute = new List<SetupCustomAction>();
                UserfFields = userfields;
                UserfFieldsToInstall = new List<ICustomField>();
                UserfFieldsToUpdate = new List<ICustomField>();
                KeystToUpdate = new List<string>();
            }
            catch (Exception Err)
            {
                // Any failure that escapes setup is rethrown unchanged, so callers see the
                // original exception and stack trace.
                throw;
            }
        }

        /// <summary>
        /// Fills the four ToCheck lists from _setupCallerAssembly. Errors for a single type are
        /// swallowed, so a type that cannot be built is left out rather than stopping the scan.
        /// </summary>
        private void GetTablesToCheck()
        {
            TablesToCheck = new List<object>();
            // GetTablesToCheck is only called from the constructor in this class. The scanned
            // assembly is the one that creates Setup, captured in the constructor.
            System.Reflection.Assembly asm = _setupCallerAssembly;
            List<Type> TablesTypes = new List<Type>();
            List<Type> ReportTypes = new List<Type>();
            List<Type> AuthorizationTypes = new List<Type>();
            List<Type> ActionTypes = new List<Type>();

            try
            {
                // If GetTypes throws ReflectionTypeLoadException, the types that did load are
                // still scanned and only the failing ones are left out.
                foreach (Type t in GetLoadableTypes(asm))
                {
                    // Types in the global namespace have a null Namespace and are skipped. The
                    // test is a plain prefix match, so a namespace such as
                    // CylaLia.ProcessForce.Database.TablesExtra also counts as a table namespace.
                    if (t.Namespace != null)
                    {
                        if (t.Namespace.StartsWith("CylaLia.ProcessForce.Database.Tables")) TablesTypes.Add(t);
                        if (t.Namespace.StartsWith("CylaLia.ProcessForce.Database.Reports")) ReportTypes.Add(t);
                        if (t.Namespace.StartsWith("CylaLia.ProcessForce.Database.Authorizations")) AuthorizationTypes.Add(t);
                        if (t.Namespace.StartsWith("CylaLia.ProcessForce.Database.Actions")) ActionTypes.Add(t);
                    }
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                foreach (var x in ex.LoaderExceptions)
                {
                    var xx = x as Exception;
                }
            }


            TablesToCheck = new List<object>();
            ReportsToCheck = new List<ReportLayoutInfo>();
            AuthorizationsToCheck = new List<AuthorizationInfo>();
            ActionsToCheck = new List<SetupCustomAction>();
            foreach (Type t in TablesTypes)
            {
                try
                {
                    // IsSubclassOf is false for UDOManager itself, so only derived types qualify.
                    if (t.IsSubclassOf(typeof(UDOManager)))
                    {
                        object[] PribaAttributes = t.GetCustomAttributes(false);
                        if (PribaAttributes.Length > 0)
                        {
                            bool IsInstallTable = false;
                            foreach (object o in PribaAttributes)
                            {
                                // The attribute is recognised by its simple class name, not by its
                                // type, so any attribute class called Install counts whatever its
                                // namespace. GetCustomAttributes(false) ignores attributes
                                // declared only on base classes.
                                if (o.GetType().Name == "Install")
                                {
                                    IsInstallTable = true;
                                    break;
                                }
                            }
                            if (IsInstallTable)
                            {
                                // GetConstructor returns null when there is no public
                                // parameterless constructor; Invoke then throws, the catch below
                                // swallows it, and the type is left out. Example: a class in
                                // CylaLia.ProcessForce.Database.Tables.Items that derives from
                                // UDOManager, has [Install] and has a public no-argument
                                // constructor adds one instance to TablesToCheck. Give it only a
                                // constructor taking a string and it adds nothing.
                                ConstructorInfo ctorInfo = t.GetConstructor(Type.EmptyTypes);
                                object obj = ctorInfo.Invoke(null);
                                TablesToCheck.Add(obj);
                            }
                        }
                    }
                }

                catch (ReflectionTypeLoadException ex)
                {
                    foreach (var x in ex.LoaderExceptions)
                    {
                        var xx = x as Exception;
                    }
                }
                catch (Exception Err)
                {

                }
            }

            foreach (Type t in ReportTypes)
            {
                try
                {
                    if (t.IsSubclassOf(typeof(ReportLayoutInfo)))
                    {
                        object[] PribaAttributes = t.GetCustomAttributes(false);
                        if (PribaAttributes.Length > 0)
                        {
                            bool IsInstallTable = false;
                            foreach (object o in PribaAttributes)
                            {
                                if (o.GetType().Name == "ReportInstall")
                                {
                                    IsInstallTable = true;
                                    break;
                                }
                            }
                            if (IsInstallTable)
                            {
                                ConstructorInfo ctorInfo = t.GetConstructor(Type.EmptyTypes);
                                object obj = ctorInfo.Invoke(new object[] { });
                                // The as cast cannot give null here, because the subclass check
                                // above has already passed.
                                ReportsToCheck.Add(obj as ReportLayoutInfo);
                            }
                        }
                    }
                }

                catch (ReflectionTypeLoadException ex)
                {
                    foreach (var x in ex.LoaderExceptions)
                    {
                        var xx = x as Exception;
                    }
                }
                catch (Exception Err)
                {

                }
            }

            foreach (Type t in AuthorizationTypes)
            {
                try
                {
                    // Same pattern as reports, but the attribute must be named
                    // AuthorizationInstall and the base type is AuthorizationInfo.
                    if (t.IsSubclassOf(typeof(AuthorizationInfo)))
                    {
                        object[] PribaAttributes = t.GetCustomAttributes(false);
                        if (PribaAttributes.Length > 0)
                        {
                            bool IsInstallTable = false;
                            foreach (object o in PribaAttributes)
                            {
                                if (o.GetType().Name == "AuthorizationInstall")
                                {
                                    IsInstallTable = true;
                                    break;
                                }
                            }
                            if (IsInstallTable)
                            {
                                ConstructorInfo ctorInfo = t.GetConstructor(Type.EmptyTypes);
                                object obj = ctorInfo.Invoke(new object[] { });
                                AuthorizationsToCheck.Add(obj as AuthorizationInfo);
                            }
                        }
                    }
                }

                catch (ReflectionTypeLoadException ex)
                {
                    foreach (var x in ex.LoaderExceptions)
                    {
                        var xx = x as Exception;
                    }
                }
                catch (Exception Err)
                {

                }
            }

            foreach (Type t in ActionTypes)
            {
                try
                {
                    if (t.IsSubclassOf(typeof(SetupCustomAction)))
                    {
                        object[] PribaAttributes = t.GetCustomAttributes(false);
                        if (PribaAttributes.Length > 0)
                        {
                            bool IsInstallTable = false;
                            foreach (object o in PribaAttributes)
                            {
                                // Actions are marked by an attribute class named
                                // ExecuteInstallAction rather than an Install-style name.
                                if (o.GetType().Name == "ExecuteInstallAction")
                                {
                                    IsInstallTable = true;
                                    break;
                                }
                            }
                            if (IsInstallTable)
                            {
                                ConstructorInfo ctorInfo = t.GetConstructor(Type.EmptyTypes);
                                object obj = ctorInfo.Invoke(new object[] { });
                                SetupCustomAction action = obj as SetupCustomAction;
                                // Unlike tables, reports and authorizations, actions get state
                                // after construction: the setup's token is copied onto each one.
                                action.Token = this.Token;
                                ActionsToCheck.Add(action);
                            }
                        }
                    }
                }

                catch (ReflectionTypeLoadException ex)
                {
                    foreach (var x in ex.LoaderExceptions)
                    {
                        var xx = x as Exception;
                    }
                }
                catch (Exception Err)
                {

                }
            }

        }
    }
}
