/*
 * Base Web API controller that resolves per-request context from the incoming request: the WMS
 * connection, the session for the request's token, and services that hang off them (barcode
 * decoder, custom configuration, translator). It also loads workflow and business-object
 * definitions from XML files. Workflows get their "generate" placeholders filled with random text
 * before they are deserialized. Business objects get default values and quantity formatting
 * applied. Properties are recomputed on each access rather than cached on the controller, so
 * Session, and everything built on it, looks up the session manager and token again every time it
 * is read.
 */
using CylaLia.Barcode.Decoder;
using CylaLia.Base.HttpTools;
using CylaLia.Base.Session;
using CylaLia.Base.Tools.Http;
using CylaLia.Base.Tools.Workflows;
using CylaLia.Connection;
using CylaLia.Configuration;
using CylaLia.ConfigurationWMS;
using CylaLia.Core;
using CylaLia.Tools.CustomConfig;
using CylaLia.Tools.Translations;
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.Workflows;
using NLog;
using OpenNETCF.IoC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Http;
using System.Xml;
using System.Xml.Serialization;
using CylaLia.Base.Extensions.Http;

namespace CylaLia.Base
{
   [WebUtilityFilterActions()]
    public class BaseController : ApiController
    {
        private Logger _logger = LogManager.GetLogger("WMS");
        public Logger Log
        {
            get
            {
                return _logger;
            }
        }

        public WMSConnection Connection
        {
            get
            {
                return Request.GetWMSConnection();
            }
        }
        /// <summary>
        /// Finds the session manager registered under "SessionManager_" plus the connection's
        /// server and database names, then asks it for the session matching the request's token.
        /// </summary>
        public Session.WMSSession Session
        {
            get
            {
                SessionManager sesionManager = RootWorkItem.Items.Get<SessionManager>(@"SessionManager_" + Connection.ServerName + "_" + Connection.DatabaseName);

                string token = RequestTools.GetToken(Request);

                return sesionManager.Get(token);

            }
        }
        /// <summary>
        /// Prefers the decoder stored in the current session and falls back to the shared service
        /// only when there is no session.
        /// </summary>
        public BarcodeDecoder Decoder
        {
            get
            {
                if (Session != null)
                    return Session.Get<BarcodeDecoder>(@"BarcodeDecoder");
                return RootWorkItem.Services.Get<BarcodeDecoder>();
            }
        }
        public bool IsHana
        {
            get
            {
                return Connection.IsHana;
            }
        }
        public static object LockObject(HttpRequestMessage request)
        {
            return RootWorkItem.Services.GetOrCreate<LockManager>().GetLockObject(request.GetWMSConnection().ServerName, request.GetWMSConnection().DatabaseName);
        }
        /// <summary>
        /// Appends "login" to the database name, so this asks the lock manager for a different key
        /// than the request overload uses for the same server and database.
        /// </summary>
        public static object LockObject(string serverName, string databaseName)
        {
            return RootWorkItem.Services.GetOrCreate<LockManager>().GetLockObject(serverName, databaseName + "login");
        }
        private XmlSerializer WorkflowSerializer
        {
            get
            {
                var wTools = new WorkflowTools();
                return wTools.WorkflowSerializer;
            }
        }
        /// <summary>
        /// Built once on first use and kept in RootWorkItem.Items under "BusinessObjectSerializer",
        /// so later calls reuse the same serializer instance.
        /// </summary>
        private XmlSerializer BusinessObjectSerializer
        {
            get
            {
                XmlSerializer serializer = RootWorkItem.Items.Get<XmlSerializer>(@"BusinessObjectSerializer");

                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof(BusinessObject));
                    RootWorkItem.Items.Add(serializer, "BusinessObjectSerializer");
                }
                return serializer;
            }
        }

        /// <summary>
        /// Returns null when the file exists neither at the given path nor in the workflow folder.
        /// </summary>
        public Workflow GetWorkflow(string fileName,BusinessItem bi)
        {
            if (!System.IO.File.Exists(fileName))
                fileName = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(11,11),fileName);
            if (System.IO.File.Exists(fileName))
            {
                var rawText = System.IO.File.ReadAllText(fileName);
                var matches = Tools.TextTools.Match(rawText);
                var allMatches = new List<string>();
                foreach(Match match in matches)
                {
                    var value = match.Value;
                    if (!allMatches.Contains(value))
                    {
                        allMatches.Add(value);
                        // Brackets and braces are stripped from both ends and the text before the
                        // first colon is compared, so "{generate:id}" and "[GENERATE]" both
                        // qualify.
                        if (value.Trim(new char[] { '[', '{', ']', '}' }).Split(':')[0].Equals("generate", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var generatedText = Tools.Utils.RandomString(10);
                            // Replace swaps every occurrence, so repeated copies of the same
                            // placeholder all get the same 10-character string; the allMatches
                            // list skips duplicates that are already handled.
                            rawText = rawText.Replace(value, generatedText);
                        }
                    }
                }
                Workflow workflow;
                using (StringReader reader = new StringReader(rawText))
                {
                    workflow = (Workflow)WorkflowSerializer.Deserialize(reader);
                    // The caller's business item becomes the data source of the deserialized
                    // workflow.
                    workflow.DataBinding.Object = bi;
                }

                return workflow;
            }

            return null;
        }
        public BusinessObject GetBusinessObject(string fileName, Dictionary<string, object> defaultValues,string childKey = "")
        {

            BusinessObject bo = null;
            using (XmlReader reader = XmlReader.Create(fileName))
            {
                bo = BusinessObjectSerializer.Deserialize(reader) as BusinessObject;
            }
            if (!string.IsNullOrEmpty(childKey))
            {
                // Child names are compared case-insensitively; the first match wins.
                var child = bo.Childs.FirstOrDefault(c => c.Name.Equals(childKey,StringComparison.InvariantCultureIgnoreCase));
                // No child of that name: null, as GetWorkflow gives for a workflow file that is not there.
                if (child == null)
                    return null;
                // The result keeps only the child's properties, placed in Header, so default
                // values and formatting below apply to them.
                bo = new BusinessObject()
                {
                    Header = child.Properties
                };
            }
            if(bo != null &&  defaultValues != null && defaultValues.Count > 0)
            {
                foreach (var item in defaultValues)
                {
                    // Keys are matched to header property names case-insensitively; keys with no
                    // matching property are ignored.
                    PropertyInfo pi = bo.Header.FirstOrDefault(pp => pp.Name.Equals(item.Key, StringComparison.InvariantCultureIgnoreCase));
                    if (pi != null)
                        pi.DefaultValue = item.Value;
                }
            }
            // ToList forces the lazy Select to run, which is what performs the assignments. Names
            // are matched with a case-sensitive Contains. The format shows at most four decimals,
            // e.g. 1.23456 becomes "1.2346" and 2.5 stays "2.5".
            bo.Header.Where((p) => { return p.Name.Contains("Quantity"); }).Select(pi => pi.FormatString="{0:0.####}").ToList();
            bo.Childs.ForEach(c =>
            {
                c.Properties.Where((p) => { return p.Name.Contains("Quantity"); })
                .Select(pi => pi.FormatString = "{0:0.####}").ToList();
            });

            return bo;
        }
        public ICustomConfigReaderDB CustomConfiguration
        {
            get
            {
                return CustomConfig.CustomConfigurationManager.GetReader(Connection);
            }
        }

        public Translator Translator
        {
            get
            {
                // The user's language is read for every access, so a change takes effect on the
                // next read.
                var language = WMSConfigurationHelper.Manager.GetUserLanguager(Connection.ServerName, Connection.DatabaseName, Connection.WMSUserName);
                var translator = Session.Get<Translator>("Translator");
                // The translator cached in the session is reused only while its language matches;
                // otherwise a new one replaces it in the session.
                if (translator == null || translator.CurrentLanguage != language)
                {
                    translator = TranslatorFactory.GetTranslator(language);
                    Session.Set("Translator", translator);
                }
                return translator;
            }
        }
    }
}
