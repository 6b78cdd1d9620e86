/*
 * Loads workflow templates from the Definitions\WorkflowTemplate folder beside the entry assembly
 * and stores them through a WorkflowTemplateWriter. Each subdirectory is one template, keyed by
 * its folder name. In each folder, Start.xml and TemplateModel.xml are deserialized and saved
 * through the manager, while Start.json and TemplateModel.json are stored as raw text under the
 * StartTemplate and TemplateModel keys. The writer is updated after each folder, and the existing
 * templates are reloaded for the connection once every folder has been written.
 */
using CylaLia.Base;
using static CylaLia.Base.Managers.WorkflowTemplateManager;
using CylaLia.Base.WorkflowTemplate;
using CylaLia.Connection;
using CylaLia.Tools.StarWorkflowManager;
using CylaLia.WebAPI.Model.UI.AppDescription;
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace CylaLia.WMS.Database
{
    public class InstallWorkflowTemplateService
    {
        /// <summary>
        /// Resolved when the instance is created, from the entry assembly's first module.
        /// </summary>
        private string SourcePath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().GetModules()[0].FullyQualifiedName), @"Definitions\WorkflowTemplate");
        private string DestinationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"CylaLia\CylaLia WMS\Server\WorkflowManagerTemplate");

        public void Execute(WMSConnection conn)
        {
            WorkflowTemplateWriter wtw = new WorkflowTemplateWriter(conn);
            // Both serializers are built once and reused for every file in every folder.
            System.Xml.Serialization.XmlSerializer startTemplateSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CT_Application));
            System.Xml.Serialization.XmlSerializer templateModelSerializer = new System.Xml.Serialization.XmlSerializer(typeof(TemplateModel));
            var directories = Directory.GetDirectories(this.SourcePath);
            foreach (var directory in directories)
            {
                var files = Directory.GetFiles(directory);
                foreach (var file in files)
                {
                    // The four checks use case-insensitive prefix matching and are independent, so
                    // a file such as start.xml.bak also matches the Start.xml case.
                    if (Path.GetFileName(file).StartsWith("Start.xml", StringComparison.InvariantCultureIgnoreCase))
                    {
                        CT_Application ctApp = new CT_Application();
                        using (XmlReader reader = XmlReader.Create(file))
                        {
                            ctApp = (CT_Application)startTemplateSerializer.Deserialize(reader);
                        }
                        // The template name is the folder name, so
                        // ...\WorkflowTemplate\Receiving\Start.xml is saved under "Receiving".
                        Manager.SaveStartTemplateToXML(wtw, ctApp, Path.GetFileName(directory));
                    }
                    if (Path.GetFileName(file).StartsWith("TemplateModel.xml", StringComparison.InvariantCultureIgnoreCase))
                    {
                        TemplateModel tm = new TemplateModel();
                        using (XmlReader reader = XmlReader.Create(file))
                        {
                            tm = (TemplateModel)templateModelSerializer.Deserialize(reader);
                        }
                        Manager.SaveTemplateModel(wtw, tm, Path.GetFileName(directory));
                    }
                    if (Path.GetFileName(file).StartsWith("Start.json", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string startTemplate = File.ReadAllText(file);
                        // The JSON text is stored as read, without parsing.
                        wtw.SetValue(Path.GetFileName(directory), "StartTemplate", startTemplate);
                    }
                    if (Path.GetFileName(file).StartsWith("TemplateModel.json", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string templateModel = File.ReadAllText(file);
                        wtw.SetValue(Path.GetFileName(directory), "TemplateModel", templateModel);
                    }
                }
                // Update is called once per folder, after all of that folder's values have been
                // set.
                wtw.Update();
            }
            // Runs only after every folder has been written and updated.
            Manager.ReloadExistingTemplate(conn, wtw);
        }

    }
}
