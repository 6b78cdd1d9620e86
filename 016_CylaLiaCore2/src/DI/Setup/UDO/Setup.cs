/*
 * Holds the state of one setup run. Both constructors store the connection token and caller's user
 * fields, scan the given namespaces of an assembly through GetTablesToCheck, then create empty
 * work lists for tables, keys, user fields and custom actions. The company property resolves the
 * connection from the token on every access, and InstallerCount totals the pending work across
 * many of the lists.
 */
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Setup.Actions;


namespace CylaLia.Core2.DI.Setup.UDO
{
    #region SetupMethods

    public partial class Setup
    {
        #region Param

        public bool CreateProgressBar;
        internal string Token = null;
        private List<object> TablesToCheck;
        private List<ReportLayoutInfo> ReportsToCheck;
        /// <summary>
        /// Created here, unlike the other ...ToCheck lists, so it is non-null before any
        /// constructor code runs.
        /// </summary>
        private List<SimpleDictionary> DictionariesToCheck = new List<SimpleDictionary>();

        private List<AuthorizationInfo> AuthorizationsToCheck;
        private List<SetupCustomAction> ActionsToCheck;
        private List<QueryCategory> QCToCheck;
        private List<Query> QueryToCheck;
        private List<Alert> AlertsToCheck;
        private List<FormattedSearch> FSToCheck;
        public bool OmmitActions = false;

        #endregion Param

        #region Constructors

        //załadowanie i inicjalizacja
        public Setup(string token, List<ICustomField> userfields, bool create_ProgressBar, string assemblyFile, string tableNamespace, string reportNamespace, string authorizationNamespace, string customActionNamespace, string alertsNamespace)
        {
            CreateProgressBar = false;

            CreateProgressBar = create_ProgressBar;
            Token = token;
            System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(assemblyFile);
            // Runs before the work lists below are created, so these lists are not yet assigned
            // during this call.
            GetTablesToCheck(assembly, tableNamespace, reportNamespace, authorizationNamespace, customActionNamespace, alertsNamespace);

            TablesToInstal = new List<string>();
            TablesToUpdateFieldsDefaultValue = new List<string>();
            TablesToUpdateUdo = new List<string>();
            TablesToUpdate = new List<string>();
            ActionsToExecute = new List<SetupCustomAction>();
            // Keeps a reference to the caller's list, not a copy, so later changes by either side
            // are seen by both.
            UserfFields = userfields;
            UserfFieldsToInstall = new List<ICustomField>();
            UserfFieldsToUpdate = new List<ICustomField>();
            KeystToUpdate = new List<string>();
        }

        /// <summary>
        /// Use this overload when the assembly is already loaded. It skips loading from a file.
        /// </summary>
        public Setup(string token, List<ICustomField> userfields, bool create_ProgressBar, System.Reflection.Assembly assembly, string tableNamespace, string reportNamespace, string authorizationNamespace, string customActionNamespace, string alertsNamespace)
        {
            CreateProgressBar = false;

            CreateProgressBar = create_ProgressBar;
            Token = token;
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

        #endregion Constructors

        #region MainProperties

        private List<string> TablesToUpdate;
        private List<string> TablesToInstal;
        private List<string> KeystToUpdate;
        private List<string> TablesToUpdateUdo;
        private List<string> TablesToUpdateFieldsDefaultValue;
        private List<ICustomField> UserfFields;
        private List<ICustomField> UserfFieldsToInstall;
        private List<ICustomField> UserfFieldsToUpdate;
        private List<SimpleDictionary> DictionariesToInstall;
        private List<SimpleDictionary> DictionariesToUpdate;

        private List<ReportLayoutInfo> ReportsToInstall;
        private List<ReportLayoutInfo> ReportsToUpdate;
        private List<object> DocumentLayoutsToUpdate;
        private List<object> DocumentLayoutsToInstall;
        private List<AuthorizationInfo> AuthorizationsToInstall;
        private List<AuthorizationInfo> AuthorizationsToUpdate;
        private List<object> DocumentAuthorizationsToInstall;
        private List<object> DocumentAuthorizationsToUpdate;
        private List<SetupCustomAction> ActionsToExecute;
        private List<QueryCategory> QCToInstall;
        private List<Query> QueryToInstall;
        private List<FormattedSearch> FSToInstall;
        private List<Alert> AlertsToInstall;

        #endregion MainProperties

        public double Current_DB_Number
        {
            get;
            set;
        }

        /// <summary>
        /// Looked up through ConnectionHolder on each read rather than cached, so Token must be set
        /// before first use.
        /// </summary>
        private CylaLia.BaseLayer.DI.Company company
        {
            get
            {
                return ConnectionHolder.GetCompany(Token);
            }
        }

        private int InstallerCount
        {
            get
            {
                // Every list summed here must be assigned before this is read.
                // TablesToUpdateFieldsDefaultValue, UserfFieldsToUpdate, the dictionary lists and
                // the authorization lists are not counted. Example: 2 tables to install, 1 to
                // update and 3 user fields to install, with the rest empty, gives 6.
                return TablesToInstal.Count + TablesToUpdate.Count + TablesToUpdateUdo.Count + UserfFieldsToInstall.Count + KeystToUpdate.Count + ReportsToInstall.Count + ReportsToUpdate.Count + DocumentLayoutsToInstall.Count + DocumentLayoutsToUpdate.Count + QCToInstall.Count + QueryToInstall.Count + AlertsToInstall.Count + FSToInstall.Count;
            }
        }
        public CoreInfo BaseLibInformation { get; set; }
    }

    #endregion SetupMethods
}
