/*
 * Stores and reads workflow templates as rows of the user table @CT_WMS_OWTT, keyed by template
 * name and key. The key TemplateModel holds the model JSON, StartTemplate holds the start
 * application JSON, and Container_ plus a name holds each container's workflow JSON. Reads run SQL
 * directly on the WMSConnection, while writes queue SetValue or Remove calls on a
 * WorkflowTemplateWriter followed by Update. Button and control definitions come from XML files
 * under WorkflowManager\XMLFiles in the application directory. Reading the available-button file
 * also fills the cached Initialization, which is stamped onto start templates when they are saved.
 */
using CylaLia.Base.Extensions.Http;
using CylaLia.Configuration;
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.StarWorkflowManager;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Http;
using System.Web.Script.Serialization;
using System.Xml;
using System.Xml.Serialization;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.Base.WorkflowTemplate;
using System.Text.RegularExpressions;
using CylaLia.Base.CustomConfig;
using CylaLia.WebAPI.Model.UI.Workflows;
using CylaLia.WebAPI.Model;

namespace CylaLia.Base.Managers
{
    using Workflow = CylaLia.WebAPI.Model.UI.Workflows.Workflow;

    public class WorkflowTemplateManager
    {
        /// <summary>
        /// Backing field for the shared instance, created on the first access of Manager.
        /// </summary>
        private static WorkflowTemplateManager _manager { get; set; }

        public static WorkflowTemplateManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new WorkflowTemplateManager();
                }
                return _manager;
            }
        }

        /// <summary>
        /// Filled only as a side effect of GetButtonAvailableListFromXML.
        /// </summary>
        private CylaLia.WebAPI.Model.UI.AppDescription.Initialization _initialization { get; set; }

        public CylaLia.WebAPI.Model.UI.AppDescription.Initialization Initialization
        {
            get
            {
                if (_initialization == null)
                {
                    // The returned items are discarded; the call is made only so that it sets
                    // _initialization.
                    GetButtonAvailableListFromXML();
                }
                return _initialization;
            }
        }

        /// <summary>
        /// Reads and deserializes the XML file on every access; nothing is cached.
        /// </summary>
        public CylaLia.WebAPI.Model.UI.AppDescription.Item[] OtherItems
        {
            get
            {
                return GetOtherControlFromXML();
            }
        }

        public List<string> GetAllAvailableTemplates(WMSConnection conn)
        {
            int recordsTotal;
            // DISTINCT collapses the several key rows of a template into one name; recordsTotal is
            // not used afterwards.
            return conn.ExecuteList("SELECT DISTINCT \"U_TemplateName\" FROM \"@CT_WMS_OWTT\"", out recordsTotal).Select(prp => prp.Header.GetValue<string>("U_TemplateName")).ToList();

        }

        /// <summary>
        /// Looks up a template name in custom configuration under three keys, in order: the
        /// database user name, that name without its domain prefix, and the WMS user name. The
        /// first non-empty value wins, and an empty string is returned when none is set. The
        /// domain-free name is derived from the database user name, not the WMS one.
        /// </summary>
        public string GetTemplateNameForUser(WMSConnection conn)
        {
            var reader = CustomConfigurationManager.GetReader(conn);
            var databaseUserName = conn.UserName;
            var wmsUserName = conn.WMSUserName;
            var wmsUsetNameWithoutDomain = ExtractUserNameFromDomainUserName(databaseUserName);
            string[] keyUserCustomConfiguration = new[]
            {
                                        $"TemplateWorkflowUser-{databaseUserName}",
                                        $"TemplateWorkflowUser-{wmsUsetNameWithoutDomain}",
                                        $"TemplateWorkflowUser-{wmsUserName}"
            };

            var templateNameFromCustomConfiguration = keyUserCustomConfiguration.Select(key => reader.ReadValue(key)).FirstOrDefault(value => !string.IsNullOrEmpty(value));
            return templateNameFromCustomConfiguration ?? string.Empty; ;
        }

        private string ExtractUserNameFromDomainUserName(string username)
        {
            var indexOfBackSlash = username.IndexOf("\\");
            if (indexOfBackSlash > -1)
                return username.Substring(indexOfBackSlash + 1);

            return username;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside an N'...' literal, so it's becomes
        /// it''s; null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// A template counts as existing only if it has a TemplateModel row; rows under other keys
        /// alone do not count.
        /// </summary>
        public bool TemplateExist(WMSConnection conn, string templateName)
        {
            var count = conn.ExecuteScalar<int>(
                $"SELECT COUNT(*) " +
                $"FROM \"@CT_WMS_OWTT\" " +
                $"WHERE \"U_TemplateName\" = N'{EscapeSqlValue(templateName)}' " +
                $"AND \"U_Key\" = N'TemplateModel'"
                );
            return count > 0;
        }

        public void AddTemplate(WMSConnection conn, string templateName)
        {
            WorkflowTemplateWriter writer = new WorkflowTemplateWriter(conn);
            // Passes the template name as name, key and value, creating a row whose key equals the
            // template name.
            writer.SetValue(templateName, templateName, templateName);
            writer.Update();
        }

        public void RemoveTeplate(WMSConnection conn, string templateName)
        {
            int totalCount = 0;
            var writer = new WorkflowTemplateWriter(conn);

            var query = $"SELECT \"U_TemplateName\", \"U_Key\" " +
                         $"FROM \"@CT_WMS_OWTT\" " +
                         $"WHERE \"U_TemplateName\" = N'{EscapeSqlValue(templateName)}'";


            // Every row of the template, containers included, is queued for removal by name and
            // key, and all are removed at the single Update.
            var records = conn.ExecuteList(query, out totalCount);
            foreach (var record in records)
            {
                writer.Remove(record.Header["U_TemplateName"], record.Header["U_Key"]);
            }

            writer.Update();
        }


        /// <summary>
        /// Deserializes the available-button XML, caches its Initialization section and returns the
        /// items of the first form; the file is expected to contain at least one form.
        /// </summary>
        public CylaLia.WebAPI.Model.UI.AppDescription.Item[] GetButtonAvailableListFromXML()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(CT_Application));
            CT_Application model;

            using (XmlReader reader = XmlReader.Create(System.IO.Path.Combine(FileTools.GetApplicationDirectory(), string.Format(@"WorkflowManager\XMLFiles\ButtonAvailableListFromXML.xml"))))
            {
                model = (CT_Application)serializer.Deserialize(reader);
            }
            _initialization = model.Initialization;
            return model.Forms[0].Items;
        }

        /// <summary>
        /// Reads the same file format as the method above, but leaves the cached Initialization
        /// untouched.
        /// </summary>
        public CylaLia.WebAPI.Model.UI.AppDescription.Item[] GetStandardButtonFromXML()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(CT_Application));
            CT_Application model;

            using (XmlReader reader = XmlReader.Create(System.IO.Path.Combine(FileTools.GetApplicationDirectory(), string.Format(@"WorkflowManager\XMLFiles\StandardButtonFromXML.xml"))))
            {
                model = (CT_Application)serializer.Deserialize(reader);
            }
            return model.Forms[0].Items;
        }

        public TemplateModel GetTemplateModel(WMSConnection conn, string templateName)
        {
            TemplateModel model = new TemplateModel();
            var query = $"SELECT \"U_Value\" " +
                         $"FROM \"@CT_WMS_OWTT\" " +
                         $"WHERE \"U_TemplateName\" = N'{EscapeSqlValue(templateName)}' " +
                         $"AND \"U_Key\" = N'TemplateModel' ";

            var json_serializer_value = conn.ExecuteScalar<string>(query);

            // A missing or empty row gives a new empty TemplateModel rather than null, so callers
            // can iterate its containers directly.
            if (string.IsNullOrEmpty(json_serializer_value))
            {
                return model;
            }

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Deserialize<TemplateModel>(json_serializer_value);
        }

        public CT_Application GetStartTemplate(WMSConnection conn, string templateName)
        {

            var query = $"SELECT \"U_Value\" " +
                         $"FROM \"@CT_WMS_OWTT\" " +
                         $"WHERE \"U_TemplateName\" = N'{EscapeSqlValue(templateName)}' " +
                         $"AND \"U_Key\" = N'StartTemplate' ";

            var json_serializer_value = conn.ExecuteScalar<string>(query);

            // Unlike GetTemplateModel, a missing start template yields null, which CopyTemplate
            // and ReloadExistingTemplate check before saving.
            if (string.IsNullOrEmpty(json_serializer_value))
            {
                return null;
            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();

            return serializer.Deserialize<CT_Application>(json_serializer_value);
        }

        public Workflow GetContainer(WMSConnection conn, string templateName, string containerName)
        {
            Workflow workflowContainer = new Workflow();
            // The key is Container_ followed by containerName, while SaveContainerForTemplateToXML
            // writes Container_ followed by the workflow Uid, so the two must agree for a lookup
            // to find the saved container.
            var query = $"SELECT \"U_Value\" " +
                         $"FROM \"@CT_WMS_OWTT\" " +
                         $"WHERE \"U_TemplateName\" = N'{EscapeSqlValue(templateName)}' " +
                         $"AND \"U_Key\" = N'Container_{EscapeSqlValue(containerName)}' ";

            var json_serializer_value = conn.ExecuteScalar<string>(query);

            if (string.IsNullOrEmpty(json_serializer_value))
            {
                // A missing container throws, which also stops CopyTemplate before it reaches its
                // Update.
                throw new Exception("Workflow not found");
            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();

            return serializer.Deserialize<Workflow>(json_serializer_value);
        }

        public void SaveStartTemplateToXML(WorkflowTemplateWriter writer, CT_Application ct_Application, string templateName)
        {
            // Overwrites the application's Initialization with the one loaded from
            // ButtonAvailableListFromXML.xml, reading that file on first use.
            ct_Application.Initialization = this.Initialization;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            var json_serializer_value = serializer.Serialize(ct_Application);
            writer.SetValue(templateName, "StartTemplate", json_serializer_value);
        }

        public void SaveTemplateModel(WorkflowTemplateWriter writer, TemplateModel templateModel, string templateName)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            var json_serializer_value = serializer.Serialize(templateModel);
            writer.SetValue(templateName, "TemplateModel", json_serializer_value);
        }
        public void SaveContainerForTemplateToXML(WorkflowTemplateWriter writer, Workflow workflowContainer, string templateName)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            var json_serializer_value = serializer.Serialize(workflowContainer);
            writer.SetValue(templateName, $"Container_{workflowContainer.Uid}", json_serializer_value);
        }

        /// <summary>
        /// Sets fixed widths for btnOptions and btnExit and moves btnExit to left 123; both items
        /// are expected to be present in the array.
        /// </summary>
        public void ResizeStandartButtonWhenPDCSwithOff(Item[] items)
        {
            var btnOptions_template = items.FirstOrDefault(it => it.Uid.Equals("btnOptions", StringComparison.InvariantCultureIgnoreCase));
            btnOptions_template.Width = 111;

            var btnExit_template = items.FirstOrDefault(it => it.Uid.Equals("btnExit", StringComparison.InvariantCultureIgnoreCase));
            btnExit_template.Width = 111;
            btnExit_template.Left = 123;
        }

        /// <summary>
        /// Reads the source template's model, start template and each container listed in its
        /// model, queues them under the new name and writes them all at one Update; the source rows
        /// are left untouched.
        /// </summary>
        public void CopyTemplate(WMSConnection conn, string templateName, string newTemplateName)
        {
            WorkflowTemplateWriter writer = new WorkflowTemplateWriter(conn);
            var templateModel = Manager.GetTemplateModel(conn, templateName);

            Manager.SaveTemplateModel(writer, templateModel, newTemplateName);

            var ct_Application = Manager.GetStartTemplate(conn, templateName);
            if (ct_Application != null)
            {
                Manager.SaveStartTemplateToXML(writer, ct_Application, newTemplateName);
            }
            foreach (var container in templateModel.ListContainer)
            {
                // For example, a container named "Pick List" is looked up under the key
                // Container_PickList-Container.
                string containerName = Regex.Replace(container.Name, @"\s+", "") + "-Container";
                var workflow = Manager.GetContainer(conn, templateName, containerName);
                Manager.SaveContainerForTemplateToXML(writer, workflow, newTemplateName);
            }

            writer.Update();
        }

        /// <summary>
        /// Rewrites the model and start template of every template under the same name, so each
        /// start template gets the current XML Initialization; containers are not rewritten. Update
        /// is called on the caller's writer here.
        /// </summary>
        public void ReloadExistingTemplate(WMSConnection conn, WorkflowTemplateWriter writer)
        {
            var listTemplates = GetAllAvailableTemplates(conn);

            foreach (var templateName in listTemplates)
            {
                var templateModel = Manager.GetTemplateModel(conn, templateName);
                Manager.SaveTemplateModel(writer, templateModel, templateName);

                var ct_Application = Manager.GetStartTemplate(conn, templateName);
                if (ct_Application != null)
                {
                    Manager.SaveStartTemplateToXML(writer, ct_Application, templateName);
                }
            }
            writer.Update();
        }

        private CylaLia.WebAPI.Model.UI.AppDescription.Item[] GetOtherControlFromXML()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Workflow));
            Workflow model;
            using (XmlReader reader = XmlReader.Create(System.IO.Path.Combine(FileTools.GetApplicationDirectory(), string.Format(@"WorkflowManager\XMLFiles\OtherControlFromXML.xml"))))
            {
                model = (Workflow)serializer.Deserialize(reader);
            }
            // Returns the items of the first step of the workflow read from
            // OtherControlFromXML.xml.
            return model.Steps[0].Items;
        }
    }
}
