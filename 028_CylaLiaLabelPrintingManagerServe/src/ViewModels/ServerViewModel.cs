/*
 * Presents one server configuration record for editing and drives the service behind it through
 * the ServerInfoViewModel passed in. The constructor copies the record's addresses, license
 * servers, refresh rate, agent count and the chosen language into notifying properties, then
 * starts a background status poll. The restart command stops or starts the service according to
 * the ServiceEnabled flag. The two update commands hand the current values, or only the language,
 * to the same ServerInfoViewModel.
 */
using CylaLia.LabelPrinting.Manager.ServerInfo.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.ViewModels
{
    public class ServerViewModel : ResultViewModel
    {
        /// <summary>
        /// Color names for StatusColor: Green while the polled status is Running, Red for any other
        /// status. The restart command sets Silver in between.
        /// </summary>
        private const string COLOR_ON = "Green";
        const string COLOR_OFF = "Red";

        private ServerInfoViewModel sivm;
        private readonly DelegateCommand updateCommand;
        private readonly DelegateCommand update2Command;
        private readonly DelegateCommand restartCommand;
        /// <summary>
        /// Holds the state last requested through the restart command or given at construction. The
        /// poll never changes it, so it can differ from the actual service status.
        /// </summary>
        private bool serviceenabled;

        /// <summary>
        /// Green holds until the first poll result, which comes two seconds after construction.
        /// </summary>
        private string statusColor = COLOR_ON;
        private string webserver;
        private string webExtserver;
        private string apiGateway;
        private string server;
        private string licserver;
        private string ctlicserver;
        private int refreshrate;
        private int nrOfAgents;
        private LanguagesEnum selectedLanguage;

        /// <summary>
        /// Values are copied from tr once, and later edits stay in this object until an update
        /// command passes them on. APIGateway is assigned through its field, so no change
        /// notification is raised for it here. sivm must be assigned before runCheckerStatus, whose
        /// loop calls it.
        /// </summary>
        public ServerViewModel(Core.Database.Models.ConfigurationTR tr, ServerInfoViewModel sivm, bool isrunning, LanguagesEnum langmodel)
        {
            this.WebServer = tr.WebArrd;
            this.WebExtServer = tr.WebExtArrd;
            this.Server = tr.ServerName;
            this.LicServer = tr.LicServer;
            this.CTLicServer = tr.CTLicServer;
            this.RefreshRate = tr.RefreshRate;
            this.NrOfAgents = tr.NrOfAgents;
            this.apiGateway = tr.APIGateway;
            this.SelectedLanguage = langmodel;
            this.sivm = sivm;
            this.ServiceEnabled = isrunning;
            this.restartCommand = new DelegateCommand(this.RestartCommandExecute);
            this.updateCommand = new DelegateCommand(this.UpdateCommandExecute);
            this.update2Command = new DelegateCommand(this.Update2CommandExecute);
            this.runCheckerStatus();
        }

        private void runCheckerStatus()
        {
            // Runs on a thread-pool task with no exit condition. Every two seconds it asks sivm
            // for the service status and maps that status to a color.
            System.Threading.Tasks.Task.Run(() =>
            {
                while (true)
                {
                    Thread.Sleep(2000);
                    System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new Action(() =>
                   {
                       if (sivm.ServiceStatus() == ServiceControllerStatus.Running)
                       {
                           // Assigns only on a change, so bound views are notified at transitions
                           // rather than every two seconds. For example, after a restart, Silver
                           // is turned into Green once the status reads Running.
                           if (statusColor != COLOR_ON)
                           {
                               this.StatusColor = COLOR_ON;
                           }
                       }
                       else if (statusColor != COLOR_OFF)
                           this.StatusColor = COLOR_OFF;
                   }));

                }
            });
        }

        public string StatusColor
        {
            get => statusColor; set
            {
                statusColor = value;
                NotifyPropertyChanged("StatusColor");
            }
        }

        public ICommand RestartCommand
        {
            get { return restartCommand; }
        }

        public ICommand UpdateCommand
        {
            get { return updateCommand; }
        }
        public ICommand Update2Command
        {
            get { return update2Command; }
        }

        public bool ServiceEnabled
        {
            get { return serviceenabled; }
            set
            {
                serviceenabled = value;

                NotifyPropertyChanged("ServiceEnabled");
            }
        }

        public string WebServer
        {
            get { return webserver; }
            set
            {
                webserver = value;

                NotifyPropertyChanged("WebServer");
            }
        }

        public string WebExtServer
        {
            get { return webExtserver; }
            set
            {
                webExtserver = value;

                NotifyPropertyChanged("WebExtServer");
            }
        }
        public string APIGateway
        {
            get { return apiGateway; }
            set
            {
                apiGateway = value;

                NotifyPropertyChanged("APIGateway");
            }
        }

        public string Server
        {
            get { return server; }
            set
            {
                server = value;

                NotifyPropertyChanged("Server");
            }
        }

        public string LicServer
        {
            get { return licserver; }
            set
            {
                licserver = value;

                NotifyPropertyChanged("LicServer");
            }
        }

        public string CTLicServer
        {
            get { return ctlicserver; }
            set
            {
                ctlicserver = value;

                NotifyPropertyChanged("CTLicServer");
            }
        }
        public int RefreshRate
        {
            get { return refreshrate; }
            set
            {
                refreshrate = value;

                NotifyPropertyChanged("RefreshRate");
            }
        }

        public int NrOfAgents
        {
            get { return nrOfAgents; }
            set
            {
                nrOfAgents = value;

                NotifyPropertyChanged("NrOfAgents");
            }
        }
        public LanguagesEnum SelectedLanguage
        {
            get { return selectedLanguage; }
            set
            {
                selectedLanguage = value;

                NotifyPropertyChanged("SelectedLanguage");
            }
        }
        #region Commands

        /// <summary>
        /// Silver marks the pending change until the next poll replaces it. With ServiceEnabled
        /// true the service is stopped and the flag cleared; otherwise the service is started and
        /// the flag set.
        /// </summary>
        private void RestartCommandExecute()
        {
            this.StatusColor = "Silver";
            if (serviceenabled)
            {
                sivm.StopService();
                ServiceEnabled = false;
            }
            else
            {
                sivm.StartService();
                ServiceEnabled = true;
            }
        }
        private void UpdateCommandExecute()
        {
            // Passes the eight edited values by position, so this order must match the parameter
            // order of ServerInfoViewModel.UpdateCommandExecute.
            sivm.UpdateCommandExecute(Server, LicServer, CTLicServer, WebServer, WebExtServer, APIGateway, RefreshRate, NrOfAgents);
        }
        private void Update2CommandExecute()
        {
            // Sends only the language; the server settings go through UpdateCommand.
            sivm.Update2CommandExecute(SelectedLanguage);
        }

        #endregion
    }
}
