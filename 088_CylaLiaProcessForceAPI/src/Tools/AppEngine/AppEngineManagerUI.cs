/*
 * Connects the SAP Business One client to an App Engine service over an event bus, then loads the
 * App Engine form list for the current company and uses it to build menus and open forms.
 * Initialize sets up the manager, subscribes to bus messages, gets a bearer token from stored
 * credentials, resolves a company id and loads the form list. IsAEForm, OpenForm and SetAEMenu
 * then read that cached list and id. Incoming bus messages either open an SAP or App Engine form
 * or store credentials sent by the service. All state sits in static fields shared by every
 * caller, so Initialize has to succeed before forms can be matched or menus filled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using CylaLia.AppEngine.EventBus;
using MenuTemplate = CylaLia.AppEngine.Integration.SAP.Menu.Template;
using CylaLia.AppEngine.Integration.SAP.Models;
using CylaLia.AppEngine.Integration.SAP.Services.Users;
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.Core.UI.Events.Helpers;
using CylaLia.Core.UI.Forms;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.UI;
using CylaLia.ProcessForce.API.Tools.AppEngine;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using SAPbobsCOM;
using SAPbouiCOM;
using Message = CylaLia.AppEngine.EventBus.Message;
using Credentials = CylaLia.AppEngine.Integration.SAP.Services.Users.Credentials;

namespace CylaLia.ProcessForce.API.Tools.AppEngine
{
    internal static class AppEngineManagerUI
    {
        /// <summary>
        /// Cached form descriptions from the service. The list starts empty, so nothing matches
        /// until LoadSapForm succeeds, and a failed load keeps whatever list was there before.
        /// </summary>
        private static List<SapForm> _forms = new List<SapForm>();
        /// <summary>
        /// Token passed to every AppEngineManager and ConnectionHolder call in this class; no code
        /// here assigns it.
        /// </summary>
        private static string _connectionToken = "";
        /// <summary>
        /// Created in Initialize, so GetToken and SaveCredentials depend on Initialize having run
        /// first.
        /// </summary>
        private static UserManager _userManager;
        private static string _token;
        private static string _companyId;
        /// <summary>
        /// Read again on every access, so it always reflects the client AppEngineManager currently
        /// holds, and it can be null.
        /// </summary>
        private static EventBusClient _eventBusClient => AppEngineManager.GetEventBusClient();

        internal static bool IsIntegrationEnabled
        {
            get { return AppEngineManager.IsIntegrationEnabled(_connectionToken); }
        }

        /// <summary>
        /// Returns true only when the bus client is connected after setup. An exception from
        /// manager initialization or subscription is shown on the status bar and execution goes on,
        /// so the connection check still decides the result.
        /// </summary>
        internal static bool Initialize(bool UI = true)
        {
            try
            {
                if (!AppEngineManager.Initialize(_connectionToken)) return false;
                AppEngineManager.Subscribe(EvenBudBusClientOnSubscribe);
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                StatusBarMessageHolder.Instance.SetStatusBarMessage(msg, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }

            // The same path is used for every Windows user on the machine, since it is built from
            // the common application data folder.
            _userManager = new UserManager(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"CylaLia\ProcessForce\jDaCMp.wtk"));

            if (_eventBusClient != null && _eventBusClient.State == ConnectionState.Connected)
            {
                // The token is requested before GetCompanyId and LoadSapForm because GetToken sets
                // the Authorization header on the shared AppClient those requests use. Its return
                // value is ignored here. If no token is obtained, the header keeps its earlier
                // value.
                GetToken();

                var company = ConnectionHolder.GetCompany(_connectionToken);
                // Ends up as "" when the lookup returns a non-success status, and LoadSapForm then
                // sends that value as companyId. Exceptions from these calls are not caught here
                // and leave Initialize.
                _companyId = GetCompanyId(Constaints.CachedSLDServer, company.Server, company.CompanyDB);
                LoadSapForm();

                return true;
            }
            return false;
        }

        public static void Publish(string body, string eventType = "*", string contentType = "*", string contentSubtype = "*", string actionType = "*")
        {
            AppEngineManager.Publish(_connectionToken, body, eventType, contentType, contentSubtype, actionType);
        }

        private static void LoadSapForm()
        {
            // Blocks on the HTTP call. The language parameter is the name of the SAP client's
            // language enum value.
            var response = _eventBusClient.AppClient.GetAsync($"api/SAPIntegration/GetMenuItemsByCompanyId?language={ConnectionHolder.GetCompany(_connectionToken).language.ToString()}&companyId={_companyId}").Result;
            if (response.IsSuccessStatusCode)
            {
                _forms = response.Content.ReadAsAsync<List<SapForm>>().Result;
            }
        }
        internal static bool IsAEForm(string uniqueId)
        {
            // Removes the "_wb" marker so the browser menu entries built in SetAEMenu match their
            // base form. For example, "X1_wb" becomes "X1", which is then compared exactly and
            // case-sensitively.
            string uniqueIdTmp = uniqueId.Replace("_wb", "");
            return _forms.Any(f => f.UniqueID.Equals(uniqueIdTmp));
        }

        internal static void OpenForm(string menuUID, Dictionary<string, string> parameters = null)
        {
            // Initializes lazily, only when integration is off. Even when Initialize returns true,
            // integration can still be off, and the method then ends without showing anything.
            if (!IsIntegrationEnabled)
                if (!Initialize())
                {
                    var msg = Translation.GetTranslatedMessage("CT_PF_GeneralSettings_Invalid_AEAddress");
                    StatusBarMessageHolder.Instance.SetStatusBarMessage(msg, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                    return;
                }

            string menuUIDTmp = menuUID.Replace("_wb", "");
            var form = _forms.FirstOrDefault(f => f.UniqueID.Equals(menuUIDTmp));
            var formOpeningMode = GetAEFormOpeningMode();

            if (IsIntegrationEnabled && form != null)
            {
                // Without the "CT_AEPlugin" form nothing opens, in any mode.
                var plugin = FormDispatcher.Dispatch("CT_AEPlugin");
                if (plugin != null)
                {
                    var company = ConnectionHolder.GetCompany(_connectionToken);
                    // Slashes become colons before placeholders are filled, so parameter values
                    // keep their own slashes. For example, "sales/order/{DocEntry}" with DocEntry
                    // "15" becomes "sales:order:15".
                    var url = form.Url.Replace(@"/", ":");

                    if (parameters != null && parameters.Any())
                    {
                        parameters.ToList().ForEach(p =>
                        {
                            url = url.Replace($"{{{p.Key}}}", p.Value);
                        });
                    }

                    // GetToken runs again here, so each opened form gets a fresh token and the
                    // AppClient header is refreshed as a side effect.
                    var iframeUrl =
                    $"{GetAEAddress()}/webcontent/uaa/webapp/Index.html?" +
                    $"ownerId={_eventBusClient.ConnectionId}" +
                    $"&code={GetToken()}" +
                    $"&companyId={_companyId}" +
                    $"&openedFrom=SAPClient" +
                    $"&formMode={form.FormMode}" +
                    $"&language={company.language.ToString()}" +
                    $"&userName={company.UserName}" +
                    $"#/SAP/4429ec8a-72a1-43d5-b918-0de0230251df/webcontent:launchpad:webapp:Index.html@:plugin:{form.Namespace}&" +
                    $"{url}";

                    // Browser mode always opens the system browser. FormAndBrowser does so only
                    // for the "_wb" menu id. Every other case embeds the page in the plugin form.
                    if (formOpeningMode == AEFormOpeningMode.Browser || (formOpeningMode == AEFormOpeningMode.FormAndBrowser && menuUID.EndsWith("_wb")))
                    {
                        Process.Start(iframeUrl);
                        return;
                    }

                    var uiForm = plugin.LoadForm();
                    // InitPlugin is looked up by reflection. If the plugin type lacks it, the form
                    // is loaded but gets no caption or URL.
                    var initMethod = plugin.GetType().GetMethod("InitPlugin");
                    initMethod?.Invoke(plugin, new object[] {uiForm, form.Caption, iframeUrl});
                }
            }
        }

        private static string GetCompanyId(string sldServer, string server, string companyDB)
        {
            // The service identifies the company by SLD server, server instance and schema name
            // together.
            var requestBody = new StringContent(JsonConvert.SerializeObject(new
            {
                sLDServer = sldServer,
                serverInstance = server,
                companySchema = companyDB
            }), Encoding.UTF8, "application/json");

            var response = _eventBusClient.AppClient.PostAsync("api/Common/GetCompanyId", requestBody).Result;
            if (response.IsSuccessStatusCode) return response.Content.ReadAsAsync<string>().Result;
            return "";
        }

        /// <summary>
        /// Uses an OAuth-style password grant with the credentials stored for this server, database
        /// and user. Returns "" when no credentials are stored, the request fails or throws, or the
        /// response is empty.
        /// </summary>
        private static string GetToken()
        {
            var company = ConnectionHolder.GetCompany(_connectionToken);
            var credentials = _userManager.GetCredentials(company.Server, company.CompanyDB, company.UserName);
            if (credentials != null)
            {
                var data = new Dictionary<string, string>
                {
                    {"grant_type", "password"},
                    {"AppType", "SAP"},
                    {"SLDServer", Constaints.CachedSLDServer},
                    {"ServerInstance", company.Server},
                    {"CompanySchema", company.CompanyDB},
                    {"Language", company.language.ToString()},
                    {"UserName", company.UserName},
                    {"Password", credentials.Password},
                    {"ClientId", _eventBusClient.ConnectionId}
                };
                try
                {
                    var response = _eventBusClient.AppClient.PostAsync("Token", new FormUrlEncodedContent(data)).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        var responseDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(response.Content.ReadAsStringAsync().Result);
                        if (responseDictionary != null && responseDictionary.Any())
                        {
                            // The first property of the JSON response is taken as the token, so
                            // the service must put the access token first.
                            var token = responseDictionary.FirstOrDefault().Value;
                            _eventBusClient.AppClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                            _token = token;
                            return token;
                        }
                    }
                }
                catch (Exception e)
                {
                    var msg = e.Message;
                    StatusBarMessageHolder.Instance.SetStatusBarMessage(msg, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                }
            }
            return "";
        }

        private static void EvenBudBusClientOnSubscribe(Message message)
        {
            // Any other event or action combination is ignored.
            if (message.EventType == "UIAction" && message.ActionType == "Open")
            {
                OpenForm(message);
                return;
            }

            if (message.EventType == "IntegrationAction" && message.ActionType == "Cred")
            {
                SaveCredentials(message);
            }
        }

        private static void OpenForm(Message message)
        {
            // The checks run in a fixed order. Enum.IsDefined with a string matches member names
            // only, so a numeric ContentType such as "139" skips this branch. It reaches the last
            // branch only if it also fails the object-type and App Engine checks.
            if (Enum.IsDefined(typeof(BoFormObjectEnum), message.ContentType))
            {
                ConnectionHolder.Application.OpenForm((BoFormObjectEnum) Enum.Parse(typeof(BoFormObjectEnum), message.ContentType), "", message.Body);
                return;
            }

            if (Enum.IsDefined(typeof(ObjectTypes), message.ContentSubtype))
            {
                ObjectTypes objectTypes = (ObjectTypes) Enum.Parse(typeof(ObjectTypes), message.ContentSubtype);
                // An empty bean is created only to learn the UDO kind. Document types open the
                // document form, and every other type opens the master data form.
                if ((UdoFactoryClass.CreateDocument(String.Empty, objectTypes) as IUDOBean as UDOBean).DocumentType == UDOTypes.Document)
                    FormOpener.OpenDocumentForm(message.ContentType, message.Body, objectTypes);
                else
                    FormOpener.OpenMasterDataForm(message.ContentType, message.Body, objectTypes, false);

                return;
            }

            if (IsAEForm(message.ContentType))
            {
                // The body is a JSON object of placeholder values for the form URL; an empty or
                // blank body gives no parameters.
                Dictionary<string, string> parameters = string.IsNullOrWhiteSpace(message.Body) ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(message.Body);
                FormOpener.OpenAppEnginePluginForm(message.ContentType, parameters);
                return;
            }

            if (int.TryParse(message.ContentType, out _))
            {
                // Enum.Parse accepts any integer string, even one that names no defined member,
                // and that value is passed to the client as is.
                ConnectionHolder.Application.OpenForm((BoFormObjectEnum) Enum.Parse(typeof(BoFormObjectEnum), message.ContentType), "", message.Body);
            }
        }

        private static void SaveCredentials(Message message)
        {
            // These stored credentials are what GetToken reads on its next call.
            var credentials = JsonConvert.DeserializeObject<Credentials>(message.Body);
            _userManager.SaveCredentials(credentials);
        }

        /// <summary>
        /// Builds an SAP batch-actions XML document with an empty Remove action followed by an add
        /// action, then has the client apply it. Nothing happens when App Engine is disabled.
        /// </summary>
        internal static void SetAEMenu()
        {
            if (IsAEEnabled())
            {
                var formOpeningMode = GetAEFormOpeningMode();

                MenuTemplate.Application aeMenu = new MenuTemplate.Application();
                aeMenu.Menus = new MenuTemplate.Menus();
                aeMenu.Menus.Uid = "AE";
                aeMenu.Menus.Action = new List<MenuTemplate.Action>();

                var removeMenu = new MenuTemplate.Action {Type = "Remove"};
                removeMenu.Menu = new List<MenuTemplate.Menu>();
                aeMenu.Menus.Action.Add(removeMenu);
                var addMenu = new MenuTemplate.Action {Type = "add"};
                addMenu.Menu = new List<MenuTemplate.Menu>();
                aeMenu.Menus.Action.Add(addMenu);

                // Only forms flagged AddToMenu are written. Active ones get a full menu entry, and
                // inactive ones are written into the add action with only their id.
                _forms?.Where(form => form.AddToMenu).ToList().ForEach(form =>
                {
                    if (form.Active)
                    {
                        addMenu.Menu.Add(new MenuTemplate.Menu
                        {
                            UniqueID = form.UniqueID,
                            FatherUID = form.FatherUID,
                            Enabled = "1",
                            Position = form.Position.ToString(),
                            Image = "",
                            Type = "1",
                            Checked = "0",
                            String = form.Caption
                        });

                        // In FormAndBrowser mode each form gets a second entry at the same
                        // position, with the "_wb" suffix and a translated caption suffix.
                        // OpenForm and IsAEForm strip that suffix to find the form.
                        if (formOpeningMode == AEFormOpeningMode.FormAndBrowser)
                        {
                            addMenu.Menu.Add(new MenuTemplate.Menu
                            {
                                UniqueID = $"{form.UniqueID}_wb",
                                FatherUID = form.FatherUID,
                                Enabled = "1",
                                Position = form.Position.ToString(),
                                Image = "",
                                Type = "1",
                                Checked = "0",
                                String = $"{form.Caption} ({Translation.GetTranslatedMessage("CT_PF_GeneralSettings_AEWebBrowser")})",
                            });
                        }
                    }
                    else
                    {
                        addMenu.Menu.Add(new MenuTemplate.Menu
                        {
                            UniqueID = form.UniqueID
                        });
                    }
                });

                string xmlOut = "";
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(MenuTemplate.Application));
                using (StringWriter textWriter = new StringWriter())
                {
                    using (var xmlWriter = System.Xml.XmlWriter.Create(textWriter))
                    {
                        xmlSerializer.Serialize(xmlWriter, aeMenu);
                        xmlOut = textWriter.ToString();
                    }
                }

                SAPbouiCOM.Application app = CylaLia.Core.Connection.ConnectionHolder.Application;
                // The client applies the serialized XML to its menus.
                app.LoadBatchActions(ref xmlOut);
            }
        }

        internal static bool CheckConnection(string serviceAddress)
        {
            return AppEngineManager.CheckConnection(serviceAddress);
        }
        internal static bool IsAEEnabled()
        {
            return AppEngineManager.IsAEEnabled(_connectionToken);
        }
        internal static string GetAEAddress()
        {
            return AppEngineManager.GetAEAddress(_connectionToken);
        }

        internal static AEFormOpeningMode GetAEFormOpeningMode()
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_CONFIG";

                queryManager.SetSimpleResultFields(
                    "U_AEFormOpnMode"
                );

                using (CTRecordset record = queryManager.ExecuteSimpleParameters(_connectionToken))
                {
                    if (record.RecordCount > 0)
                    {
                        // Codes are compared case-sensitively: "F" gives Form, "B" gives Browser,
                        // "FB" gives FormAndBrowser.
                        switch ((string)record.Fields.Item("U_AEFormOpnMode").Value.ToString())
                        {
                            case "F":
                                return AEFormOpeningMode.Form;
                            case "B":
                                return AEFormOpeningMode.Browser;
                            case "FB":
                                return AEFormOpeningMode.FormAndBrowser;
                            default:
                                return AEFormOpeningMode.Form;
                        }
                    }
                    else return AEFormOpeningMode.Form;
                }
            }
            catch
            {
                return AEFormOpeningMode.Form;
            }
        }

        internal static bool ValidateServiceAddress(string serviceAddress)
        {
            return AppEngineManager.ValidateServiceAddress(serviceAddress);
        }
    }
}
