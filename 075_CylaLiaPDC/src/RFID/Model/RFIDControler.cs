/*
 * Wraps one plugin RFID reader with a three-state lifecycle (NotInitialized, Initialized,
 * Listening), UI commands gated on that state, and per-device settings kept as an XML list in
 * application settings. The usual order is construction (which loads settings), Initialize,
 * StartRead and StopRead, then Disconnect. Reads from the reader are forwarded through RFIDReaded,
 * and status and error texts go out through MessageSended. Most failures are logged and reported
 * as messages instead of being thrown. Settings for all devices share one XML string keyed by
 * Info.ComponentUniqueIUD, so loading and saving each pick out or replace only this device's
 * entry.
 */
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.UI.Controls;
using CylaLia.RFIDBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Serialization;
using NLog;

namespace CylaLia.PDC.RFID.Model
{
    public class RFIDControler
    {
        public enum ControlerStatus
        {
            NotInitialized,
            Initialized,
            Listening
        }

        #region Singleton
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Cache for UniqueID, filled lazily from Info.
        /// </summary>
        private string _UniqueID;
        #endregion

        #region Propeties

        public BaseCommand Start { get; set; }
        public BaseCommand Stop { get; set; }
        public BaseCommand StartReadOneId { get; set; }
        public BaseCommand AssignIdToUser { get; set; }

        /// <summary>
        /// MessageSended reuses the RFIDReaded delegate type; the message text travels in
        /// RFIDEventArgs, which RFIDModel reads back through RFIDUID.
        /// </summary>
        public event RFIDReaded RFIDReaded;
        public event RFIDReaded MessageSended;
        public RFIDInfoAttribute Info { get; set; }
        public Assembly Assembly { get; set; }
        public IRFIDCustomReader Reader { get; set; }
        /// <summary>
        /// Starts as NotInitialized, the enum's first and default member.
        /// </summary>
        ControlerStatus _Status;
        /// <summary>
        /// Null until loaded from config or from the reader's defaults; GetSettings fills it on
        /// demand.
        /// </summary>
        private CustomRFIDSettings settings;
        #endregion

        /// <summary>
        /// True while a single-ID read is in progress; ExecStartReadOneId sets it and RFIDModel
        /// clears it after the first non-empty ID arrives.
        /// </summary>
        public bool isReadOneId = false;
        /// <summary>
        /// Last ID captured in single-ID mode; a non-empty value enables AssignIdToUser.
        /// </summary>
        public string readedId = "";
        /// <summary>
        /// Settings are read last, after Reader and Info are set, because loading uses both. No one
        /// can have subscribed to MessageSended yet, so load errors here reach only the log.
        /// </summary>
        public RFIDControler(Assembly pluginAssembly, RFIDInfoAttribute rFIDInfoAttribute, IRFIDCustomReader iRFIDCustomReader)
        {
            Assembly = pluginAssembly;
            Info = rFIDInfoAttribute;
            Reader = iRFIDCustomReader;

            Start = new BaseCommand(CanStart, ExecStart);
            Stop = new BaseCommand(CanStop, ExecStop);
            StartReadOneId = new BaseCommand(CanReadOneId, ExecStartReadOneId);
            AssignIdToUser = new BaseCommand(CanAssignId, ExecAssignId);

            ReadSettingsFromConfig();
        }

        private void ReadSettingsFromConfig()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<DeviceSettings>));
                string xmlDevicesSettings = Properties.Settings.Default["DevicesSettings"] as string;
                // Null, an empty string and the text "empty" all mean no saved list, and the
                // reader's defaults are used.
                if (xmlDevicesSettings == "" || xmlDevicesSettings == null || xmlDevicesSettings == "empty")
                {
                    settings = (Reader as IRFIDCustomReader).GetDefaultSettings();
                }
                else
                {
                    using (TextReader reader = new StringReader(Properties.Settings.Default["DevicesSettings"] as string))
                    {
                        List<DeviceSettings> myList = (List<DeviceSettings>)serializer.Deserialize(reader);
                        // Entries are matched on deviceID against this plugin's
                        // ComponentUniqueIUD; if none matches, defaults are used and other
                        // devices' entries are left alone.
                        DeviceSettings result = myList.Find(p => p.deviceID == Info.ComponentUniqueIUD);
                        if (result != null)
                        {
                            settings = result.settings;
                        }
                        else
                            settings = (Reader as IRFIDCustomReader).GetDefaultSettings();
                    }
                }
            }
            catch (AggregateException e)
            {
                // When an AggregateException wraps another, the inner exception's message is
                // logged, since the outer one says less about the cause.
                if (e.InnerException != null)
                {
                    settings = (Reader as IRFIDCustomReader).GetDefaultSettings();
                    string msg = string.Format("Error Loading Settings From Config {0}", (Info.UIInterfaceType != null ? Info.UIInterfaceType.FullName : "") + ". " + e.InnerException.Message);
                    logger.Log(LogLevel.Error, msg, e.InnerException);
                    SendMessage(msg);

                }
                else
                {
                    settings = (Reader as IRFIDCustomReader).GetDefaultSettings(); ;
                    string msg = string.Format("Error Loading Settings From Config {0}", (Info.UIInterfaceType != null ? Info.UIInterfaceType.FullName : "") + ". " + e.Message);
                    logger.Log(LogLevel.Error, msg, e);
                    SendMessage(msg);
                }
            }
            catch (Exception e)
            {
                settings = (Reader as IRFIDCustomReader).GetDefaultSettings();
                string msg = string.Format("Error Loading Settings From Config {0}", (Info.UIInterfaceType != null ? Info.UIInterfaceType.FullName : "") + ". " + e.Message);
                logger.Log(LogLevel.Error, msg, e);
                SendMessage(msg);
            }
        }

        /// <summary>
        /// Read from Info.ComponentUniqueIUD the first time it is needed, and again on any later
        /// read while the value is null or empty.
        /// </summary>
        public string UniqueID
        {
            get
            {
                if (string.IsNullOrEmpty(_UniqueID))
                {
                    _UniqueID = Info.ComponentUniqueIUD;
                }

                return _UniqueID;
            }
        }

        #region Btn_Definition

        private bool CanStart(object parameretr)
        {
            return Status == ControlerStatus.Initialized;
        }
        private bool CanStop(object parameretr)
        {
            return Status == ControlerStatus.Listening;
        }

        private bool CanReadOneId(object parameretr)
        {
            // Needs no single read already running, a reader that is initialized but not
            // listening, and an authenticated app engine client.
            return !isReadOneId && Status == ControlerStatus.Initialized && Data.Model.BaseModel.AppEngineClient != null && Data.Model.BaseModel.AppEngineClient.IsAuthenticated;
        }

        private bool CanAssignId(object parameretr)
        {
            // Enabled only after a single-ID read has stored an ID and while the client is
            // authenticated.
            return !string.IsNullOrEmpty(readedId) && Data.Model.BaseModel.AppEngineClient != null && Data.Model.BaseModel.AppEngineClient.IsAuthenticated;
        }

        private void ExecAssignId(object parameretr)
        {
            // Passes the captured ID to the shared RFID model before the login dialog opens.
            Data.Model.BaseModel.RFIDModel.AssignId = readedId;
            MainWindow.GlobalWindow.ShowLoginDialog(AfterLoginMethod);
        }

        private void AfterLoginMethod(bool success, Data.Model.EmplInfo info)
        {
        }

        private void ExecStartReadOneId(object parameretr)
        {
            if (Status == ControlerStatus.Initialized)
            {
                // The flag is set before reading starts so that RFIDModel treats the first ID as
                // the single value to capture.
                isReadOneId = true;
                StartRead();
            }
        }

        private void ExecStart(object parameretr)
        {
            // StartRead checks the state again, so this guard only skips its "Starting" message.
            if (Status == ControlerStatus.Initialized)
            {
                StartRead();
            }
        }


        private void ExecStop(object parameretr)
        {
            if (Status == ControlerStatus.Listening)
            {
                StopRead();
            }
        }
        #endregion
        /// <summary>
        /// Without a plugin UI type, the base settings control is returned with its DataContext
        /// unset. Otherwise the type is built through its parameterless constructor and bound to
        /// the current settings. A missing constructor or a type that is not a UserControl ends in
        /// the catch, which logs and returns null.
        /// </summary>
        public UserControl GetUserControl()
        {
            try
            {
                if (Info.UIInterfaceType == null)
                {
                    return new RFIDBaseSettingControl();
                }
                UserControl res = Info.UIInterfaceType.GetConstructor(new Type[] { }).Invoke(new object[] { }) as UserControl;
                res.DataContext = GetSettings();
                return res;
            }
            catch (Exception e)
            {
                string msg = string.Format("Error Loading Settings Control {0}", (Info.UIInterfaceType != null ? Info.UIInterfaceType.FullName : ""));
                logger.Log(LogLevel.Error, msg, e);
                SendMessage(msg);
                return null;
            }
        }

        /// <summary>
        /// A plain field with no change notification; the command predicates read it each time they
        /// are asked.
        /// </summary>
        public ControlerStatus Status
        {
            get
            {

                return _Status;
            }

            set
            {
                _Status = value;
            }
        }

        private void SendMessage(string message)
        {
            if (MessageSended != null)
            {
                MessageSended(this, new RFIDEventArgs(message));
            }
        }

        /// <summary>
        /// The state becomes Initialized only if Reader.Initialize returns without throwing. Each
        /// call adds another BarcodeReaded subscription, and Disconnect removes one.
        /// </summary>
        public void Initialize()
        {
            try
            {
                SendMessage("Getting settings");
                Reader.Initialize(GetSettings());
                Reader.BarcodeReaded += new RFIDReaded(Reader_BarcodeReaded);
                Status = ControlerStatus.Initialized;
                SendMessage("Initializing");
            }
            catch (Exception e)
            {
                Status = ControlerStatus.NotInitialized;
                string msg = string.Format("Error Initizlizing {0}", (Info.UIInterfaceType != null ? Info.UIInterfaceType.FullName : "") + ". " + e.Message);
                logger.Log(LogLevel.Error, msg, e);
                SendMessage(msg);
            }
        }

        /// <summary>
        /// Forwards the event with the reader as sender, not this controller.
        /// </summary>
        private void Reader_BarcodeReaded(object sender, RFIDEventArgs e)
        {
            if (RFIDReaded != null)
            {
                RFIDReaded(sender, e);
            }
        }

        /// <summary>
        /// "Starting" is sent on every call, but the reader starts only from Initialized; the state
        /// moves to Listening only after Reader.Start returns.
        /// </summary>
        public void StartRead()
        {
            SendMessage("Starting");
            try
            {
                if (Status == ControlerStatus.Initialized)
                {
                    Reader.Start();
                    Status = ControlerStatus.Listening;
                }
            }
            catch (Exception e)
            {
                string msg = string.Format("Error Starting {0}", (Info.UIInterfaceType != null ? Info.UIInterfaceType.FullName : "") + ". " + e.Message);
                logger.Log(LogLevel.Error, msg, e);
                SendMessage(msg);
            }
        }

        /// <summary>
        /// Does nothing outside Listening; on success the controller goes back to Initialized and
        /// can be started again.
        /// </summary>
        public void StopRead()
        {
            try
            {
                if (Status == ControlerStatus.Listening)
                {
                    SendMessage("Stoping");
                    Reader.Stop();
                    Status = ControlerStatus.Initialized;
                }
            }
            catch (Exception e)
            {
                string msg = string.Format("Error Stoping {0}", (Info.UIInterfaceType != null ? Info.UIInterfaceType.FullName : ""));
                logger.Log(LogLevel.Error, msg, e);
                SendMessage(msg);
            }
        }

        public void Disconnect()
        {
            try
            {
                SendMessage("Disconnecting");
                // A new delegate for the same target and method compares equal, so this removes
                // the handler that Initialize added. The reader itself is not stopped here.
                Reader.BarcodeReaded -= new RFIDReaded(Reader_BarcodeReaded);
                Status = ControlerStatus.NotInitialized;
            }
            catch (Exception e)
            {
                string msg = string.Format("Error Disconnect {0}", (Info.UIInterfaceType != null ? Info.UIInterfaceType.FullName : ""));
                logger.Log(LogLevel.Error, msg, e);
                SendMessage(msg);
            }
        }

        public CustomRFIDSettings GetSettings()
        {
            try
            {
                // Falls back to the reader's defaults if nothing was loaded; a throwing reader
                // makes this return null after logging.
                if (settings == null)
                    settings = Reader.GetDefaultSettings();
                return settings;
            }
            catch (Exception e)
            {
                string msg = string.Format("Error Getting settings {0}", (Info.UIInterfaceType != null ? Info.UIInterfaceType.FullName : ""));
                logger.Log(LogLevel.Error, msg, e);
                SendMessage(msg);
                return null;
            }
        }

        /// <summary>
        /// Reads the whole stored list, replaces this device's entry or appends one, and writes the
        /// whole list back, so entries for other devices survive. Null, empty and "empty" start a
        /// new list.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                var dvcSttsSave = Properties.Settings.Default;
                string xmlDevicesSettings = dvcSttsSave["DevicesSettings"] as string;
                if (xmlDevicesSettings == "" || xmlDevicesSettings == null || xmlDevicesSettings == "empty")
                {
                    List<DeviceSettings> devicesList = new List<DeviceSettings>();
                    devicesList.Add(new DeviceSettings(Info.ComponentUniqueIUD, settings));
                    dvcSttsSave["DevicesSettings"] = Serialize(devicesList);
                    dvcSttsSave.Save();
                }
                else
                {
                    List<DeviceSettings> devicesList = Deserialize(xmlDevicesSettings);
                    DeviceSettings result = devicesList.Find(p => p.deviceID == Info.ComponentUniqueIUD);
                    if (result != null)
                    {
                        result.settings = settings;
                        dvcSttsSave["DevicesSettings"] = Serialize(devicesList);
                        dvcSttsSave.Save();
                    }
                    else
                    {
                        devicesList.Add(new DeviceSettings(Info.ComponentUniqueIUD, settings));
                        dvcSttsSave["DevicesSettings"] = Serialize(devicesList);
                        dvcSttsSave.Save();
                    }
                }
            }
            catch (Exception e)
            {
                string msg = string.Format("Error Saving settings {0}", (Info.UIInterfaceType != null ? Info.UIInterfaceType.FullName : ""));
                logger.Log(LogLevel.Error, msg, e);
                SendMessage(msg);
            }
        }
        /// <summary>
        /// Must use the same List&lt;DeviceSettings&gt; type as Serialize, or stored XML cannot be
        /// read back.
        /// </summary>
        private List<DeviceSettings> Deserialize(string xmlDevicesSettings)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<DeviceSettings>));
            using (TextReader reader = new StringReader(xmlDevicesSettings))
            {
                List<DeviceSettings> myList = (List<DeviceSettings>)serializer.Deserialize(reader);
                return myList;
            }
        }
        private string Serialize(List<DeviceSettings> devicesList)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<DeviceSettings>));
            using (StringWriter sw = new StringWriter())
            {
                serializer.Serialize(sw, devicesList);
                return sw.ToString();

            }
        }
    }

}
