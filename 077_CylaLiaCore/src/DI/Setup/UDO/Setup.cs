/*
 * Prepares and applies an application's database structure on a company database through the
 * SAPbobsCOM DI and SAPbouiCOM UI libraries. A constructor finds classes by namespace prefix and
 * install attribute, creates one instance of each, and keeps them in the *ToCheck lists.
 * IsUpdateRequired or IsUpdateRequiredNew then compares those instances and the caller's user
 * fields with the database, fills the install and update lists, and returns whether any work
 * exists. Update walks those lists in a fixed order, RunAction executes the queued custom actions
 * and logs them, and CreateUpdateEntry writes a history row. Update needs a check to have run
 * first, and RunAction runs nothing without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Setup.Actions;
using CylaLia.Core.DI.Setup.Attributes;
using CylaLia.Core.DI.Setup.UDO.Model;
using CylaLia.Core.DI.Setup.UDO.Model.Representation;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Licencing;
using CylaLia.Core.Translations;
using CylaLia.Core.UI;
using CylaLia.Core.UI.ProgressBars;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using SAPbouiCOM;

namespace CylaLia.Core.DI.Setup.UDO
{
    /// <summary>
    /// PostSharp's Log aspect is applied to the whole class with the given string argument, so
    /// calls into its methods are logged by that library rather than by code shown here.
    /// </summary>
    [Log("extreeme")]
    public class Setup
    {
        /// <summary>
        /// When true, both check methods and Update draw progress bars in the client, and the
        /// DisplayException calls that pass !CreateProgressBar get false as their third argument. A
        /// check or Update sets it to false when the client reports the progress-bar resource as
        /// occupied. That change lasts for later calls on this instance, including Update's final
        /// choice between a message box and a thrown exception.
        /// </summary>
        public bool CreateProgressBar = false;
        /// <summary>
        /// Supplier for the required database version. It is invoked at most once, on the first
        /// read of Required_DB_Number, and only the constructor taking two Func arguments sets it.
        /// </summary>
        public Func<double> GetRequiredDbNumber { get; set; }
        /// <summary>
        /// Lazy, cached read: the first access calls GetRequiredDbNumber and stores the result, and
        /// later accesses return the stored value. For example, if the supplier returns 4.2 the
        /// first time and would return 4.3 later, every read still yields 4.2. A null supplier
        /// makes the first read throw NullReferenceException.
        /// </summary>
        public double Required_DB_Number
        {
            get
            {
                if (required_DB_Number.HasValue) return required_DB_Number.Value;
                else
                {
                    required_DB_Number = GetRequiredDbNumber();
                    return required_DB_Number.Value;
                }
            }
        }
        public Func<double> GetCurrentDbNumber { get; set; }
        /// <summary>
        /// Same lazy caching as Required_DB_Number, backed by GetCurrentDbNumber. The setter
        /// ignores the assigned value, so the cached number can only come from the supplier. Once
        /// read, it stays fixed for the instance, even after Update has changed the database.
        /// </summary>
        public double Current_DB_Number
        {
            get
            {
                if (current_DB_Number.HasValue)
                    return current_DB_Number.Value;
                else
                {
                    current_DB_Number = GetCurrentDbNumber();
                    return current_DB_Number.Value;
                }
            }
            set
            {
            }
        }

        /// <summary>
        /// Null means the matching supplier has not been called yet; once set, the value is kept
        /// for the life of the instance.
        /// </summary>
        private double? required_DB_Number;
        private double? current_DB_Number;

        /// <summary>
        /// Holds type full names rather than instances. Update finds each instance again by
        /// comparing these names with GetType().FullName of the TablesToCheck entries.
        /// </summary>
        private List<string> TablesToUpdate;
      
        /// <summary>
        /// UDOManager instances typed as object, created during discovery. The namespace-based
        /// discovery sorts them with UDOManager.ComparePriority, and the check appends names in
        /// this order, so the sort also sets the order in which Update installs and changes tables.
        /// </summary>
        private List<object> TablesToCheck;
        /// <summary>
        /// Report, authorization and custom-action instances created during discovery; the check
        /// methods read them to decide what to install, update or run.
        /// </summary>
        private List<ReportLayoutInfo> ReportsToCheck;
        private List<AuthorizationInfo> AuthorizationsToCheck;

        private List<SetupCustomAction> ActionsToCheck;

        /// <summary>
        /// Filled only by the namespace-based discovery from the alerts namespace. The
        /// calling-assembly constructor leaves these four lists null, which is why each check
        /// method tests them for null before looping.
        /// </summary>
        private List<QueryCategory> QCToCheck;
        private List<Query> QueryToCheck;
        private List<Alert> AlertsToCheck;
        private List<FormattedSearch> FSToCheck;

        /// <summary>
        /// These name lists are created once in the constructor and appended to by each check run,
        /// one entry per UpdateType value a table reports. Nothing clears them, so calling a check
        /// method twice on one instance queues each name twice.
        /// </summary>
        private List<string> TablesToInstal;
        private List<string> KeystToUpdate;
        private List<string> TablesToUpdateUdo;
        private List<string> TablesToUpdateFieldsDefaultValue;
        /// <summary>
        /// Passed to every query, transaction and helper that takes a token, and used to pick the
        /// company in RunAction and CreateUpdateEntry.
        /// </summary>
        internal string Token;
        /// <summary>
        /// The caller's field definitions, held by reference. The check methods split them into the
        /// install and update lists and may remove already stored keys from an entry's
        /// ValidValuesMD, so the caller's objects change too.
        /// </summary>
        private List<ICustomField> UserfFields;
        private List<ICustomField> UserfFieldsToInstall;
        private List<ICustomField> UserfFieldsToUpdate;

        private List<SimpleDictionary> DictionariesToInstall;
        /// <summary>
        /// Created inline, unlike its siblings, because the namespace-based discovery adds to it
        /// while running from the constructor. The calling-assembly discovery never fills it, so
        /// the dictionary loops then see an empty list.
        /// </summary>
        private List<SimpleDictionary> DictionariesToCheck = new List<SimpleDictionary>();
        private List<SimpleDictionary> DictionariesToUpdate;

        /// <summary>
        /// Rebuilt by each check run from ReportsToCheck. NeedInstall is asked first, so a report
        /// goes into at most one of the two lists.
        /// </summary>
        private List<ReportLayoutInfo> ReportsToInstall;
        private List<ReportLayoutInfo> ReportsToUpdate;

        /// <summary>
        /// These lists hold UDOManager instances, not names, typed as object. Update casts each one
        /// back before installing or updating its document layout.
        /// </summary>
        private List<object> DocumentLayoutsToUpdate;
        private List<object> DocumentLayoutsToInstall;

        /// <summary>
        /// Both lists are recreated by each check run, but only AuthorizationsToUpdate receives
        /// entries there.
        /// </summary>
        private List<AuthorizationInfo> AuthorizationsToInstall;
        private List<AuthorizationInfo> AuthorizationsToUpdate;

        /// <summary>
        /// UDOManager instances whose document authorizations the table check reported for install
        /// or update. Update calls InstallDocumentAuthorization or UpdateDocumentAuthorization on
        /// them.
        /// </summary>
        private List<object> DocumentAuthorizationsToInstall;
        private List<object> DocumentAuthorizationsToUpdate;

        /// <summary>
        /// Actions chosen by a check run from ActionsToCheck. The constructor creates it empty, so
        /// RunAction without a prior check executes nothing.
        /// </summary>
        private List<SetupCustomAction> ActionsToExecute;

        /// <summary>
        /// Items from the matching *ToCheck lists for which IsInDatabase returned false. These four
        /// kinds have only an install path and no update path.
        /// </summary>
        private List<QueryCategory> QCToInstall;
        private List<Query> QueryToInstall;
        private List<FormattedSearch> FSToInstall;
        private List<Alert> AlertsToInstall;
        /// <summary>
        /// When true, RunAction skips creating the bar, reading the action log and running actions,
        /// and returns a result with no errors.
        /// </summary>
        public bool OmmitActions = false;
        /// <summary>
        /// Reads ConnectionHolder.Company on each access, so a reconnect between calls is picked up
        /// without storing a reference here.
        /// </summary>
        private SAPbobsCOM.Company company { get { return ConnectionHolder.Company; } }

        /// <summary>
        /// Sum of thirteen list counts, used together with the user count as the maximum of
        /// Update's progress bar. Authorizations, default-value updates, field updates,
        /// dictionaries and actions are not counted. Example: two tables to install, one UDO
        /// update, three new fields and one report give 7. Several counted lists are created only
        /// by a check method, so reading this before a check throws NullReferenceException.
        /// </summary>
        private int InstallerCount
        {
            get
            {
                return TablesToInstal.Count + TablesToUpdate.Count + TablesToUpdateUdo.Count + UserfFieldsToInstall.Count + KeystToUpdate.Count
                    + ReportsToInstall.Count + ReportsToUpdate.Count + DocumentLayoutsToInstall.Count + DocumentLayoutsToUpdate.Count
                    + QCToInstall.Count + QueryToInstall.Count + AlertsToInstall.Count + FSToInstall.Count;
            }
        }

        public enum UpdateType2
        {
            NoUpdate = 0,
            Install = 1,
            Update = 2,
        }

        /// <summary>
        /// Loads the assembly from the given path and scans it with the five namespace prefixes.
        /// CreateProgressBar is assigned before the scan because the scan's error reporting reads
        /// it. The two functions are only stored for the lazy DB-number properties; they are not
        /// called here.
        /// </summary>
        public Setup(string token, List<ICustomField> userfields, bool create_ProgressBar, string assemblyFile,
            string tableNamespace,
            string reportNamespace,
            string authorizationNamespace,
            string customActionNamespace,
            string alertsNamespace,
            Func<double> currentDbVersionFunc,
            Func<double> requiredDbVersionFunc
            )
        {
            this.Token = token;
            this.CreateProgressBar = create_ProgressBar;
            // Assembly.LoadFrom throws if the path does not lead to a loadable assembly, and that
            // exception leaves the constructor.
            var assembly=  System.Reflection.Assembly.LoadFrom(assemblyFile);

            // Discovery runs before the name lists below exist. This order works because discovery
            // only fills the *ToCheck lists.
            GetTablesToCheck(assembly, tableNamespace, reportNamespace, authorizationNamespace, customActionNamespace, alertsNamespace);

            TablesToInstal = new List<string>();
            TablesToUpdateFieldsDefaultValue = new List<string>();
            TablesToUpdateUdo = new List<string>();

            TablesToUpdate = new List<string>();
            ActionsToExecute = new List<SetupCustomAction>();
            UserfFields = userfields;
            UserfFieldsToInstall = new List<ICustomField>();
            UserfFieldsToUpdate = new List<ICustomField>();
            KeystToUpdate = new List<string>();
            this.GetCurrentDbNumber = currentDbVersionFunc;
            this.GetRequiredDbNumber = requiredDbVersionFunc;
        }
        /// <summary>
        /// Same as the constructor above but without the version suppliers. GetCurrentDbNumber and
        /// GetRequiredDbNumber must be assigned through their public setters before any check,
        /// Update or CreateUpdateEntry reads the DB numbers.
        /// </summary>
        public Setup(string token, List<ICustomField> userfields, bool create_ProgressBar, string assemblyFile,
            string tableNamespace,
            string reportNamespace,
            string authorizationNamespace,
            string customActionNamespace,
            string alertsNamespace
        )
        {
            this.Token = token;
            this.CreateProgressBar = create_ProgressBar;
            var assembly = System.Reflection.Assembly.LoadFrom(assemblyFile);

            GetTablesToCheck(assembly, tableNamespace, reportNamespace, authorizationNamespace, customActionNamespace, alertsNamespace);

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
        /// <summary>
        /// Reads the fixed "CylaLia.ProcessForce.Database.*" namespaces from the calling assembly.
        /// It does not set the DB number functions, so reading Current_DB_Number or
        /// Required_DB_Number later needs them to be assigned first.
        /// </summary>
        public Setup(string token, List<ICustomField> userfields)
        {
            this.Token = token;
            // CreateProgressBar keeps its default of false here, so this path draws no progress
            // bars unless the field is set later.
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

        /// <summary>
        /// Calling-assembly discovery with fixed namespace prefixes. It recognises install
        /// attributes by the simple type name of the attribute, e.g. any attribute class named
        /// Install, and only among attributes declared directly on the class. The other overload
        /// instead matches the attribute types themselves and also accepts inherited ones.
        /// Dictionaries, query categories, queries, alerts and formatted searches are not collected
        /// here.
        /// </summary>
        private void GetTablesToCheck()
        {
            TablesToCheck = new List<object>();
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetCallingAssembly();
            List<Type> tables = new List<Type>();
            List<Type> reports = new List<Type>();
            List<Type> authorizations = new List<Type>();
            List<Type> actions = new List<Type>();

            try
            {
                // Namespaces are compared by prefix, so a type in a deeper namespace under the
                // tables prefix still lands in the tables list. Types without a namespace are
                // skipped.
                foreach (Type objType in GetLoadableTypes(assembly))
                {
                    if (objType.Namespace != null)
                    {
                        if (objType.Namespace.StartsWith("CylaLia.ProcessForce.Database.Tables"))
                            tables.Add(objType);
                        if (objType.Namespace.StartsWith("CylaLia.ProcessForce.Database.Reports"))
                            reports.Add(objType);
                        if (objType.Namespace.StartsWith("CylaLia.ProcessForce.Database.Authorizations"))
                            authorizations.Add(objType);
                        if (objType.Namespace.StartsWith("CylaLia.ProcessForce.Database.Actions"))
                            actions.Add(objType);
                    }
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Each loader exception is shown separately, with the outer exception attached and
                // false as the third argument.
                var loaderExceptions = ex.LoaderExceptions.GetEnumerator();
                while (loaderExceptions.MoveNext())
                {
                    var exception = loaderExceptions.Current as Exception;
                    ExceptionHandler.DisplayException(exception.Message, ex, false);
                }
            }

            TablesToCheck = new List<object>();
            ReportsToCheck = new List<ReportLayoutInfo>();
            AuthorizationsToCheck = new List<AuthorizationInfo>();
            ActionsToCheck = new List<SetupCustomAction>();

            foreach (Type tableType in tables)
            {
                try
                {
                    if (tableType.IsSubclassOf(typeof(UDOManager)))
                    {
                        object[] attributes = tableType.GetCustomAttributes(false);

                        // A type with no custom attributes at all is skipped without further
                        // checks.
                        if (attributes.Length > 0)
                        {
                            bool isInstallMarked = false;
                            foreach (object obj in attributes)
                            {
                                if (obj.GetType().Name == "Install")
                                {
                                    isInstallMarked = true;
                                    break;
                                }
                            }

                            if (isInstallMarked == false)
                                continue;

                            // GetConstructor with an empty type array finds only a public
                            // parameterless constructor. If there is none it returns null, and
                            // Invoke then throws NullReferenceException. The general catch below
                            // reports the type with the mwi07 message and moves on.
                            ConstructorInfo constructor = tableType.GetConstructor(new Type[] { });
                            object constInstance = constructor.Invoke(null);
                            TablesToCheck.Add(constInstance);
                        }
                    }
                }
                catch (ReflectionTypeLoadException ex)
                {
                    var loaderExceptions = ex.LoaderExceptions.GetEnumerator();
                    while (loaderExceptions.MoveNext())
                    {
                        var exception = loaderExceptions.Current as Exception;
                        ExceptionHandler.DisplayException(exception.Message, ex, false);
                    }
                }
                catch (Exception ex)
                {
                    // A failure in one type is reported and discovery continues with the next
                    // type, so one broken class does not stop the others from being collected.
                    ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi07", tableType.Name), ex, false);
                }
            }

            foreach (Type reportType in reports)
            {
                try
                {
                    if (reportType.IsSubclassOf(typeof(ReportLayoutInfo)))
                    {
                        object[] attributes = reportType.GetCustomAttributes(false);

                        if (attributes.Length > 0)
                        {
                            bool isInstallMarked = false;
                            foreach (object obj in attributes)
                            {
                                if (obj.GetType().Name == "ReportInstall")
                                {
                                    isInstallMarked = true;
                                    break;
                                }
                            }

                            if (isInstallMarked == false)
                                continue;

                            ConstructorInfo constructor = reportType.GetConstructor(new Type[] { });
                            object constInstance = constructor.Invoke(new object[] { });
                            ReportsToCheck.Add(constInstance as ReportLayoutInfo);
                        }
                    }
                }
                catch (ReflectionTypeLoadException ex)
                {
                    var loaderExceptions = ex.LoaderExceptions.GetEnumerator();
                    while (loaderExceptions.MoveNext())
                    {
                        var exception = loaderExceptions.Current as Exception;
                        ExceptionHandler.DisplayException(exception.Message, ex, false);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi07", reportType.Name), ex, false);
                }
            }

            foreach (Type authorizationType in authorizations)
            {
                try
                {
                    if (authorizationType.IsSubclassOf(typeof(AuthorizationInfo)))
                    {
                        object[] attributes = authorizationType.GetCustomAttributes(false);

                        if (attributes.Length > 0)
                        {
                            bool isInstallMarked = false;
                            foreach (object obj in attributes)
                            {
                                if (obj.GetType().Name == "AuthorizationInstall")
                                {
                                    isInstallMarked = true;
                                    break;
                                }
                            }

                            if (isInstallMarked == false)
                                continue;

                            ConstructorInfo constructor = authorizationType.GetConstructor(new Type[] { });
                            object constInstance = constructor.Invoke(new object[] { });
                            AuthorizationsToCheck.Add(constInstance as AuthorizationInfo);
                        }
                    }
                }
                catch (ReflectionTypeLoadException ex)
                {
                    var loaderExceptions = ex.LoaderExceptions.GetEnumerator();
                    while (loaderExceptions.MoveNext())
                    {
                        var exception = loaderExceptions.Current as Exception;
                        ExceptionHandler.DisplayException(exception.Message, ex, false);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi07", authorizationType.Name), ex, false);
                }
            }

            foreach (Type actionType in actions)
            {
                try
                {
                    if (actionType.IsSubclassOf(typeof(SetupCustomAction)))
                    {
                        object[] attributes = actionType.GetCustomAttributes(false);

                        if (attributes.Length > 0)
                        {
                            bool isInstallMarked = false;
                            foreach (object obj in attributes)
                            {
                                if (obj.GetType().Name == "ExecuteInstallAction")
                                {
                                    isInstallMarked = true;
                                    break;
                                }
                            }

                            if (isInstallMarked == false)
                                continue;

                            ConstructorInfo constructor = actionType.GetConstructor(new Type[] { });
                            object constInstance = constructor.Invoke(new object[] { });
                            SetupCustomAction actionInstance = constInstance as SetupCustomAction;
                            // Each action instance receives this instance's Token before it is
                            // queued.
                            actionInstance.Token = this.Token;
                            ActionsToCheck.Add(actionInstance);
                        }
                    }
                }
                catch (ReflectionTypeLoadException ex)
                {
                    var loaderExceptions = ex.LoaderExceptions.GetEnumerator();
                    while (loaderExceptions.MoveNext())
                    {
                        var exception = loaderExceptions.Current as Exception;
                        ExceptionHandler.DisplayException(exception.Message, ex, false);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi07", actionType.Name), ex, false);
                }
            }
        }

        /// <summary>
        /// Namespace-based discovery. Every type whose namespace starts with one of the five
        /// prefixes goes into that prefix's list, and a type can match several prefixes when they
        /// nest. Each list is then filtered by base class and install attribute, instances are
        /// created from their constructors, and tables are sorted by priority. Failures are
        /// reported per type, and that type is skipped.
        /// </summary>
        private void GetTablesToCheck(System.Reflection.Assembly assembly, string tableNamespace, string reportNamespace, string authorizationNamespace,string actionsNamespace,string alertnamespace)
        {
            TablesToCheck = new List<object>();
            System.Reflection.Assembly assemblyc = assembly;
            List<Type> tables = new List<Type>();
            List<Type> reports = new List<Type>();
            List<Type> authorizations = new List<Type>();
            List<Type> actions = new List<Type>();
            List<Type> alerts = new List<Type>();

            try
            {
                foreach (Type objType in GetLoadableTypes(assemblyc))
                {
                    if (objType.Namespace != null)
                    {
                        // A null prefix makes StartsWith throw ArgumentNullException. The catch
                        // below does not handle it, so the constructor fails.
                        if (objType.Namespace.StartsWith(alertnamespace))
                            alerts.Add(objType);
                        if (objType.Namespace.StartsWith(tableNamespace))
                            tables.Add(objType);
                        if (objType.Namespace.StartsWith(reportNamespace))
                            reports.Add(objType);
                        if (objType.Namespace.StartsWith(authorizationNamespace))
                            authorizations.Add(objType);
                        if (objType.Namespace.StartsWith(actionsNamespace))
                            actions.Add(objType);
                    }
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                var loaderExceptions = ex.LoaderExceptions.GetEnumerator();
                while (loaderExceptions.MoveNext())
                {
                    var exception = loaderExceptions.Current as Exception;
                    // Here the third argument follows !CreateProgressBar, while the action and
                    // alert loops further down pass false.
                    ExceptionHandler.DisplayException(exception.Message, ex, !CreateProgressBar);
                }
            }

            TablesToCheck = new List<object>();
            ReportsToCheck = new List<ReportLayoutInfo>();
            AuthorizationsToCheck = new List<AuthorizationInfo>();
            ActionsToCheck = new List<SetupCustomAction>();
            QCToCheck = new List<QueryCategory>();
            QueryToCheck = new List<Query>();
            AlertsToCheck = new List<Alert>();
            FSToCheck = new List<FormattedSearch>();
            foreach (Type tableType in tables)
            {
                try
                {
                    if (tableType.IsSubclassOf(typeof(UDOManager)))
                    {
                        // Inherited attributes count here, so a class deriving from a
                        // TableInstall-marked class is installed too.
                        object[] attributes = tableType.GetCustomAttributes(typeof(TableInstall), true);
                        if (attributes.Length > 0)
                        {
                            object constInstance = null;
                            var constructor = tableType.GetConstructor(new Type[] { });
                            // A table without a public parameterless constructor may offer one
                            // taking IUIDIConnection, which gets ConnectionHolder.UIDIConnection.
                            // If neither exists, constructor stays null, Invoke throws, and the
                            // type is reported with mwi07.
                            if (constructor == null)
                            {
                                constructor = tableType.GetConstructor(new Type[] { typeof(IUIDIConnection) });
                                constInstance = constructor.Invoke(new object[] { ConnectionHolder.UIDIConnection });
                            }
                            else
                            {
                                constInstance = constructor.Invoke(null);
                            }
                            TablesToCheck.Add(constInstance);
                        }
                    }
                    else if (tableType.IsSubclassOf(typeof(SimpleDictionary)))
                    {
                        object constInstance = null;
                        var constructor = tableType.GetConstructor(new Type[] { });
                        if (constructor == null)
                        {
                            constructor = tableType.GetConstructor(new Type[] { });
                            constInstance = constructor.Invoke(new object[] { });
                        }
                        else
                        {
                            constInstance = constructor.Invoke(null);
                        }
                        this.DictionariesToCheck.Add(constInstance as SimpleDictionary);
                    }
                }
                catch (ReflectionTypeLoadException ex)
                {
                    var loaderExceptions = ex.LoaderExceptions.GetEnumerator();
                    while (loaderExceptions.MoveNext())
                    {
                        var exception = loaderExceptions.Current as Exception;
                        ExceptionHandler.DisplayException(exception.Message, ex, !CreateProgressBar);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi07", tableType.Name), ex, !CreateProgressBar);
                }
            }
            // Sorting fixes the processing order: the check walks TablesToCheck in this order, so
            // names enter the install and update lists by priority. List.Sort is not stable, so
            // tables with equal priority may come out in any order.
            this.TablesToCheck.Sort(UDOManager.ComparePriority);
            foreach (Type reportType in reports)
            {
                try
                {
                    if (reportType.IsSubclassOf(typeof(ReportLayoutInfo)))
                    {
                        object[] attributes = reportType.GetCustomAttributes(typeof(ReportInstall), true);
                        if (attributes.Length > 0)
                        {
                            ConstructorInfo constructor = reportType.GetConstructor(new Type[] { });
                            object constInstance = constructor.Invoke(new object[] { });
                            ReportsToCheck.Add(constInstance as ReportLayoutInfo);
                        }
                    }
                }
                catch (ReflectionTypeLoadException ex)
                {
                    var loaderExceptions = ex.LoaderExceptions.GetEnumerator();
                    while (loaderExceptions.MoveNext())
                    {
                        var exception = loaderExceptions.Current as Exception;
                        ExceptionHandler.DisplayException(exception.Message, ex, !CreateProgressBar);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi07", reportType.Name), ex, !CreateProgressBar);
                }
            }

            foreach (Type authorizationType in authorizations)
            {
                try
                {
                    if (authorizationType.IsSubclassOf(typeof(AuthorizationInfo)))
                    {
                        object[] attributes = authorizationType.GetCustomAttributes(typeof(AuthorizationInstall), true);
                        if (attributes.Length > 0)
                        {
                            ConstructorInfo constructor = authorizationType.GetConstructor(new Type[] { });
                            object constInstance = constructor.Invoke(new object[] { });
                            AuthorizationsToCheck.Add(constInstance as AuthorizationInfo);
                        }
                    }
                }
                catch (ReflectionTypeLoadException ex)
                {
                    var loaderExceptions = ex.LoaderExceptions.GetEnumerator();
                    while (loaderExceptions.MoveNext())
                    {
                        var exception = loaderExceptions.Current as Exception;
                        ExceptionHandler.DisplayException(exception.Message, ex, !CreateProgressBar);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi07", authorizationType.Name), ex, !CreateProgressBar);
                }
            }

            foreach (Type actionType in actions)
            {
                try
                {
                    if (actionType.IsSubclassOf(typeof(SetupCustomAction)))
                    {
                        // Inherited ExecuteInstallAction attributes are accepted here. However,
                        // the check and RunAction read the attribute with inheritance off and take
                        // index [0], so an action must declare the attribute on its own class.
                        object[] attributes = actionType.GetCustomAttributes(typeof(ExecuteInstallAction), true);
                        if (attributes.Length > 0)
                        {
                            ConstructorInfo constructor = actionType.GetConstructor(new Type[] { });
                            object constInstance = constructor.Invoke(new object[] { });
                            ActionsToCheck.Add(constInstance as SetupCustomAction);
                        }
                    }
                }
                catch (ReflectionTypeLoadException ex)
                {
                    var loaderExceptions = ex.LoaderExceptions.GetEnumerator();
                    while (loaderExceptions.MoveNext())
                    {
                        var exception = loaderExceptions.Current as Exception;
                        ExceptionHandler.DisplayException(exception.Message, ex, false);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi07", actionType.Name), ex, false);
                }
            }

            foreach (Type alertType in alerts)
            {
                try
                {
                    // The base-class tests run in the order QueryCategory, Query, Alert,
                    // FormattedSearch and stop at the first match. A class deriving from two of
                    // these lands only in the first matching list. Each kind needs the Install
                    // attribute, inherited ones included.
                    if (alertType.IsSubclassOf(typeof(QueryCategory)))
                    {
                        object[] attributes = alertType.GetCustomAttributes(typeof(Install), true);
                        if (attributes.Length > 0)
                        {
                            ConstructorInfo constructor = alertType.GetConstructor(new Type[] { });
                            object constInstance = constructor.Invoke(new object[] { });
                            QCToCheck.Add(constInstance as QueryCategory);
                        }
                    }
                    else if (alertType.IsSubclassOf(typeof(Query)))
                    {
                        object[] attributes = alertType.GetCustomAttributes(typeof(Install), true);
                        if (attributes.Length > 0)
                        {
                            ConstructorInfo constructor = alertType.GetConstructor(new Type[] { });
                            object constInstance = constructor.Invoke(new object[] { });
                            QueryToCheck.Add(constInstance as Query);
                        }
                    }
                    else if (alertType.IsSubclassOf(typeof(Alert)))
                    {
                        object[] attributes = alertType.GetCustomAttributes(typeof(Install), true);
                        if (attributes.Length > 0)
                        {
                            ConstructorInfo constructor = alertType.GetConstructor(new Type[] { });
                            object constInstance = constructor.Invoke(new object[] { });
                            AlertsToCheck.Add(constInstance as Alert);
                        }
                    }
                    else if (alertType.IsSubclassOf(typeof(FormattedSearch)))
                    {
                        object[] attributes = alertType.GetCustomAttributes(typeof(Install), true);
                        if (attributes.Length > 0)
                        {
                            ConstructorInfo constructor = alertType.GetConstructor(new Type[] { });
                            object constInstance = constructor.Invoke(new object[] { });
                            FSToCheck.Add(constInstance as FormattedSearch);
                        }
                    }
                }
                catch (ReflectionTypeLoadException ex)
                {
                    var loaderExceptions = ex.LoaderExceptions.GetEnumerator();
                    while (loaderExceptions.MoveNext())
                    {
                        var exception = loaderExceptions.Current as Exception;
                        ExceptionHandler.DisplayException(exception.Message, ex, false);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi07", alertType.Name), ex, false);
                }
            }
        }

        /// <summary>
        /// Returns every type of the assembly or, when some types fail to load, only those that did
        /// load: ReflectionTypeLoadException.Types holds null for each failed type, and those nulls
        /// are dropped. Example: ten types, two of them depending on a missing assembly, yield
        /// eight types and no error, so the callers' loader-exception catches never see this case.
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

        public void UnInstall()
        {
        }

        /// <summary>
        /// Applies what the last check found, in this order: user fields, authorizations, document
        /// authorizations, table installs, table updates, default values, keys, UDO updates, field
        /// hiding, document layouts, reports, dictionaries, query categories, queries, alerts and
        /// formatted searches. Table, field and UDO steps record failures per item and continue.
        /// The other loops have no per-item catch, so an exception there leaves the method; the
        /// finally block still resets the flag and the bar.
        /// </summary>
        public Result Update()
        {
            // The flag is set before anything else and reset in the finally block, so it stays
            // true for the whole run of this method, even when an exception leaves it.
            PermissionsManager.InstallationInProgress = true;
            Result result = new Result();
            ProgressBarManager progressBar = null;
            try
            {
                int usersCount = 0;

                if (CreateProgressBar)
                {
                    // Users are counted because the bar and this count are also handed to the
                    // field-hiding step. The maximum is therefore InstallerCount plus the user
                    // count, e.g. 7 + 12 = 19.
                    var r = SettingsUDFVisibilityTools.GetAllUsers(Token);
                    usersCount = r.Count();
                    try
                    {
                        // If the client reports the resource as occupied, the rest of this
                        // instance runs without bars, and DisplayException gets true as its third
                        // argument from then on. Any other creation failure is swallowed too, but
                        // in that case CreateProgressBar stays true while progressBar stays null.
                        progressBar = new ProgressBarManager(ConnectionHolder.Application, Translation.GetTranslatedMessage("INSTALLING_ADDON"), this.InstallerCount + usersCount);
                    }
                    catch(Exception e)
                    {
                        if (e.Message.Contains("resource is occupied and can not be used at this time"))
                        {
                            CreateProgressBar = false;
                            progressBar = null;
                        }
                    }
                }
                try
                {
                    // DI is reconnected here only for a UIDI connection. Before the table loops,
                    // it is reconnected again without checking the connection type.
                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                        ConnectionHolder.UIDIConnection.ReconnectDI();

                    // Fields are created and updated before any table work, inside one try block.
                    // If creation throws, the update step is skipped, one error is added with the
                    // mwi09 message, and Update continues with authorizations.
                    if (UserfFieldsToInstall.Count > 0)
                    {
                        CreateCustomFields();
                        // The bar advances once for the whole batch of new fields.
                        if (progressBar != null)
                            progressBar.NextPosition();
                    }
                    if (UserfFieldsToUpdate.Count > 0)
                    {
                        UpdateCustomFields();
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi09"), ex, !CreateProgressBar);
                    result.Add(new Error(ex.Message));
                }
                foreach (AuthorizationInfo auth in AuthorizationsToInstall)
                {
                    auth.Install();
                    // InstallerCount is recomputed from all thirteen lists on each test and is
                    // zero only when none of them has entries.
                    if (progressBar != null && InstallerCount > 0)
                        progressBar.NextPosition();
                }

                foreach (AuthorizationInfo auth in AuthorizationsToUpdate)
                {
                    auth.Update();
                    if (progressBar != null && InstallerCount > 0)
                        progressBar.NextPosition();
                }

                foreach (var auth in DocumentAuthorizationsToInstall)
                {
                    UDOManager udoMng = (UDOManager)auth;
                    udoMng.InstallDocumentAuthorization();
                    if (progressBar != null && InstallerCount > 0)
                        progressBar.NextPosition();
                }
                foreach (var auth in DocumentAuthorizationsToUpdate)
                {
                    UDOManager udoMng = (UDOManager)auth;
                    udoMng.UpdateDocumentAuthorization();
                    if (progressBar != null && InstallerCount > 0)
                        progressBar.NextPosition();
                }

                ConnectionHolder.UIDIConnection.ReconnectDI();
                foreach (string item in TablesToInstal)
                {
                    try
                    {
                        // Looked up by full type name; a name with no matching instance is skipped
                        // without an error or a bar step.
                        var TableToInstal = TablesToCheck.FirstOrDefault(p => p.GetType().FullName.Equals(item));
                        if (TableToInstal != null)
                        {
                            Object install_data;
                            var tableCheck = (UDOManager)TableToInstal;
                            // Each hook pair shares data: whatever BeforeInstall returns is passed
                            // unchanged to AfterInstall, so a table can carry state across
                            // Register and the authorization install. If this is the first read of
                            // the DB numbers, it calls the suppliers.
                            install_data = tableCheck.BeforeInstall(Current_DB_Number, Required_DB_Number);
                            tableCheck.Register();
                            tableCheck.InstallDocumentAuthorization();
                            tableCheck.AfterInstall(Current_DB_Number, Required_DB_Number, install_data);
                            // The document layout is installed here only when the UDO table has a
                            // report type with a non-empty FormTypeEx.
                            if (tableCheck.UDOTable != null && tableCheck.UDOTable.ReportType != null && !String.IsNullOrEmpty(tableCheck.UDOTable.ReportType.FormTypeEx))
                                tableCheck.InstallDocumentLayout();

                            if (progressBar != null)
                                progressBar.NextPosition();
                            // Pending timer window messages are removed from the client after each
                            // table, as after every per-table step in this method.
                            ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi10", item.ToString()), ex, !CreateProgressBar);
                        result.Add(new Error(ex.Message));
                    }
                }
                // Updates follow the same Before/action/After pattern, with the result of
                // BeforeUpdateTable passed to AfterUpdateTable. A failure adds an error with the
                // mwi11 message, and the loop continues.
                foreach (string item in TablesToUpdate)
                {
                    try
                    {
                        var TableToUpdate = TablesToCheck.FirstOrDefault(p => p.GetType().FullName.Equals(item));
                        if (TableToUpdate != null)
                        {
                            Object update_data;
                            var tableCheck = (UDOManager)TableToUpdate;
                            update_data = tableCheck.BeforeUpdateTable(Current_DB_Number, Required_DB_Number);
                            tableCheck.UpdateTable();
                            tableCheck.AfterUpdateTable(Current_DB_Number, Required_DB_Number, update_data);
                            if (progressBar != null)
                                progressBar.NextPosition();
                            ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi11", item.ToString()), ex, !CreateProgressBar);
                        result.Add(new Error(ex.Message));
                    }
                }
                // No hooks run for default-value updates; only UpdateTableFieldsDefaultValue is
                // called.
                foreach (string item in TablesToUpdateFieldsDefaultValue)
                {
                    try
                    {
                        var TableToUpdateFieldDefaultValue = TablesToCheck.FirstOrDefault(p => p.GetType().FullName.Equals(item));
                        if (TableToUpdateFieldDefaultValue != null)
                        {
                            var tableCheck = (UDOManager)TableToUpdateFieldDefaultValue;
                            tableCheck.UpdateTableFieldsDefaultValue();
                            if (progressBar != null)
                                progressBar.NextPosition();
                            ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi12", item.ToString()), ex, !CreateProgressBar);
                        result.Add(new Error(ex.Message));
                    }
                }

                // Key updates run between BeforeUpdateTableKeys and AfterUpdateTableKeys, and they
                // report failures with mwi12, the same message key as the default-value step.
                foreach (string item in KeystToUpdate)
                {
                    try
                    {
                        var TableToCheck = TablesToCheck.FirstOrDefault(p => p.GetType().FullName.Equals(item));
                        if (TableToCheck != null)
                        {
                            object update_data;
                            var tableCheck = (UDOManager)TableToCheck;
                            update_data = tableCheck.BeforeUpdateTableKeys(Current_DB_Number, Required_DB_Number);
                            tableCheck.UpdateTableKeys();
                            tableCheck.AfterUpdateTableKeys(Current_DB_Number, Required_DB_Number, update_data);
                            if (progressBar != null)
                                progressBar.NextPosition();
                            ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi12", item.ToString()), ex, !CreateProgressBar);
                        result.Add(new Error(ex.Message));
                    }
                }
                // UDO updates are the one step where a failure stops everything:
                // CiticalTableCreationException ends the whole process, while any other exception
                // adds an error with mwi13 and the loop continues.
                foreach (string item in TablesToUpdateUdo)
                {
                    try
                    {
                        var TableToUpdate = TablesToCheck.FirstOrDefault(p => p.GetType().FullName.Equals(item));
                        if (TableToUpdate != null)
                        {
                            Object pre_update_data = null;
                            var tableCheck = (UDOManager)TableToUpdate;
                            pre_update_data = tableCheck.BeforeUpdateUdo(Current_DB_Number, Required_DB_Number);
                            tableCheck.UpdateUDO();
                            tableCheck.AfterUpdateUDO(Current_DB_Number, Required_DB_Number, pre_update_data);
                            if (progressBar != null)
                                progressBar.NextPosition();
                            ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
                        }
                    }
                    catch (CiticalTableCreationException ex)
                    {
                        // An open transaction for this token is rolled back before exiting, so
                        // partial work inside it is not committed.
                        if (ConnectionHolder.InTransaction(Token))
                        {
                            ConnectionHolder.EndTransaction("", SAPbobsCOM.BoWfTransOpt.wf_RollBack);

                        }
                        // The bar is disposed here because Environment.Exit does not run this
                        // method's finally blocks, so the outer cleanup never happens on this
                        // path.
                        if (progressBar != null)
                            progressBar.Dispose();

                        ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("CT_PF_CriticalTableCreationException"), ex, !CreateProgressBar);
                        // Ends the current process immediately with exit code -1; nothing after
                        // this line in Update runs.
                        System.Environment.Exit(-1);
                    }
                    catch (Exception ex)
                    {
                        result.Add(new Error(ex.Message));
                        ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi13", item.ToString()), ex, !CreateProgressBar);
                    }
                }

                // Hides newly added user fields per user. The returned list of entries it handled
                // decides below whether an extra notice is added to the result.
                var resetVolatileForms = UserFieldsFieldHiding(progressBar, usersCount);

                // Layouts and reports have no per-item try block, so one failure aborts the rest
                // of Update and skips dictionaries, queries, alerts and formatted searches.
                foreach (var udoMng in DocumentLayoutsToInstall)
                {
                    var tableCheck = (UDOManager)udoMng;
                    tableCheck.InstallDocumentLayout();
                    if (progressBar != null)
                        progressBar.NextPosition();
                }

                foreach (var udoMng in DocumentLayoutsToUpdate)
                {
                    var tableCheck = (UDOManager)udoMng;
                    tableCheck.UpdateDocumentLayout();
                    if (progressBar != null)
                        progressBar.NextPosition();
                }

                // Report updates run before report installs.
                foreach (ReportLayoutInfo item in ReportsToUpdate)
                {
                    item.Update();
                    if (progressBar != null)
                        progressBar.NextPosition();
                }
                foreach (ReportLayoutInfo item in ReportsToInstall)
                {
                    item.Install();
                    if (progressBar != null)
                        progressBar.NextPosition();
                }

                // Dictionaries use the token-taking Install and UpdateUDO and advance no bar step.
                foreach (var dict in this.DictionariesToInstall)
                {
                    dict.Install(this.Token);
                }
                foreach (var dict in this.DictionariesToUpdate)
                {
                    dict.UpdateUDO(this.Token);
                }
                // These four kinds return a Result instead of throwing. Errors from a failed
                // install are copied into this method's result, and the loop goes on with the next
                // item.
                foreach (var qc in QCToInstall)
                {
                    var res = qc.Install();
                    if (!res.Success)
                        result.Errors.AddRange(res.Errors);

                    if (progressBar != null && InstallerCount > 0)
                        progressBar.NextPosition();
                }
                foreach (var q in QueryToInstall)
                {
                    var res = q.Install();
                    if (!res.Success)
                        result.Errors.AddRange(res.Errors);
                    if (progressBar != null && InstallerCount > 0)
                        progressBar.NextPosition();
                }
                foreach (var alert in AlertsToInstall)
                {
                    var res = alert.Install();
                    if (!res.Success)
                        result.Errors.AddRange(res.Errors);
                    if (progressBar != null && InstallerCount > 0)
                        progressBar.NextPosition();
                }
                foreach (var fs in FSToInstall)
                {
                    var res = fs.Install();
                    if (!res.Success)
                        result.Errors.AddRange(res.Errors);
                    if (progressBar != null && InstallerCount > 0)
                        progressBar.NextPosition();
                }

                // A notice with the given code and the confUDFmessage text is added when the UI is
                // in use and the field-hiding step returned at least one entry.
                if (CreateProgressBar && resetVolatileForms.Count > 0)
                {
                    Error err = new Error(57575, Translation.GetTranslatedMessage("confUDFmessage"), true);
                    result.Add(err);
                }

                // If the exception handler holds any errors, the UI case shows them all in one
                // message box and still returns the result. The non-UI case throws an Exception
                // with the same text, after the finally block has run.
                if (CylaLia.Core.Exceptions.ExceptionHandler.Count != 0)
                {
                    if (CreateProgressBar)
                    {
                        ConnectionHolder.Application.MessageBox(Translation.GetTranslatedMessage("CT_PF_ErrorDuringInstallation") + Environment.NewLine + CylaLia.Core.Exceptions.ExceptionHandler.GetErrors(true));
                    }
                    else
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_ErrorDuringInstallation") + Environment.NewLine + CylaLia.Core.Exceptions.ExceptionHandler.GetErrors(true));
                }
            }
            finally
            {
                // Runs on every exit except Environment.Exit: the installation flag is cleared,
                // and an existing bar is stopped and disposed.
                PermissionsManager.InstallationInProgress = false;
                if (progressBar != null)
                {
                    progressBar.Stop();
                    progressBar.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Chains the visibility helpers. A field list built from TablesToCheck is expanded per
        /// user, entries already stored are subtracted, and the remainder, if any, goes to
        /// SetUserDefinedFormsToNotBeVisible with the bar and the user count. Before the
        /// subtraction, DeleteUserDefinedFieldsNotConcernedInProcessFromCollection trims the stored
        /// list in place, since it returns nothing. The method returns the remainder, which is
        /// empty when nothing new was found.
        /// </summary>
        private List<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser> UserFieldsFieldHiding(ProgressBarManager progressBar, int usersCount)
        {
            List<SettingsUDFVisibilityTools.FormWithUdfEnumerable> objListUdfFieldsHierarchy = SettingsUDFVisibilityTools.GetAllUserDefinedFieldsOfProcessForce(TablesToCheck);


            List<SettingsUDFVisibilityTools.UdfFieldWithHisFormId> objListUdfFieldsHierarchyMultiplied = SettingsUDFVisibilityTools.MultiplyFieldsFromIEnumerableToStrings(objListUdfFieldsHierarchy);

            // Users are fetched again here, separately from the count taken in Update.
            var objListOfUsers = SettingsUDFVisibilityTools.GetAllUsers(Token);
            List<SettingsUDFVisibilityTools.UdfFieldWithHisFormIdPerUser> objListUdfFieldIdPerUser = SettingsUDFVisibilityTools.MultiplyFieldsSingularlyByUsers(objListOfUsers, objListUdfFieldsHierarchyMultiplied);

            var tablesAndfieldsConcernedInProcess = SettingsUDFVisibilityTools.CatchAllFormsConcernedInProcess(objListUdfFieldsHierarchy);

            var objListUdfFieldIdPerUserThatAreAlreadyInCprfTable = SettingsUDFVisibilityTools.GetUserDefinedFieldsAlreadyInCprfTable(Token);

            SettingsUDFVisibilityTools.DeleteUserDefinedFieldsNotConcernedInProcessFromCollection(objListUdfFieldIdPerUserThatAreAlreadyInCprfTable, tablesAndfieldsConcernedInProcess);

            objListUdfFieldIdPerUser = SettingsUDFVisibilityTools.RemoveUsersDefinedFieldsThatWereAlreadyInCprfTable(objListUdfFieldIdPerUserThatAreAlreadyInCprfTable, objListUdfFieldIdPerUser);
            if (objListUdfFieldIdPerUser.Count > 0)
                SettingsUDFVisibilityTools.SetUserDefinedFormsToNotBeVisible(objListUdfFieldIdPerUser, Token, progressBar, usersCount);
            return objListUdfFieldIdPerUser;
        }



        private void ShowDebugMessage()
        {
            if (CreateProgressBar == true)
            {
                ConnectionHolder.Application.MessageBox("The version of ProcessForce's database tables needs to be incremented!", 1, "", "", "");
                return;
            }
        }
        /// <summary>
        /// Updates each field in UserfFieldsToUpdate. Edit size only ever grows. Only valid values
        /// not yet stored on the field are appended; the check step removes the keys already
        /// present only when at least one key is missing.
        /// </summary>
        private void UpdateCustomFields()
        {
            System.Collections.IEnumerator enumerator = UserfFieldsToUpdate.GetEnumerator();

            while (enumerator.MoveNext())
            {

                // Each field gets a fresh metadata object, and GetByKey uses the FieldID that the
                // check method copied from the database.
                SAPbobsCOM.UserFieldsMD fieldMD = (SAPbobsCOM.UserFieldsMD)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserFields);
                var cField = enumerator.Current as ICustomField;
                fieldMD.GetByKey(cField.GetTableName(), cField.FieldID);
                var t_editSize = cField.GetEditSize();
                // Edit size is only raised: with a stored size of 50 and a wanted size of 30, the
                // field keeps 50.
                if (fieldMD.EditSize < t_editSize)
                    fieldMD.EditSize = t_editSize;
                var vMD = fieldMD.ValidValues;
                var existingValues = new HashSet<string>();
                // Existing values are collected by visiting every line, so the later loop can skip
                // them without reading the metadata again.
                for (int i = 0; i < vMD.Count; i++)
                {
                    vMD.SetCurrentLine(i);
                    existingValues.Add(vMD.Value);
                }
                // The cursor is set to the last line before appending. A new line is opened first
                // unless the only line is empty. A field with one blank line gets its first new
                // value written into that line, while a field with two lines gets a new third
                // line.
                vMD.SetCurrentLine(vMD.Count - 1);

                if (vMD.Count >= 1)
                {
                    if (vMD.Count > 1 || (vMD.Count == 1 && !string.IsNullOrEmpty(vMD.Value)))
                    {
                        vMD.Add();
                    }
                }
                // Each missing key is written to the current line, and Add then opens the next
                // one. Keys already stored are skipped, so a second run adds nothing.
                foreach (var key in cField.ValidValuesMD)
                {
                    if (existingValues.Contains(key.Key)) continue;
                    vMD.Value = key.Key;
                    vMD.Description = key.Value;

                    vMD.Add();
                }
                // The default value is always overwritten with the definition's value, even when
                // nothing else changed.
                fieldMD.DefaultValue = cField.DefaultValue;
                // A non-zero result only reads the error description into a local. The loop
                // continues, and no error reaches Update's result.
                int success = fieldMD.Update();
                if (success != 0)
                {
                    string issue = ConnectionHolder.Company.GetLastErrorDescription();
                }
                // Both COM objects are released before the next field is processed, so each pass
                // works with its own metadata object.
                Memory.ReleaseComObject(new object[] { vMD, fieldMD });
            }
        }
        /// <summary>
        /// Adds each field in UserfFieldsToInstall as a new user field, using one metadata object
        /// per field. A failed Add is neither raised nor recorded; processing moves on to the next
        /// field.
        /// </summary>
        private void CreateCustomFields()
        {
            System.Collections.IEnumerator enumerator = UserfFieldsToInstall.GetEnumerator();

            while (enumerator.MoveNext())
            {

                SAPbobsCOM.UserFieldsMD fieldMD = (SAPbobsCOM.UserFieldsMD)company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserFields);
                var cField = enumerator.Current as ICustomField;
                fieldMD.TableName = cField.GetTableName();
                fieldMD.Name = cField.GetName();
                fieldMD.Description = cField.GetDescription();

                // Here cField.GetType is ICustomField's own member that returns the field type,
                // because its value is assigned to the metadata Type property rather than being a
                // System.Type.
                fieldMD.Type = cField.GetType();
                fieldMD.SubType = cField.GetSubType();
                var t_editSize = cField.GetEditSize();
                // On a fresh object, the edit size is raised only if the definition asks for more
                // than the object's initial size.
                if (fieldMD.EditSize < t_editSize)
                    fieldMD.EditSize = t_editSize;
                SAPbobsCOM.ValidValuesMD vMD = fieldMD.ValidValues;
                // Every valid value is written, and Add then opens the next line. No duplicate
                // check is done, since the field is new.
                foreach (var key in cField.ValidValuesMD)
                {
                    vMD.Value = key.Key;
                    vMD.Description = key.Value;
                    vMD.Add();
                }
                fieldMD.DefaultValue = cField.DefaultValue;
                int success = fieldMD.Add();
                if (success != 0)
                {
                    string issue = ConnectionHolder.Company.GetLastErrorDescription();
                }
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(vMD);
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(fieldMD);
                ConnectionHolder.Application.RemoveWindowsMessage(BoWindowsMessageType.bo_WM_TIMER, true);
            }
        }

        /// <summary>
        /// Decides whether Update has work to do and fills the lists it will use. The per-run lists
        /// are recreated on each call, but the table name lists and the user field lists are only
        /// appended to. Returns true when any item was queued or the current DB version is below
        /// the required one. On any exception it shows the mwi08 message and returns false, the
        /// same value as when nothing needs doing.
        /// </summary>
        public bool IsUpdateRequired(bool CheckDBVersion = true)
        {
            StringBuilder log = new StringBuilder();
            // The log starts with a local timestamp and is written to the event log only when the
            // whole check succeeds.
            log.AppendLine("ProcessForce installation log (" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "):");
            log.AppendLine();
            SAPbouiCOM.ProgressBar progressBar = null;
            bool result = false;
            try
            {
                if (CreateProgressBar)
                {
                    try
                    {
                        // The bar's maximum is the table count plus 10; steps beyond it wrap, as
                        // traced below.
                        progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", TablesToCheck.Count + 10, false);
                        progressBar.Value = 0;
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.Contains("resource is occupied and can not be used at this time"))
                        {
                            CreateProgressBar = false;
                            progressBar = null;
                        }
                    }
                }
                this.DocumentLayoutsToInstall = new List<object>();
                this.DocumentLayoutsToUpdate = new List<object>();

                this.DocumentAuthorizationsToInstall = new List<object>();
                this.DocumentAuthorizationsToUpdate = new List<object>();

                this.ActionsToExecute = new List<SetupCustomAction>();
                this.QCToInstall = new List<QueryCategory>();
                this.QueryToInstall = new List<Query>();
                this.AlertsToInstall = new List<Alert>();
                this.FSToInstall = new List<FormattedSearch>();
                // The field check reads DatabaseManager.DatabaseRepresentation without refreshing
                // it, so it uses whatever representation was loaded before. IsUpdateRequiredNew
                // loads a new one first.
                result = CheckForUserFieldsToInstall(ref log);
                // The version comparison runs after the field check and can only raise the result
                // to true. Example: current 2.1 and required 2.3 give true and a log line. With
                // CheckDBVersion false the comparison is ignored, but both numbers are still read
                // and so fetched, because they form the left operand.
                if (Current_DB_Number < Required_DB_Number && CheckDBVersion)
                {
                    result = true;
                    log.AppendLine(string.Format("- Current database version ({0}) is lower than the installation database version ({1}).", Current_DB_Number, Required_DB_Number));
                }

                if (CreateProgressBar && progressBar != null)
                {
                    progressBar.Text = Translation.GetTranslatedMessage("CT_PF_SetupCheckingDatabaseStructure");
                    progressBar.Value = progressBar.Value + 1;
                }
                foreach (var cTable in TablesToCheck)
                {
                    var tableCheck = (UDOManager)cTable;
                    // A table can report several UpdateType values at once, e.g. UpdateTable and
                    // UpdateKeys, and then appears in several lists. The bar advances once per
                    // reported value.
                    var result_num = tableCheck.CheckUpdateNeed(ref log);

                    foreach (UpdateType res in result_num)
                    {

                        // Wrap-around: with 5 tables the maximum is 15. When the value reaches 14,
                        // it is set to 1 and then advanced to 2, so the bar restarts instead of
                        // passing its maximum.
                        if (CreateProgressBar &&
                       progressBar != null)
                            if (progressBar.Value ==
                                progressBar.Maximum - 1)
                            {
                                progressBar.Value = 1;
                            }

                        if (CreateProgressBar &&
                            progressBar != null)
                            progressBar.Value = progressBar.Value + 1;

                        switch (res)
                        {
                            case UpdateType.NoUpdate:
                                break;
                            case UpdateType.UpdateTable:
                                result = true;
                                // The full name is stored so Update can find this same instance in
                                // TablesToCheck.
                                TablesToUpdate.Add(cTable.GetType().FullName);
                                log.AppendLine(string.Format("- \"{0}\" table needs to be updated.", cTable.GetType().Name));
                                break;
                            case UpdateType.UpdateFieldsDefaultValue:
                                result = true;
                                TablesToUpdateFieldsDefaultValue.Add(cTable.GetType().FullName);
                                log.AppendLine(string.Format("- Default values of \"{0}\" table needs to be updated.", cTable.GetType().Name));
                                break;
                            case UpdateType.UpdateUDO:
                                TablesToUpdateUdo.Add(cTable.GetType().FullName);
                                result = true;
                                log.AppendLine(string.Format("- The structure of UDO object of \"{0}\" table needs to be updated.", cTable.GetType().Name));
                                break;
                            case UpdateType.Install:
                                TablesToInstal.Add(cTable.GetType().FullName);
                                result = true;
                                log.AppendLine(string.Format("- \"{0}\" table needs to be installed.", cTable.GetType().Name));
                                break;
                            case UpdateType.UpdateKeys:
                                KeystToUpdate.Add(cTable.GetType().FullName);
                                result = true;
                                log.AppendLine(string.Format("- Keys of \"{0}\" table needs to be updated.", cTable.GetType().Name));
                                break;
                            // Layout and document-authorization results queue the instance itself
                            // and add no log line in this method.
                            case UpdateType.DocumentLayoutInstall:
                                DocumentLayoutsToInstall.Add(cTable);
                                result = true;
                                break;
                            case UpdateType.DocumentLayoutUpdate:
                                DocumentLayoutsToUpdate.Add(cTable);
                                result = true;
                                break;
                            case UpdateType.DocumentAuthorizationInstall:
                                DocumentAuthorizationsToInstall.Add(cTable);
                                result = true;
                                break;
                            case UpdateType.DocumentAuthorizationUpdate:
                                DocumentAuthorizationsToUpdate.Add(cTable);
                                result = true;
                                break;
                        }
                    }
                }

                this.DictionariesToInstall = new List<SimpleDictionary>();
                this.DictionariesToUpdate = new List<SimpleDictionary>();
                // Three cases: a missing table queues an install, and so does a present table
                // without a registered UDO. When both table and UDO are present, an update is
                // queued only if ShouldUpdateUdo returns true; otherwise nothing is queued.
                foreach (var dict in this.DictionariesToCheck)
                {
                    var isTableInstalled = dict.IsTableInstalled(this.Token);
                    if (isTableInstalled)
                    {
                        var isUdoInstalled = dict.IsUdoRegistered(this.Token);
                        if (isUdoInstalled)
                        {
                            if (dict.ShouldUpdateUdo(this.Token))
                            {
                                result = true;
                                DictionariesToUpdate.Add(dict);
                            }
                        }
                        else
                        {
                            result = true;
                            DictionariesToInstall.Add(dict);
                        }
                    }
                    else
                    {
                        //install table and udo
                        result = true;
                        DictionariesToInstall.Add(dict);
                    }
                }

                ReportsToInstall = new List<ReportLayoutInfo>();
                ReportsToUpdate = new List<ReportLayoutInfo>();
                // NeedInstall wins: NeedUpdate is asked only for reports that need no install, so
                // a report is never queued twice.
                foreach (ReportLayoutInfo report in ReportsToCheck)
                {
                    if (report.NeedInstall())
                    {
                        ReportsToInstall.Add(report);
                        result = true;
                    }
                    else if (report.NeedUpdate())
                    {
                        ReportsToUpdate.Add(report);
                        result = true;
                    }
                }
                AuthorizationsToInstall = new List<AuthorizationInfo>();
                AuthorizationsToUpdate = new List<AuthorizationInfo>();
                // Authorizations reach only the update list, and CheckUpdateNeed returning true is
                // the sole condition.
                foreach (AuthorizationInfo auth in AuthorizationsToCheck)
                {
                    if (auth.CheckUpdateNeed())
                    {
                        AuthorizationsToUpdate.Add(auth);
                        result = true;
                    };
                }
                // The executed-action log is read from the user table before deciding. If that
                // query fails for any reason, executedActions stays empty, and every action that
                // depends on a missing entry counts as never run.
                if (ActionsToCheck != null)
                {
                    List<string> executedActions = new List<string>();
                    try
                    {
                        var queryManager = new CylaLia.Core.DI.Database.QueryManager()
                        {
                            SimpleTableName = "@CT_PF_OFCT",
                        };
                        queryManager.SetSimpleResultFields("U_ActionID");
                        using (var OFCT = queryManager.ExecuteSimpleParameters(Token))
                        {
                            for (int i = 0; i < OFCT.RecordCount; i++)
                            {
                                executedActions.Add(OFCT.Fields.Item("U_ActionID").Value);
                                OFCT.MoveNext();
                            }
                        }
                    }
                    catch
                    {
                        
                    }

                    foreach (var item in ActionsToCheck)
                    {
                        // The attribute is read with inheritance off and index [0]. An action
                        // whose ExecuteInstallAction is only inherited therefore throws here,
                        // which ends the check through the outer catch with false.
                        var actionAttribute = (ExecuteInstallAction)item.GetType().GetCustomAttributes(typeof(ExecuteInstallAction), false)[0];

                        // An entry matches when its U_ActionID equals the action's simple class
                        // name, ignoring case; an upper-case copy of the name still matches.
                        var matches = executedActions.Any(a => a.Equals(item.GetType().Name, StringComparison.InvariantCultureIgnoreCase));
                        bool addAction = false;
                        // An action runs when it needs no log entry and the current version is
                        // below RunIfPFVersionIsLessThan, or when it needs a missing log entry and
                        // none exists, whatever the version. Example with threshold 3.0: at
                        // version 2.5, an action without the entry flag is queued on every check;
                        // at 3.0, it is queued only if it has the flag and is not logged.
                        if (actionAttribute.RunIfPFVersionIsLessThan > this.Current_DB_Number)
                        {
                            if (!actionAttribute.RunIfNoExistEntryInOFCT)
                                addAction = true;
                            else if (!matches)
                                addAction = true;
                        }
                        else if (actionAttribute.RunIfNoExistEntryInOFCT && !matches)
                        {
                            addAction = true;
                        }

                        if (addAction)
                        {
                            ActionsToExecute.Add(item);
                            result = true;
                        }
                    }
                }
                // Query categories, queries, formatted searches and alerts are queued only when
                // IsInDatabase returns false; there is no update check for them.
                if (QCToCheck != null)
                {
                    foreach (var item in QCToCheck)
                    {
                        if (!item.IsInDatabase())
                        {
                            QCToInstall.Add(item);
                            result = true;
                        }
                    }
                }
                if (QueryToCheck != null)
                {
                    foreach (var item in QueryToCheck)
                    {
                        if (!item.IsInDatabase())
                        {
                            QueryToInstall.Add(item);
                            result = true;
                        }
                    }
                }
                if (FSToCheck != null)
                {
                    foreach (var item in FSToCheck)
                    {
                        if (!item.IsInDatabase())
                        {
                            FSToInstall.Add(item);
                            result = true;
                        }
                    }
                }
                if (AlertsToCheck != null)
                {
                    foreach (var item in AlertsToCheck)
                    {
                        if (!item.IsInDatabase())
                        {
                            AlertsToInstall.Add(item);
                            result = true;
                        }
                    }
                }
                // One final step uses the same wrap rule, and then the bar is stopped and its COM
                // object released. On the exception path the bar is left as it is.
                if (CreateProgressBar && progressBar != null)
                    if (progressBar.Value == progressBar.Maximum - 1)
                    {
                        progressBar.Value = 1;
                    }
                if (CreateProgressBar && progressBar != null)
                    progressBar.Value = progressBar.Value + 1;

                if (CreateProgressBar && progressBar != null)
                {
                    progressBar.Stop();
                    Memory.ReleaseComObject(progressBar);
                }

                log.AppendLine();
                log.AppendLine("The data structure has been successfully checked.");

                // The log reaches the event log only after every step has succeeded.
                ExceptionHandler.RegisterMessageInEventLog(log.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi08"), ex, false);
                return false;
            }

            return result;
        }

        /// <summary>
        /// Makes the same decisions as IsUpdateRequired, with three differences. It first loads a
        /// fresh database representation for the token. It calls the New variants of the table,
        /// field and dictionary checks. It logs every queued item, including layouts,
        /// authorizations, dictionaries, reports, actions and the query-based items.
        /// </summary>
        public bool IsUpdateRequiredNew(bool CheckDBVersion = true)
        {
            StringBuilder log = new StringBuilder();
            log.AppendLine("ProcessForce installation log (" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "):");
            log.AppendLine();
            SAPbouiCOM.ProgressBar progressBar = null;
            bool result = false;
            try
            {
                if (CreateProgressBar)
                {
                    try
                    {
                        progressBar = ConnectionHolder.Application.StatusBar.CreateProgressBar("", TablesToCheck.Count + 10, false);
                        progressBar.Value = 0;
                    }
                    catch (Exception ex)
                    {
                        // Unlike the older method, progressBar is not reset here, but it is still
                        // null because the failed creation never assigned it.
                        if (ex.Message.Contains("resource is occupied and can not be used at this time"))
                        {
                            CreateProgressBar = false;
                        }
                    }
                }
                // Stored globally on DatabaseManager before the field check, which reads it.
                DatabaseManager.DatabaseRepresentation = DbRepresentation.GetRepresentation(this.Token);
                this.DocumentLayoutsToInstall = new List<object>();
                this.DocumentLayoutsToUpdate = new List<object>();

                this.DocumentAuthorizationsToInstall = new List<object>();
                this.DocumentAuthorizationsToUpdate = new List<object>();

                this.ActionsToExecute = new List<SetupCustomAction>();
                this.QCToInstall = new List<QueryCategory>();
                this.QueryToInstall = new List<Query>();
                this.AlertsToInstall = new List<Alert>();
                this.FSToInstall = new List<FormattedSearch>();

                // This field check relies only on the in-memory representation loaded above, with
                // no per-field query.
                result = CheckForUserFieldsToInstallNew(ref log);
                if (Current_DB_Number < Required_DB_Number && CheckDBVersion)
                {
                    result = true;
                    log.AppendLine(string.Format("- Current database version ({0}) is lower than the installation database version ({1}).", Current_DB_Number, Required_DB_Number));
                }

                if (CreateProgressBar && progressBar != null)
                {
                    progressBar.Text = Translation.GetTranslatedMessage("CT_PF_SetupCheckingDatabaseStructure");
                    progressBar.Value = progressBar.Value + 1;
                }
                foreach (var cTable in TablesToCheck)
                {
                    var tableCheck = (UDOManager)cTable;
                    var result_num = tableCheck.CheckUpdateNeedNew(ref log);

                    foreach (UpdateType res in result_num)
                    {
                        if (CreateProgressBar && progressBar != null)
                        {
                            if (progressBar.Value ==
                                progressBar.Maximum - 1)
                            {
                                progressBar.Value = 1;
                            }

                            progressBar.Value = progressBar.Value + 1;
                        }

                        switch (res)
                        {
                            case UpdateType.NoUpdate:
                                break;
                            case UpdateType.UpdateTable:
                                result = true;
                                TablesToUpdate.Add(cTable.GetType().FullName);
                                log.AppendLine(string.Format("- \"{0}\" table needs to be updated.", cTable.GetType().Name));
                                break;
                            case UpdateType.UpdateFieldsDefaultValue:
                                result = true;
                                TablesToUpdateFieldsDefaultValue.Add(cTable.GetType().FullName);
                                log.AppendLine(string.Format("- Default values of \"{0}\" table needs to be updated.", cTable.GetType().Name));
                                break;
                            case UpdateType.UpdateUDO:
                                TablesToUpdateUdo.Add(cTable.GetType().FullName);
                                result = true;
                                log.AppendLine(string.Format("- The structure of UDO object of \"{0}\" table needs to be updated.", cTable.GetType().Name));
                                break;
                            case UpdateType.Install:
                                TablesToInstal.Add(cTable.GetType().FullName);
                                result = true;
                                log.AppendLine(string.Format("- \"{0}\" table needs to be installed.", cTable.GetType().Name));
                                break;
                            case UpdateType.UpdateKeys:
                                KeystToUpdate.Add(cTable.GetType().FullName);
                                result = true;
                                log.AppendLine(string.Format("- Keys of \"{0}\" table needs to be updated.", cTable.GetType().Name));
                                break;
                            case UpdateType.DocumentLayoutInstall:
                                DocumentLayoutsToInstall.Add(cTable);
                                result = true;
                                log.AppendLine(string.Format("- DocumentLayout of \"{0}\" table needs to be installed.", cTable.GetType().Name));
                                break;
                            case UpdateType.DocumentLayoutUpdate:
                                DocumentLayoutsToUpdate.Add(cTable);
                                result = true;
                                log.AppendLine(string.Format("- DocumentLayout of \"{0}\" table needs to be Updated.", cTable.GetType().Name));
                                break;
                            case UpdateType.DocumentAuthorizationInstall:
                                DocumentAuthorizationsToInstall.Add(cTable);
                                result = true;
                                log.AppendLine(string.Format("- Authorizations of \"{0}\" table needs to be installed.", cTable.GetType().Name));
                                break;
                            case UpdateType.DocumentAuthorizationUpdate:
                                DocumentAuthorizationsToUpdate.Add(cTable);
                                result = true;
                                log.AppendLine(string.Format("- Authorizations of \"{0}\" table needs to be updated.", cTable.GetType().Name));
                                break;

                        }
                    }

                }

                this.DictionariesToInstall = new List<SimpleDictionary>();
                this.DictionariesToUpdate = new List<SimpleDictionary>();
                foreach (var dict in this.DictionariesToCheck)
                {
                    // The dictionary checks use the New variants for the table and UDO tests but
                    // the same ShouldUpdateUdo as the older method.
                    var isTableInstalled = dict.IsTableInstalledNew(this.Token);
                    if (isTableInstalled)
                    {
                        var isUdoInstalled = dict.IsUdoRegisteredNew(this.Token);
                        if (isUdoInstalled)
                        {
                            if (dict.ShouldUpdateUdo(this.Token))
                            {
                                result = true;
                                DictionariesToUpdate.Add(dict);
                                log.AppendLine(string.Format("- Dictionary of \"{0}\" table needs to be updated.", dict.TableName));
                            }
                        }
                        else
                        {
                            result = true;
                            log.AppendLine(string.Format("- Dictionary of \"{0}\" table needs to be insalled.", dict.TableName));
                            DictionariesToInstall.Add(dict);
                        }
                    }
                    else
                    {
                        //install table and udo
                        result = true;
                        log.AppendLine(string.Format("- Dictionary of \"{0}\" table needs to be installed.", dict.TableName));
                        DictionariesToInstall.Add(dict);
                    }
                }

                ReportsToInstall = new List<ReportLayoutInfo>();
                ReportsToUpdate = new List<ReportLayoutInfo>();
                foreach (ReportLayoutInfo report in ReportsToCheck)
                {
                    if (report.NeedInstall())
                    {
                        ReportsToInstall.Add(report);
                        result = true;
                        log.AppendLine(string.Format("- Report of \"{0}\" table needs to be installed.", report.ReportTypeName));
                    }
                    else if (report.NeedUpdate())
                    {
                        ReportsToUpdate.Add(report);
                        result = true;
                        log.AppendLine(string.Format("- Report of \"{0}\" table needs to be updated.", report.ReportTypeName));
                    }
                }
                AuthorizationsToInstall = new List<AuthorizationInfo>();
                AuthorizationsToUpdate = new List<AuthorizationInfo>();
                foreach (AuthorizationInfo auth in AuthorizationsToCheck)
                {
                    if (auth.CheckUpdateNeed())
                    {
                        AuthorizationsToUpdate.Add(auth);
                        log.AppendLine(string.Format("- Authorization of \"{0}\" table needs to be updated.", auth.Name));
                        result = true;
                    };
                }
                if (ActionsToCheck != null)
                {
                    List<string> executedActions = new List<string>();
                    try
                    {
                        var queryManager = new CylaLia.Core.DI.Database.QueryManager()
                        {
                            SimpleTableName = "@CT_PF_OFCT",
                        };
                        queryManager.SetSimpleResultFields("U_ActionID");
                        using (var OFCT = queryManager.ExecuteSimpleParameters(Token))
                        {
                            for (int i = 0; i < OFCT.RecordCount; i++)
                            {
                                executedActions.Add(OFCT.Fields.Item("U_ActionID").Value);
                                OFCT.MoveNext();
                            }
                        }
                    }
                    catch
                    {
                        
                    }
                    foreach (var item in ActionsToCheck)
                    {
                        var actionAttribute = (ExecuteInstallAction)item.GetType().GetCustomAttributes(typeof(ExecuteInstallAction), false)[0];
                        
                        var matches = executedActions.Any(a => a.Equals(item.GetType().Name, StringComparison.InvariantCultureIgnoreCase));
                        bool addAction = false;
                        if (actionAttribute.RunIfPFVersionIsLessThan > this.Current_DB_Number)
                        {
                            if (!actionAttribute.RunIfNoExistEntryInOFCT)
                                addAction = true;
                            else if (!matches)
                                addAction = true;
                        }
                        else if (actionAttribute.RunIfNoExistEntryInOFCT && !matches)
                        {
                            addAction = true;
                        }

                        if (addAction)
                        {
                            ActionsToExecute.Add(item);
                            log.AppendLine(string.Format("- Action of \"{0}\" needs to be updated.", item.GetType().Name));
                            result = true;
                        }
                    }
                }
                if (QCToCheck != null)
                {
                    foreach (var item in QCToCheck)
                    {
                        if (!item.IsInDatabase())
                        {
                            QCToInstall.Add(item);
                            result = true;
                            log.AppendLine(String.Format("- Query Category of \"{0}\" needs to be installed.", item.Name));
                        }
                    }
                }
                if (QueryToCheck != null)
                {
                    foreach (var item in QueryToCheck)
                    {
                        if (!item.IsInDatabase())
                        {
                            QueryToInstall.Add(item);
                            log.AppendLine(String.Format("- Qury of \"{0}\" needs to be updated.", item.QueryDescription));
                            result = true;
                        }
                    }
                }
                if (FSToCheck != null)
                {
                    foreach (var item in FSToCheck)
                    {
                        if (!item.IsInDatabase())
                        {
                            FSToInstall.Add(item);
                            result = true;
                            log.AppendLine(String.Format("- FMS of \"{0}\" needs to be updated.", item.QueryName));
                        }
                    }
                }
                if (AlertsToCheck != null)
                {
                    foreach (var item in AlertsToCheck)
                    {
                        if (!item.IsInDatabase())
                        {
                            AlertsToInstall.Add(item);
                            log.AppendLine(String.Format("- Allert of \"{0}\" needs to be installed.", item.QueryName));
                            result = true;
                        }
                    }
                }
                if (CreateProgressBar && progressBar != null)
                    if (progressBar.Value == progressBar.Maximum - 1)
                    {
                        progressBar.Value = 1;
                    }
                if (CreateProgressBar && progressBar != null)
                    progressBar.Value = progressBar.Value + 1;

                if (CreateProgressBar && progressBar != null)
                {
                    progressBar.Stop();
                    Memory.ReleaseComObject(progressBar);
                }

                log.AppendLine();
                log.AppendLine("The data structure has been successfully checked.");

                ExceptionHandler.RegisterMessageInEventLog(log.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.DisplayException(Translation.GetTranslatedMessage("mwi08"), ex, false);
                return false;
            }

            return result;
        }

        /// <summary>
        /// Compares each wanted field with the database representation by table name and alias; a
        /// field not found is queued for install and logged. For a found field, wanted valid values
        /// missing from the database trigger an update, and the keys already present are then
        /// removed from the definition, so UpdateCustomFields appends only new ones. Example:
        /// wanted A, B, C with only A stored gives an update whose definition keeps B and C. If
        /// every key is present, nothing is removed.
        /// </summary>
        private bool CheckForUserFieldsToInstallNew(ref StringBuilder logMessage)
        {
            var sapUserFields = DatabaseManager.DatabaseRepresentation.SAPUserFields;
            List<ICustomField> toUpdate = new List<ICustomField>();
            try
            {
                var queryManager = new CylaLia.Core.DI.Database.QueryManager()
                {
                    SimpleTableName = "CUFD",
                };
                queryManager.SetSimpleResultFields("TableID", "EditSize", "TypeID", "FieldID");
                queryManager.SetSimpleWhereFields("TableID", "AliasID");
                foreach (var item in UserfFields)
                {
                    string fieldname = item.GetName();
                    var field = sapUserFields.FirstOrDefault(p => p.TableID == item.GetTableName() && p.AliasID == fieldname);
                    if (field == null)
                    {
                        UserfFieldsToInstall.Add(item);
                        logMessage.AppendLine(string.Format("- \"U_{1}\" field needs to be added to \"{0}\" table.", item.GetTableName(), item.GetName()));
                        continue;
                    }
                    bool updateIfRequired = false;
                    List<string> keys = new List<string>();
                    foreach (var validValue in item.ValidValuesMD)
                    {
                        var res = !field.ValidValues.Any(vKey => validValue.Key.Equals(vKey.FldValue));
                        if (res == true)
                            updateIfRequired = true;
                        else
                            keys.Add(validValue.Key);
                    }
                    if (updateIfRequired)
                    {
                        foreach (var key in keys)
                        {
                            item.ValidValuesMD.Remove(key);
                        }
                    }
                    // && binds tighter than ||, so the field is updated when it is alphanumeric
                    // (TypeID "A") and stored shorter than wanted, or when values are missing. A
                    // numeric field stored at 10 with 11 wanted is left alone unless values are
                    // missing; an alphanumeric field at 20 with 30 wanted is updated.
                    if (field.TypeID == "A" && field.EditSize < item.GetEditSize() || updateIfRequired)
                    {
                        // FieldID is copied for UpdateCustomFields, which loads the field by table
                        // name and this ID.
                        item.FieldID = field.FieldID;
                        UserfFieldsToUpdate.Add(item);
                    }
                }

                // The counts include entries added by earlier calls, since neither list is cleared
                // here.
                return UserfFieldsToInstall.Count > 0 || UserfFieldsToUpdate.Count > 0;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Older field check. It queries the CUFD table for each wanted field by table and alias to
        /// tell install from existing, and it uses the representation only to compare valid values.
        /// </summary>
        private bool CheckForUserFieldsToInstall(ref StringBuilder logMessage)
        {
            var sapUserFields = DatabaseManager.DatabaseRepresentation.SAPUserFields;
            List<ICustomField> toUpdate = new List<ICustomField>();
            try
            {
                var queryManager = new CylaLia.Core.DI.Database.QueryManager()
                {
                    SimpleTableName = "CUFD",
                };
                queryManager.SetSimpleResultFields("TableID", "EditSize", "TypeID", "FieldID");
                queryManager.SetSimpleWhereFields("TableID", "AliasID");
                foreach (var item in UserfFields)
                {
                    string fieldname = item.GetName();
                    // No rows means the field does not exist yet, so it is queued for install and
                    // logged.
                    var result = queryManager.ExecuteSimpleParameters(Token, item.GetTableName(), fieldname);
                    if (result.RecordCount == 0)
                    {
                        UserfFieldsToInstall.Add(item);
                        logMessage.AppendLine(string.Format("- \"U_{1}\" field needs to be added to \"{0}\" table.", item.GetTableName(), item.GetName()));
                        continue;
                    }
                    var field = sapUserFields.FirstOrDefault(p => p.TableID == item.GetTableName() && p.AliasID == fieldname);
                    bool updateIfRequired = false;
                    if (field != null)
                    {
                        // Valid values are compared only when their counts differ. With stored A,
                        // B and wanted A, C the counts are equal, so this step does not see C.
                        // With stored A and wanted A, B, the missing B triggers an update, and A
                        // is removed from the definition. A field absent from the representation
                        // gets no value comparison at all.
                        if (field.ValidValues.Count != item.ValidValuesMD.Count)
                        {
                            List<string> keys = new List<string>();
                            foreach (var validValue in item.ValidValuesMD)
                            {
                                var res = !field.ValidValues.Any(vKey => validValue.Key.Equals(vKey.FldValue));
                                if (res == true)
                                    updateIfRequired = true;
                                else
                                    keys.Add(validValue.Key);
                            }
                            if (updateIfRequired)
                            {
                                foreach (var key in keys)
                                {
                                    item.ValidValuesMD.Remove(key);
                                }
                            }
                        }
                    }

                    // Type, size and FieldID come from the query row, with the same grouping as
                    // the newer check: an alphanumeric field with a smaller stored size, or
                    // missing values.
                    if (result.Fields.Item("TypeID").Value == "A" && result.Fields.Item("EditSize").Value < item.GetEditSize() || updateIfRequired)
                    {
                        item.FieldID = result.Fields.Item("FieldID").Value;
                        UserfFieldsToUpdate.Add(item);
                    }
                }
                // The shared recordset is cleaned once, after all fields; an exception inside the
                // loop skips this.
                queryManager.RecordSet.CleanMemory();

                return UserfFieldsToInstall.Count > 0 || UserfFieldsToUpdate.Count > 0;
            }
            finally
            {
            }
        }

        /// <summary>
        /// True when GetByKey finds no user table with the given name.
        /// </summary>
        private bool IsUpdateRequiredForTable(ref SAPbobsCOM.UserTablesMD userTable, string tableName)
        {
            return !userTable.GetByKey(tableName);
        }

        private void CleanMemory()
        {
        }

      
        #region PFconfiguration
        /// <summary>
        /// Makes sure the configuration record with Code 1 exists, through the CT_PF_Config general
        /// service, and writes the default formulas and flags into it. A new record also gets
        /// U_DbVer 0 and is added; an existing one is loaded and updated. Calling this again
        /// therefore overwrites any changed formulas and flags with the defaults. Exceptions are
        /// logged for the token and rethrown.
        /// </summary>
        public static void SetPFDefaultSettings(string Token)
        {
            CylaLia.Core.DI.Tools.Logger.LogMethodCall(Token);
            try
            {
                bool shouldBeInstalled = !(PFConfigurationExists(Token));
                var company = CylaLia.Core.Connection.ConnectionHolder.Company;
                SAPbobsCOM.CompanyService csc = company.GetCompanyService();
                SAPbobsCOM.GeneralData generalData = null;
                SAPbobsCOM.GeneralService ugs = csc.GetGeneralService("CT_PF_Config");
                if (shouldBeInstalled)
                {
                    generalData = ((SAPbobsCOM.GeneralData)(ugs.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralData)));
                    // Only a new record receives Code 1 and version 0; an existing record keeps
                    // its stored version.
                    generalData.SetProperty("Code", "1");
                    generalData.SetProperty("U_DbVer", "0");
                }
                else
                {
                    SAPbobsCOM.GeneralDataParams orderKey = ((SAPbobsCOM.GeneralDataParams)(ugs.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralDataParams)));
                    orderKey.SetProperty("Code", "1");
                    generalData = ugs.GetByParams(orderKey);
                }
                SetDefaultFormulas(ref generalData);
                SetDefaultProduction(ref generalData);
                SetDefaultProductionOrderSynchronization(ref generalData);


                if (shouldBeInstalled)
                {
                    ugs.Add(generalData);
                }
                else
                {
                    ugs.Update(generalData);
                }
            }
            catch (Exception ex)
            {
                CylaLia.Core.DI.Tools.Logger.LogException(Token, ex);
                throw (ex);
            }
        }

        /// <summary>
        /// Looks for a configuration row with Code 1 and returns whether one was found. The
        /// recordset is cleaned on both outcomes before returning. Query failures are logged and
        /// rethrown, so callers such as SetPFDefaultSettings see them.
        /// </summary>
        public static bool PFConfigurationExists(string Token)
        {
            try
            {
                using (CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager())
                {
                    queryManager.SimpleTableName = "@CT_PF_CONFIG";
                    queryManager.SetSimpleWhereFields("Code");
                    queryManager.SetSimpleResultFields("Code");
                    var result = queryManager.ExecuteSimpleParameters(Token, "1");
                    if (result.RecordCount == 0)
                    {
                        queryManager.RecordSet.CleanMemory();
                        return false;
                    }
                    queryManager.RecordSet.CleanMemory();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(Token, ex);
                throw ex;
            }
        }
        /// <summary>
        /// Adds the Code 1 record with version 0 and nothing else. The general data, service and
        /// company-service objects are released even if Add throws.
        /// </summary>
        private static void CreateConfigurationEntry()
        {
            var company = CylaLia.Core.Connection.ConnectionHolder.Company;
            SAPbobsCOM.CompanyService csc = company.GetCompanyService();
            SAPbobsCOM.GeneralService ugs = csc.GetGeneralService("CT_PF_Config");
            SAPbobsCOM.GeneralData generalData = ((SAPbobsCOM.GeneralData)(ugs.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralData)));
            try
            {
                generalData.SetProperty("Code", "1");
                generalData.SetProperty("U_DbVer", "0");
                var orderKey = ugs.Add(generalData);
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(orderKey);
            }
            finally
            {
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(generalData);
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(ugs);
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(csc);
            }

        }

        private static void SetDefaultProductionOrderSynchronization(ref SAPbobsCOM.GeneralData generalData)
        {
            try
            {
                generalData.SetProperty("U_ProdOrdSync", "N");
            }
            finally
            {

            }
        }

        /// <summary>
        /// Public, unlike the other default setters, and writes only the production flag.
        /// </summary>
        public static void SetDefaultProduction(ref SAPbobsCOM.GeneralData generalData)
        {
            try
            {
                generalData.SetProperty("U_DfltProd", "N");
            }
            finally
            {
            }
        }

        /// <summary>
        /// Writes the eight default expressions as literal text. The three ratio expressions divide
        /// actual quantity sums by result sums and write the divisor as if(sum=0;1;sum). For
        /// example, a scrap actual sum of 5 with a result sum of 0 gives 5/1*100 = 500. Arguments
        /// inside these expressions are separated by semicolons.
        /// </summary>
        private static void SetDefaultFormulas(ref SAPbobsCOM.GeneralData generalData)
        {
            try
            {
                // The material expression multiplies header and item quantities and factors, then
                // scales by 100/(100 - scrap percentage) and by 100/yield. For example, quantity
                // 10, all factors 1, item quantity 2, scrap 20 and yield 80 give 20*100/80*100/80
                // = 31.25.
                string df = "=U_Quantity()*U_Factor()*Items.U_Factor(<sequence>)*Items.U_Quantity(<sequence>)*100/(100 - Items.U_ScrapPercentage(<sequence>))*100/Items.U_Yield(<sequence>)";

                generalData.SetProperty("U_DflMatExpr", df);

                string dcp = "=U_Quantity()*U_Factor()*CoProducts.U_Factor(<sequence>)*CoProducts.U_Quantity(<sequence>)*100/CoProducts.U_Yield(<sequence>)";
                generalData.SetProperty("U_DflCoPExpr", dcp);

                string ds = "=U_Quantity()*U_Factor()*Scraps.U_Factor(<sequence>)*Scraps.U_Quantity(<sequence>)*100/Scraps.U_Yield(<sequence>)";
                generalData.SetProperty("U_DflScrExpr", ds);

                string dp = "=U_Quantity()*U_Factor()*Phantoms.U_Factor(<sequence>)*Phantoms.U_Quantity(<sequence>)";
                generalData.SetProperty("U_DflPhaExpr", dp);

                string dy = "=U_ActualQty()/U_Quantity()*100";
                generalData.SetProperty("U_Dflt_YieldFormula", dy);

                string dIy = "=Scraps.U_ActualQty.Sum(equals(Scraps.U_Type();\"Usefull\"))/if(Scraps.U_Result.Sum(equals(Scraps.U_Type();\"Usefull\"))=0;1;Scraps.U_Result.Sum(equals(Scraps.U_Type();\"Usefull\")))*100";
                generalData.SetProperty("U_Dflt_IYieldFormula", dIy);

                string dCy = "=Coproducts.U_ActualQty.Sum()/if(Coproducts.U_Result.Sum()=0;1;Coproducts.U_Result.Sum())*100";
                generalData.SetProperty("U_Dflt_CYieldFormula", dCy);

                string dSy = "=Scraps.U_ActualQty.Sum()/if(Scraps.U_Result.Sum()=0;1;Scraps.U_Result.Sum())*100";
                generalData.SetProperty("U_Dflt_SYieldFormula", dSy);
            }
            finally
            {
            }
        }
        #endregion

        /// <summary>
        /// Runs the actions queued by the last check unless OmmitActions is set, then shows every
        /// collected error in the status bar. Actions whose attribute asks for a log entry get a
        /// row in the action log table after running, whatever their result, so a later check skips
        /// them. Each action's errors go into the returned result; an exception from an action
        /// leaves the method after the bar is cleaned up.
        /// </summary>
        public Result RunAction()
        {
            Result result = new Result();
            ProgressBarManager progressBar = null;
            if (!this.OmmitActions)
            {
                if (CreateProgressBar)
                {
                    // The bar is sized to the number of actions and handed to each action; a
                    // failure to create it is not caught.
                    progressBar = new ProgressBarManager(ConnectionHolder.Application, "", ActionsToExecute.Count);
                }
                try
                {
                    // The highest existing Code is read so new rows can be numbered from it. If
                    // the query fails, numbering starts at 1.
                    var lastCode = 0;
                    try
                    {
                        var queryManager = new CylaLia.Core.DI.Database.QueryManager()
                        {
                            CommandText = "SELECT MAX(\"Code\") as \"lastCode\" FROM \"@CT_PF_OFCT\"",
                        };
                        using (var OFCT = queryManager.Execute(Token))
                        {
                            for (int i = 0; i < OFCT.RecordCount; i++)
                            {
                                lastCode = OFCT.Fields.Item("lastCode").Value;
                                OFCT.MoveNext();
                            }
                        }
                    }
                    catch
                    {
                    }

                    foreach (var item in ActionsToExecute)
                    {
                        var res = item.Run(progressBar);
                        result.Errors.AddRange(res.Errors);
                        
                        // Read with inheritance off and index [0], as in the check.
                        var actionAttribute = (ExecuteInstallAction)item.GetType().GetCustomAttributes(typeof(ExecuteInstallAction), false)[0];
                        SAPbobsCOM.Recordset _recordSet = CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
                        if (actionAttribute.RunIfNoExistEntryInOFCT)
                        {
                            DateTime date = DateTime.Now;
                            var dateparam = date.ToString("yyyyMMdd");
                            date = DateTime.Now;
                            // The time is the hour followed by a two-digit minute, as an integer:
                            // 9:05 gives "9"+"0"+"5" = 905, and 14:30 gives 1430.
                            int time = Convert.ToInt32(date.Hour.ToString() + (date.Minute < 10 ? "0" : "") + date.Minute);

                            var insertQuery =
                                @"INSERT INTO ""@CT_PF_OFCT"" (""U_ActionID"", ""U_Date"", ""U_Time"")
                                                         VALUES ('{0}',{1},{2});";
                            var insertQuerySap =
                                @"INSERT INTO ""@CT_PF_OFCT"" (""Code"", ""U_ActionID"", ""U_Date"", ""U_Time"")
                                                         VALUES ({0},'{1}',{2},{3});";
                            // On HANA, the statement with an explicit Code and TO_DATE is run; on
                            // other databases, the statement without Code using Convert(DATETIME,
                            // ..., 112) is run. lastCode rises once per logged action, so two
                            // actions after a maximum of 12 get 13 and 14.
                            var insertQueryHana = string.Format(insertQuery, item.GetType().Name, "Convert(DATETIME, '" + dateparam + @"', 112)", time);
                            lastCode++;
                            var insertQuerySapHana = string.Format(insertQuerySap, lastCode, item.GetType().Name, "TO_DATE('" + dateparam + @"', 'YYYYMMDD')", time);
                            if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
                                _recordSet.DoQuery(insertQuerySapHana);
                            else
                                _recordSet.DoQuery(insertQueryHana);
                        }
                        // The recordset is released through both Marshal calls on every pass,
                        // including passes that ran no query.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(_recordSet);
                        System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_recordSet);
                    }
                }
                finally
                {
                    if (progressBar != null)
                    {
                        progressBar.Stop();
                        progressBar.Dispose();
                    }
                }
            }

            if (result.Errors.Count > 0)
            {
                foreach (var error in result.Errors)
                {
                    // Each error becomes a short status-bar message; IsWarning picks the warning
                    // type, and otherwise the error type is used.
                    ConnectionHolder.Application.StatusBar.SetText(error.Message, BoMessageTime.bmt_Short, error.IsWarning ? SAPbouiCOM.BoStatusBarMessageType.smt_Warning : SAPbouiCOM.BoStatusBarMessageType.smt_Error);

                }
            }
            return result;
        }

        /// <summary>
        /// Appends one row to the update history table. The row records the company's date and
        /// time, Required_DB_Number as the version, the company user name, the terminal name, the
        /// logged-in user and the OS bitness. As in RunAction, the HANA row is numbered as the
        /// current highest Code plus one, starting at 1 when the maximum cannot be read.
        /// </summary>
        public void CreateUpdateEntry()
        {
            int lastCode = 0;
            try
            {
                var queryManager = new QueryManager()
                {
                    CommandText = "SELECT MAX(\"Code\") as \"lastCode\" FROM \"@CT_PF_UHIS\"",
                };
                using (var UHIS = queryManager.Execute(Token))
                {
                    for (int i = 0; i < UHIS.RecordCount; i++)
                    {
                        lastCode = UHIS.Fields.Item("lastCode").Value;
                        UHIS.MoveNext();
                    }
                }
            }
            catch
            {

            }
            SAPbobsCOM.Recordset _recordSet = CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);


            // Date and time come from the company through ConnectionHolder.GetCompanyDateTime, not
            // from the local clock as in RunAction. The time uses the same
            // hour-plus-two-digit-minute integer, e.g. 8:07 gives 807.
            DateTime date = ConnectionHolder.GetCompanyDateTime(Token);
            var dateparam = date.ToString("yyyyMMdd");
            int time = Convert.ToInt32(date.Hour.ToString() + (date.Minute < 10 ? "0" : "") + date.Minute);


            // Environment.Is64BitOperatingSystem reports the operating system, so a 32-bit process
            // on a 64-bit system still records x64.
            var OsVer = Environment.Is64BitOperatingSystem ? "x64" : "x86";

            // Null values become empty strings, and single quotes are then doubled before the
            // values are placed between quotes in the statement, e.g. a'b becomes a''b.
            var userName = (ConnectionHolder.Company.UserName ?? string.Empty).Replace("'", "''");
            var terminalName = (CylaLia.Core.DI.Tools.TerminalHelper.GetTerminalName() ?? string.Empty).Replace("'", "''");
            var loggedUser = (CylaLia.Core.DI.Tools.TerminalHelper.GetCurrentLoggedUser() ?? string.Empty).Replace("'", "''");

            var insertQuery =
                @"INSERT INTO ""@CT_PF_UHIS"" (""U_CreateDate"", ""U_CreateTime"", ""U_DbVer"", ""U_SAPUserID"", ""U_FullServerName"", ""U_DomainUserName"", ""U_ClientArchit"")
                                                         VALUES ({0},{1},'{2}','{3}','{4}','{5}','{6}');";

            var insertQuerySap =
                @"INSERT INTO ""@CT_PF_UHIS"" (""Code"", ""U_CreateDate"", ""U_CreateTime"", ""U_DbVer"", ""U_SAPUserID"", ""U_FullServerName"", ""U_DomainUserName"", ""U_ClientArchit"")
                                                         VALUES ({0},{1},{2},'{3}','{4}','{5}','{6}','{7}');";

            // Required_DB_Number is formatted with the current culture and stored as quoted text,
            // so 4.2 can appear as 4,2 where the decimal separator is a comma.
            var insertQueryHana = string.Format(insertQuery, "Convert(DATETIME, '" + dateparam + @"', 112)", time, Required_DB_Number, userName, terminalName, loggedUser, OsVer);
            lastCode++;
            var insertQuerySapHana = string.Format(insertQuerySap, lastCode, "TO_DATE('" + dateparam + @"', 'YYYYMMDD')", time, Required_DB_Number, userName, terminalName, loggedUser, OsVer);

            if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
                _recordSet.DoQuery(insertQuerySapHana);
            else
                _recordSet.DoQuery(insertQueryHana);
        }
    }
}
