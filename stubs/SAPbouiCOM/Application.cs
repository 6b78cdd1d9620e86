// Stand-in for the SAP Business One client's UI API (SAPbouiCOM): the client application an add-on connects to.
// SboGuiApi.Connect takes "Key=Value;" pairs naming the company (Server, CompanyDB, UserName, Password,
// DbServerType, LicenseServer, SLDServer); Application.Company.GetDICompany() hands out the DI stand-in's
// company on that same database. Raising an event calls the handlers the add-on registered.
using System;
using System.Collections.Generic;

namespace SAPbouiCOM
{
    public delegate void _IApplicationEvents_ItemEventEventHandler(string FormUID, ref ItemEvent pVal, out bool BubbleEvent);
    public delegate void _IApplicationEvents_MenuEventEventHandler(ref MenuEvent pVal, out bool BubbleEvent);
    public delegate void _IApplicationEvents_AppEventEventHandler(BoAppEventTypes EventType);
    public delegate void _IApplicationEvents_FormDataEventEventHandler(ref BusinessObjectInfo BusinessObjectInfo, out bool BubbleEvent);

    public class SboGuiApi : StandIn
    {
        public string AddonIdentifier { get; set; }
        private Application _application;

        public void Connect(string ConnectionString)
        {
            var settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var part in (ConnectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0) settings[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim();
            }
            if (!settings.ContainsKey("CompanyDB"))
                throw new System.Runtime.InteropServices.COMException("Connection - Could not find SBO that match the connection string [66000-85]", -7201);
            _application = new Application(settings);
        }

        public Application GetApplication(int ApplicationId = -1)
        {
            if (_application == null) throw new System.Runtime.InteropServices.COMException("Not connected", -7201);
            return _application;
        }
    }

    public interface IApplication
    {
        int MessageBox(string Text, int DefaultBtn = 1, string Btn1Caption = "Ok", string Btn2Caption = "", string Btn3Caption = "");
    }

    public interface IStatusBar
    {
        void SetText(string Text, BoMessageTime Seconds = BoMessageTime.bmt_Short, BoStatusBarMessageType Type = BoStatusBarMessageType.smt_Error);
    }

    public partial class Application : StandIn, IApplication
    {
        internal readonly Dictionary<string, string> Settings;

        public Application(IDictionary<string, string> settings)
        {
            Settings = new Dictionary<string, string>(settings, StringComparer.OrdinalIgnoreCase);
            Company = new Company(this);
            Forms = new Forms(this);
            Menus = new Menus(this, null);
            StatusBar = new StatusBar();
            StartUserInput();
        }

        public Company Company { get; }
        public Forms Forms { get; }
        public Menus Menus { get; }
        public StatusBar StatusBar { get; }
        public BoLanguages Language { get; set; } = BoLanguages.ln_English;
        public BoClientType ClientType { get; set; } = BoClientType.ct_Desktop;
        public int FontHeight { get; set; } = 12;
        public int SkinStyle { get; set; }
        public int AppId { get; set; } = 1;
        private string LastBatchResults = "";

        public event _IApplicationEvents_ItemEventEventHandler ItemEvent;
        public event _IApplicationEvents_MenuEventEventHandler MenuEvent;
        public event _IApplicationEvents_AppEventEventHandler AppEvent;
        public event _IApplicationEvents_FormDataEventEventHandler FormDataEvent;

        public int MessageBox(string Text, int DefaultBtn = 1, string Btn1Caption = "Ok", string Btn2Caption = "", string Btn3Caption = "")
        {
            Show("message " + Text);
            // The box is never shown and no one answers it: the default button comes back at once,
            // where SAP Business One waits for the user's choice.
            return DefaultBtn;
        }

        public void SetStatusBarMessage(string Text, BoMessageTime Seconds = BoMessageTime.bmt_Short, bool IsError = true)
        {
            StatusBar.SetText(Text, Seconds, IsError ? BoStatusBarMessageType.smt_Error : BoStatusBarMessageType.smt_Warning);
        }

        public string GetLastBatchResults() { return LastBatchResults; }

        public void RemoveWindowsMessage(BoWindowsMessageType type, bool bRemove) { }

        public dynamic CreateObject(BoCreatableObjectType Type)
        {
            switch (Type)
            {
                case BoCreatableObjectType.cot_MenuCreationParams: return new MenuCreationParams();
                case BoCreatableObjectType.cot_Conditions: return new Conditions();
            }
            throw NotOffered("CreateObject(" + Type + ")");
        }

        // Raising events: the client calls every handler the add-on registered, in order; a
        // handler that sets BubbleEvent to false stops the client's own processing (the return).

        internal bool RaiseItemEvent(string formUID, ItemEvent pVal)
        {
            bool bubble = true;
            if (ItemEvent != null)
                foreach (_IApplicationEvents_ItemEventEventHandler h in ItemEvent.GetInvocationList())
                {
                    h(formUID, ref pVal, out bool b);
                    bubble &= b;
                }
            return bubble;
        }

        internal bool RaiseMenuEvent(MenuEvent pVal)
        {
            bool bubble = true;
            if (MenuEvent != null)
                foreach (_IApplicationEvents_MenuEventEventHandler h in MenuEvent.GetInvocationList())
                {
                    h(ref pVal, out bool b);
                    bubble &= b;
                }
            return bubble;
        }

    }

    /// <summary>The company the client is logged on to.</summary>
    public class Company : StandIn
    {
        private readonly Application _application;
        private SAPbobsCOM.Company _diCompany;

        internal Company(Application application) { _application = application; }

        private string Setting(string key) { return _application.Settings.TryGetValue(key, out var v) ? v : ""; }

        private string DatabaseName => Setting("CompanyDB");
        private string ServerName => Setting("Server");
        public string UserName => Setting("UserName");
        public string InstallationId => Setting("InstallationId");
        public string Localization => Setting("Localization") == "" ? "PL" : Setting("Localization");

        /// <summary>The DI API's company on the same database, connected whenever it is asked for.</summary>
        public dynamic GetDICompany()
        {
            if (_diCompany == null || !_diCompany.Connected)
            {
                var company = new SAPbobsCOM.Company();
                company.Server = ServerName;
                company.CompanyDB = DatabaseName;
                company.UserName = UserName;
                company.Password = Setting("Password");
                if (Setting("LicenseServer") != "") company.LicenseServer = Setting("LicenseServer");
                if (Setting("SLDServer") != "") company.SLDServer = Setting("SLDServer");
                if (Setting("DbServerType") != "")
                    company.DbServerType = (SAPbobsCOM.BoDataServerTypes)Enum.Parse(typeof(SAPbobsCOM.BoDataServerTypes), Setting("DbServerType"));
                if (company.Connect() != 0)
                    throw new System.Runtime.InteropServices.COMException(company.GetLastErrorDescription());
                _diCompany = company;
            }
            return _diCompany;
        }

        /// <summary>
        /// The context string comes back unchanged, where the client returns its own connection
        /// token for the DI Server context it is given.
        /// </summary>
        public string GetConnectionContext(string DIServerContext) { return DIServerContext; }
    }

    public class StatusBar : StandIn, IStatusBar
    {
        internal StatusBar() { }

        public void SetText(string Text, BoMessageTime Seconds = BoMessageTime.bmt_Short, BoStatusBarMessageType Type = BoStatusBarMessageType.smt_Error)
        {
            Application.Show("status " + Type + " " + Text);
        }

        public ProgressBar CreateProgressBar(string Text, int Maximum, bool Stoppable)
        {
            // Stoppable is ignored, so the bar never gets the stop button the client shows for a
            // stoppable bar.
            return new ProgressBar { Text = Text, Maximum = Maximum };
        }

        public void SetSystemMessage(string Text, BoMessageTime Seconds = BoMessageTime.bmt_Short, BoStatusBarMessageType Type = BoStatusBarMessageType.smt_Error, string ObjectType = "", string ObjectKey = "", string LinkMenuUID = "", string PrevMessage = "")
        {
            SetText(Text, Seconds, Type);
        }
    }

    public class ProgressBar : StandIn
    {
        public string Text { get; set; }
        public int Maximum { get; set; }
        public int Value { get; set; }
        /// <summary>
        /// Does nothing here, where the client ends and removes the progress bar.
        /// </summary>
        public void Stop() { }
    }
}

namespace SAPbouiCOM
{
    public partial class Application
    {
        /// <summary>
        /// Runs a batch of UI actions (forms and menus to add) given as the client's XML.
        /// </summary>
        public void LoadBatchActions(ref string XmlStr)
        {
            var doc = System.Xml.Linq.XDocument.Parse(XmlStr);
            foreach (var form in doc.Descendants("form"))
            {
                // Only forms under an action of type add are created here; menus and other actions
                // in the batch are skipped, where the client runs them too.
                if (form.Parent?.Name.LocalName != "action" || (string)form.Parent.Attribute("type") != "add") continue;
                var created = Forms.AddEx(new FormCreationParams { UniqueID = (string)form.Attribute("uid"), FormType = (string)form.Attribute("FormType") ?? (string)form.Attribute("type") });
                created.Title = (string)form.Attribute("title");
                created.Visible = (string)form.Attribute("visible") != "0";
                created.Width = (int?)form.Attribute("width") ?? 0;
                created.Height = (int?)form.Attribute("height") ?? 0;
                created.ClientWidth = (int?)form.Attribute("client_width") ?? created.Width;
                created.ClientHeight = (int?)form.Attribute("client_height") ?? created.Height;
                foreach (var item in form.Descendants("item"))
                {
                    var added = created.Items.Add((string)item.Attribute("uid"), (BoFormItemTypes)(int)item.Attribute("type"));
                    added.Left = (int?)item.Attribute("left") ?? 0;
                    added.Top = (int?)item.Attribute("top") ?? 0;
                    added.Width = (int?)item.Attribute("width") ?? 0;
                    added.Height = (int?)item.Attribute("height") ?? 0;
                    added.Visible = (string)item.Attribute("visible") != "0";
                }
            }
            LastBatchResults = "<result errCode=\"0\"/>";
        }

        public void LoadBatchActions(string XmlStr) { LoadBatchActions(ref XmlStr); }

        /// <summary>
        /// Opens the form of a system object (its form type is the object type) or of a user-defined
        /// object (its form type is the UDO's code).
        /// </summary>
        public Form OpenForm(BoFormObjectEnum sysObjectType, string bstrUDOObjectType, string bstrObjectKey)
        {
            string type = sysObjectType == BoFormObjectEnum.fo_UserDefinedObject ? bstrUDOObjectType : ((int)sysObjectType).ToString();
            return Forms.AddEx(new FormCreationParams { FormType = type });
        }
    }
}
