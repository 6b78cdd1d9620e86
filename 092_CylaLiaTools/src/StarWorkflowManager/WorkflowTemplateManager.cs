/*
 * Loads and saves the XML that describes workflow screens. Button and control catalogues are read
 * from XMLFiles under the application directory, and an optional custom buttons file is appended
 * to the available list. Each template has its own folder, named after the template, under the
 * common application data folder. That folder holds Start.xml, TemplateModel.xml and one file per
 * workflow container. The Initialization block read from the button list is cached on the shared
 * instance and copied into every saved start template, and each user's chosen template name is
 * kept in custom configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using System.Xml;
using nlog = NLog.LogManager;

namespace CylaLia.Tools.StarWorkflowManager
{
    public class WorkflowTemplateManager
    {
        private static WorkflowTemplateManager _manager { get; set; }

        /// <summary>
        /// Lazy shared instance, created on first read.
        /// </summary>
        public static WorkflowTemplateManager Manager
        {
            get
            {
                if (_manager == null)
                    _manager = new WorkflowTemplateManager();
                return _manager;
            }
        }

        private Initialization _initialization { get; set; }

        /// <summary>
        /// Filled only as a side effect of GetButtonAvailableListFromXML, so the first read parses
        /// the button files and discards the items. Later reads return the cached block.
        /// </summary>
        public Initialization Initialization
        {
            get
            {
                if (_initialization == null)
                    GetButtonAvailableListFromXML();
                return _initialization;
            }
        }

        /// <summary>
        /// Parses OtherControlFromXML.xml again on every read, since nothing is cached.
        /// </summary>
        public Item[] OtherItems
        {
            get
            {
                return GetOtherControlFromXML();
            }
        }

        public void SetTemplateNameForUser(string userCode, string templateName)
        {
            CustomConfigReader manager = new CustomConfigReader();
            // Uses the same key layout that GetTemplateNameForUser reads, e.g. user "U1" is stored
            // under "TemplateWorkflowU1".
            manager.SetValue("TemplateWorkflow" + userCode, templateName);
            manager.Save();
        }

        public string GetTemplateNameForUser(string userCode)
        {
            string templateName = CustomConfigReader.Manager.ReadValue("TemplateWorkflow" + userCode);

            return templateName;
        }

        public Item[] GetButtonAvailableListFromXML()
        {
            CT_Application availableStep;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(CT_Application));

            using (XmlReader reader = XmlReader.Create(Path.Combine(FileTools.GetApplicationDirectory(), $"WorkflowManager\\XMLFiles\\ButtonAvailableListFromXML.xml")))
            {
                availableStep = (CT_Application)xmlSerializer.Deserialize(reader);
            }

            var customButtonConfigFilePath = Path.Combine(FileTools.GetApplicationDirectory(), $"WorkflowManager\\XMLFiles\\CustomButtons.xml");

            // Only the first form supplies the standard items. Custom items are appended after
            // them, so they come last in the returned array.
            var items = availableStep.Forms[0].Items.ToList();

            // The custom file is optional; without it, only the standard items are returned.
            if (File.Exists(customButtonConfigFilePath))
            {
                XmlSerializer xmlSerializer2 = new XmlSerializer(typeof(FormDescription));

                using (XmlReader reader = XmlReader.Create(customButtonConfigFilePath))
                {
                    var temp = (xmlSerializer2.Deserialize(reader) as FormDescription);
                    items.AddRange(temp.Items);
                }
            }

            // Every call replaces the cached Initialization with the one from this file.
            this._initialization = availableStep.Initialization;
            return items.ToArray();
        }

        public Item[] GetStandardButtonFromXML()
        {
            CT_Application ct_Application;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(CT_Application));

            using (XmlReader reader = XmlReader.Create(Path.Combine(FileTools.GetApplicationDirectory(), $"WorkflowManager\\XMLFiles\\StandardButtonFromXML.xml")))
            {
                ct_Application = (CT_Application)xmlSerializer.Deserialize(reader);
            }

            // Returns the deserialized array of the first form itself.
            return ct_Application.Forms[0].Items;
        }

        public TemplateModel GetTemplateModel(string templateName)
        {
            var templateModel = new TemplateModel();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(TemplateModel));
            using (XmlReader reader = XmlReader.Create(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), $@"CylaLia\CylaLia WMS\Server\WorkflowManagerTemplate\{templateName}\TemplateModel.xml"))))
            {
                templateModel = (TemplateModel)xmlSerializer.Deserialize(reader);
            }

            return templateModel;
        }

        /// <summary>
        /// Same Start.xml path that SaveStartTemplateToXML writes to.
        /// </summary>
        public string GetPatchTemplate(string templateName)
        {
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), $@"CylaLia\CylaLia WMS\Server\WorkflowManagerTemplate\{templateName}\Start.xml"));
        }

        public void SaveStartTemplateToXML(CT_Application ct_Application, string templateName)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(CT_Application));
            // Overwrites the Initialization of the passed object with the cached one before
            // writing, so the caller's object changes too.
            ct_Application.Initialization = Initialization;

            // XmlWriter.Create does not create folders, so the template folder must already exist.
            // An existing Start.xml is overwritten.
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), $@"CylaLia\CylaLia WMS\Server\WorkflowManagerTemplate\{templateName}\Start.xml"))))
            {
                xmlSerializer.Serialize(writer, ct_Application);
            }
        }

        public void SaveTemplateModel(TemplateModel templateModel, string templateName)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(TemplateModel));

            using (XmlWriter writer = XmlWriter.Create(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), $@"CylaLia\CylaLia WMS\Server\WorkflowManagerTemplate\{templateName}\TemplateModel.xml"))))
            {
                xmlSerializer.Serialize(writer, templateModel);
            }
        }

        public void SaveContainerForTemplateToXML(Workflow workflowContainer, string templateName)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Workflow));

            // Each container gets its own file named by its Uid, so saving another container with
            // the same Uid replaces the earlier file.
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), $@"CylaLia\CylaLia WMS\Server\WorkflowManagerTemplate\{templateName}\{workflowContainer.Uid}.xml"))))
            {
                xmlSerializer.Serialize(writer, workflowContainer);
            }
        }

        public bool StatusTemplateExist(string templateName)
        {
            var templateFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), $@"CylaLia\CylaLia WMS\Server\WorkflowManagerTemplate\{templateName}"));
            if (Directory.Exists(templateFolder))
            {
                // Only files directly in the folder count. An empty folder, or one holding only
                // subfolders, gives false.
                var countOfFiles = Directory.GetFiles(templateFolder).Count();

                if (countOfFiles > 0)
                    return true;
            }

            return false;
        }

        public void ResizeStandartButtonWhenPDCSwithOff(Item[] items)
        {
            // Both buttons are found by Uid ignoring case and changed in place in the passed
            // array.
            var btnOption = items.FirstOrDefault(it => it.Uid.Equals("btnOptions", StringComparison.InvariantCultureIgnoreCase));
            btnOption.Width = 111;
            var btnExit = items.FirstOrDefault(it => it.Uid.Equals("btnExit", StringComparison.InvariantCultureIgnoreCase));
            btnExit.Width = 111;
            btnExit.Left = 123;
        }

        private Item[] GetOtherControlFromXML()
        {
            Workflow ct_Application;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Workflow));

            using (XmlReader reader = XmlReader.Create(Path.Combine(FileTools.GetApplicationDirectory(), $"WorkflowManager\\XMLFiles\\OtherControlFromXML.xml")))
            {
                ct_Application = (Workflow)xmlSerializer.Deserialize(reader);
            }

            // The file is read as a Workflow, and only the items of its first step are returned.
            return ct_Application.Steps[0].Items;
        }
    }
}
