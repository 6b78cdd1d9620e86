/*
 * Holds the RFID controllers that RFIDHelper finds and the one currently in use. It wires that
 * controller's read and message events and puts messages and captured IDs into bindable
 * properties. Initialize fills the list and picks the controller named in the app configuration,
 * and assigning CurrentControler tears down the old one and initializes the new one. Read events
 * are posted to the main window's dispatcher, so Messages and AssignId change on the UI thread.
 */
using CylaLia.PDC.RFID.Exceptions;
using CylaLia.RFIDBase;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;

namespace CylaLia.PDC.RFID.Model
{
    public class RFIDModel : INotifyPropertyChanged
    {
        private ObservableCollection<string> _Messages = new ObservableCollection<string>();

        #region Properties
        RFIDControler _CurrentControler;
        string _AssignId;
        private bool _Enabled;
        private List<RFIDControler> _AllAvailbleControlers;

        /// <summary>
        /// Old controller: stop, disconnect and unhook before replacing; new controller: hook up
        /// and initialize after. Assigning the same instance does nothing.
        /// </summary>
        public RFIDControler CurrentControler
        {
            get { return _CurrentControler; }
            set
            {
                if (_CurrentControler != value)
                {
                    ChangingCurrentControler();
                    _CurrentControler = value;
                    CurrentControlerChanged();
                    OnPropertyChanged("CurrentControler");
                }
            }
        }
        public string AssignId
        {
            get { return _AssignId; }
            set
            {
                if (_AssignId != value)
                {
                    _AssignId = value;
                    OnPropertyChanged("AssignId");
                }
            }
        }
        /// <summary>
        /// Controller messages are added as "UniqueID:text".
        /// </summary>
        public ObservableCollection<string> Messages { get => _Messages; set { _Messages = value; OnPropertyChanged("Messages"); } }
        public bool Enabled { get => _Enabled; set { _Enabled = value; OnPropertyChanged("Enabled"); } }
        public List<RFIDControler> AllAvailbleControlers { get => _AllAvailbleControlers; set { _AllAvailbleControlers = value; OnPropertyChanged("AllAvailbleControlers"); } }

        #endregion

        #region Methods

        private void LoadAllControlers()
        {
            AllAvailbleControlers = RFIDHelper.GetAllControlers();
        }

        private void ChangingCurrentControler()
        {
            if (CurrentControler != null)
            {
                // Stopping first lets a Listening reader shut down before Disconnect sets
                // NotInitialized.
                if (CurrentControler.Status == RFIDControler.ControlerStatus.Listening)
                {
                    CurrentControler.StopRead();
                }
                CurrentControler.Disconnect();
                CurrentControler.RFIDReaded -= new CylaLia.RFIDBase.RFIDReaded(Reader_BarcodeReaded);
                CurrentControler.MessageSended -= CurrentControler_MessageSended;
            }
        }

        private void CurrentControler_MessageSended(object sender, RFIDEventArgs e)
        {
            RFIDControler controler = sender as RFIDControler;
            // The sender is the controller itself, because RFIDControler.SendMessage passes this;
            // the text comes from RFIDUID.
            string msg = string.Format("{0}:{1}", controler.UniqueID, e.RFIDUID);
            Messages.Add(msg);
        }

        private void CurrentControlerChanged()
        {
            if (CurrentControler != null)
            {
                // Messages are hooked before Initialize so its progress and error texts appear in
                // Messages.
                CurrentControler.MessageSended += CurrentControler_MessageSended;
                CurrentControler.Initialize();
                // The configuration and the read subscription change only when initialization
                // worked; a failed controller stays selected but is not saved as configured.
                if (CurrentControler.Status == RFIDControler.ControlerStatus.Initialized)
                {
                    Data.Model.BaseModel.Configuration.RFIDControler = CurrentControler.UniqueID;
                    CurrentControler.RFIDReaded += new RFIDReaded(Reader_BarcodeReaded);
                }
            }
        }

        /// <summary>
        /// Reads may come from a reader thread, so every update is posted to the UI dispatcher. In
        /// single-ID mode the first non-empty ID is stored in AssignId and readedId, reading stops
        /// and the mode ends. An empty ID, or normal mode, adds a line to Messages instead.
        /// </summary>
        private void Reader_BarcodeReaded(object sender, RFIDEventArgs e)
        {
            if (CurrentControler.isReadOneId && !string.IsNullOrEmpty(e.RFIDUID))
            {
                MainWindow.GlobalWindow.Dispatcher.BeginInvoke(DispatcherPriority.Background,
                    new System.Action(() =>
                    {
                        AssignId = e.RFIDUID;
                        CurrentControler.readedId = e.RFIDUID;
                        CurrentControler.StopRead();
                        CurrentControler.isReadOneId = false;
                    }));
            }
            else
            {
                // The text is built before posting, using the controller current at the time of
                // the read.
                var txt = string.Format("{0}:{1}", CurrentControler.UniqueID, e.RFIDUID);
                MainWindow.GlobalWindow.Dispatcher.BeginInvoke(DispatcherPriority.Background,
                    new System.Action(() =>
                    {
                        SetMessage(txt);
                    }));
            }
        }
        private void SetMessage(string message)
        {
            Messages.Add(message);
        }

        /// <summary>
        /// Returns false with Enabled off when no controller is configured, and throws
        /// ControllerLibraryNotFoundException when the configured ID matches no loaded controller.
        /// Otherwise it selects that controller and returns true, whether or not that controller
        /// then initialized.
        /// </summary>
        public bool Initialize()
        {
            LoadAllControlers();
            string controlerName = Data.Model.BaseModel.Configuration.RFIDControler;

            if (string.IsNullOrEmpty(controlerName))
            {
                Enabled = false;
                return false;
            }

            RFIDControler controler = AllAvailbleControlers.FirstOrDefault(p => p.Info.ComponentUniqueIUD == controlerName);
            if (controler == null)
            {
                Enabled = false;
                throw new ControllerLibraryNotFoundException();
            }
            else
            {
                CurrentControler = controler;
            }

            if (CurrentControler == null)
            {
                Enabled = false;
                return false;
            }

            Enabled = true;
            return true;
        }

        /// <summary>
        /// A controller left NotInitialized, for example after Disconnect, is hooked up and
        /// initialized again before reading starts.
        /// </summary>
        internal void StartListening()
        {
            if (CurrentControler != null)
            {
                if (CurrentControler.Status == RFIDControler.ControlerStatus.NotInitialized)
                {
                    CurrentControler.MessageSended += CurrentControler_MessageSended;
                    CurrentControler.Initialize();
                    CurrentControler.RFIDReaded += new RFIDReaded(Reader_BarcodeReaded);
                }

                CurrentControler.StartRead();
            }
        }

        internal void StopListening()
        {
            CurrentControler?.StopRead();
        }
        #endregion

        #region Methods

        private void Refresch()
        {
        }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        /// <summary>
        /// Saves settings for every loaded controller, not only the current one; it relies on
        /// Initialize having filled AllAvailbleControlers.
        /// </summary>
        internal void SaveSettings()
        {
            foreach (var item in AllAvailbleControlers)
            {
                item.SaveSettings();
            }
        }
    }
}
