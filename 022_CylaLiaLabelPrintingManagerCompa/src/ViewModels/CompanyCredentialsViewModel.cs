/*
 * Collects SAP login details for one company database, stores them in the serialized SAP admin
 * settings, then navigates on. OnNavigatedTo reads the DbName, option and View parameters and
 * keeps the region's navigation journal. OkCommandExecute saves the user name and password with
 * the database and license server names. It then either navigates to the view named in View,
 * passing Confirmed, option, DbName and its own view name, or goes back through the journal.
 */
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Tools;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
    /// <summary>
    /// Exported to MEF with a new instance per import, and removed from its region once it is
    /// deactivated.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RegionMemberLifetime(KeepAlive = false)]
    public class CompanyCredentialsViewModel : BindableBase, INavigationAware
    {
        /// <summary>
        /// View name taken from the View navigation parameter; when it is null, OK goes back
        /// through the journal instead of navigating.
        /// </summary>
        private string ViewHolder;

        public string DatabaseName
        {
            get { return databasename; }
            set
            {
                LabelTitle = value;

                SetProperty(ref databasename, value);
            }
        }

        public string LabelTitle
        {
            get { return labelTitle; }
            set
            {
                // Underscores are doubled so a name such as MY_DB keeps its underscore when shown
                // in WPF content that treats a single underscore as an access key marker.
                value = string.Format(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ProvideLogin"), value.Replace("_", "__"));
                SetProperty(ref labelTitle, value);
            }
        }

        public string SAPUsername
        {
            get { return sapusername; }
            set { SetProperty(ref sapusername, value); }
        }

        private Microsoft.Practices.Prism.Commands.DelegateCommand<object> okcommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand<object> cancelcommand;
        private string SAPPassword;
        private string option;
        private readonly SynchronizationContext synchronizationContext;

        private IRegionNavigationJournal navigationJournal;
        private readonly IRegionManager regionManager;
        private string databasename;
        private string labelTitle;
        private string sapusername;

        [ImportingConstructor]
        public CompanyCredentialsViewModel(IRegionManager regionManager)
        {
            // Falls back to a plain SynchronizationContext when the view model is built on a
            // thread with no current context.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            this.regionManager = regionManager;
            okcommand = new DelegateCommand<object>(OkCommandExecute);
            cancelcommand = new DelegateCommand<object>(CancelCommandExecute);
        }

        public ICommand OkCommand { get { return okcommand; } }

        public ICommand CancelCommand { get { return cancelcommand; } }

        public void OkCommandExecute(object o)
        {
            // The command parameter must be the PasswordBox itself, since its Password is read
            // directly. A null or empty password leaves without saving or navigating.
            var passbox = o as System.Windows.Controls.PasswordBox;
            SAPPassword = passbox.Password;
            if (SAPPassword == null || SAPPassword.Equals(String.Empty))
                return;
            //changing sa for given database
            var serializer = new Serializer();
            // Starts from the stored DatabaseAdmin settings so the license server name carries
            // over, then writes the combined SAP admin record to SAPAdmin.DataPath.
            var databaseAdmin = serializer.DeSerializeObject<DatabaseAdmin>(CylaLia.LabelPrinting.Core.Tools.FoldersAndFiles.DataPath);
            var SAPAdmin = Core.SAPAdmin.Admin(databaseAdmin);
            SAPAdmin.SAPPassword = SAPPassword;
            SAPAdmin.SAPUserName = SAPUsername;
            Core.SAPAdmin.DB = DatabaseName;
            SAPAdmin.DBName = DatabaseName;
            SAPAdmin.LicenseServerName = databaseAdmin.LicenseServerName;
            serializer.SerializeObject(Core.SAPAdmin.DataPath, SAPAdmin);

            var parameters = new NavigationParameters();
            parameters.Add("Confirmed", true);
            parameters.Add("option", option);
            parameters.Add("DbName", databasename);
            parameters.Add("View", "CompanyCredentialsView");
            if (ViewHolder == null)
            {
                if (navigationJournal != null) navigationJournal.GoBack();
                return;
            }
            // Every "Model" in the name is removed, so "CompaniesViewModel" becomes
            // "CompaniesView". The parameters are appended to that name to form the relative
            // navigation Uri.
            ViewHolder = ViewHolder.Replace("Model", "");
            regionManager.RequestNavigate("MainContentRegion", new Uri(ViewHolder + parameters, UriKind.Relative));
        }

        public void CancelCommandExecute(object o)
        {
            // Relies on OnNavigatedTo having stored the journal. The false flag goes into the
            // current entry's parameters before going back.
            navigationJournal.CurrentEntry.Parameters.Add("Confirmed", false);
            if (navigationJournal != null) navigationJournal.GoBack();
        }

        bool INavigationAware.IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always accepting lets Prism reuse an existing instance for any navigation request to
            // this view.
            return true;
        }

        void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
        {
            var dbname = navigationContext.Parameters["DbName"];
            var opt = navigationContext.Parameters["option"];
            var Modelname = navigationContext.Parameters["View"];

            if (dbname != null)
            {
                DatabaseName = dbname.ToString();
            }
            if (opt != null)
            {
                option = opt.ToString();
            }
            if (Modelname != null)
            {
                ViewHolder = Modelname.ToString();
            }
            navigationJournal = navigationContext.NavigationService.Journal;
        }
    }
}
