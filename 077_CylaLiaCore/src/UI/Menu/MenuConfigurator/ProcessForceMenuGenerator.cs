/*
 * Rewrites the menu definition loaded from UI/Menu/User/default.xml so that its Type "1" Menu
 * elements take the parent, position and enabled state held in a list of ProcessForceMenuData,
 * then writes the result to another XML file. The constructor loads the document and keeps the
 * caller's list by reference. UpdateProcessForceMenuCollection copies grid rows into that list,
 * and SaveProcessForceMenuXmlDefinition pushes the list into the document and saves it, so Update
 * must run first for row edits to reach the file. Each failure is rethrown wrapped with a message,
 * so both methods either return true or throw.
 */
using CylaLia.Core.Translations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Menu.MenuConfigurator
{
    public class ProcessForceMenuGenerator
    {
        /// <summary>
        /// Loaded once in the constructor and edited in place by each save, so a second save starts
        /// from the attribute values the first one wrote.
        /// </summary>
        private XDocument document;
        private string defaultMenuConfigPath = "UI/Menu/User/default.xml";
        /// <summary>
        /// Target of the parameterless save overload; it differs from the load path, so that
        /// overload never overwrites default.xml.
        /// </summary>
        private string addMenuConfigPath = "UI/Menu/menu.xml";

        private List<ProcessForceMenuData> pfMenuItems;

        public ProcessForceMenuGenerator(List<ProcessForceMenuData> menuData)
        {
            try
            {
                // The path is relative, so XDocument.Load resolves it against the process's
                // working directory; a missing or malformed file throws and is wrapped below.
                document = XDocument.Load(defaultMenuConfigPath);
                if (document == null)
                {
                    throw new Exception("It is not possible to retrieve XML data of ProcessForce's menu collection.");
                }

                // The list is stored by reference, not copied. A null list becomes empty, and an
                // empty list makes UpdateProcessForceMenuCollection throw at its first check.
                if (menuData != null)
                {
                    this.pfMenuItems = menuData;
                }
                else
                {
                    this.pfMenuItems = new List<ProcessForceMenuData>();
                }
            }
            catch (Exception innerException)
            {
                throw new Exception("An error occurred while the ProcessForceMenuGenerator object was initializing.", innerException);
            }
        }
        /// <summary>
        /// Matches each row to the list item with the same unique id and overwrites that item's
        /// FatherUniqueId, Position and DisplayState, mutating the caller's objects.
        /// </summary>
        public bool UpdateProcessForceMenuCollection(SAPbouiCOM.DataTable dataTable)
        {
            bool ret = false;

            try
            {
                if (pfMenuItems.Count == 0)
                {
                    throw new Exception("The ProcessForce's menu collection cannot be null.");
                }
                if (dataTable == null)
                {
                    throw new Exception("The SAPbouiCOM.DataTable object cannot be null.");
                }

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    string uniqueId = dataTable.GetValue("pfmUidCol", i);
                    string fatherUniqueId = dataTable.GetValue("sapPthCol", i);
                    // The position cell goes through Convert.ToInt32, so a cell that is not
                    // numeric throws and is wrapped by the catch.
                    int position = Convert.ToInt32(dataTable.GetValue("sapPosCol", i));
                    string displayState = dataTable.GetValue("pfmDspCol", i);

                    // Every row's pfmUidCol value must exist in the list; with no match, FindIndex
                    // returns -1, the indexer throws, and the catch wraps the exception.
                    int index = pfMenuItems.FindIndex(child => child.UniqueId == uniqueId);
                    pfMenuItems[index].FatherUniqueId = fatherUniqueId;
                    pfMenuItems[index].Position = position;
                    pfMenuItems[index].DisplayState = displayState;
                }

                ret = true;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while the ProcessForce's menu collection was updating.", ex);
            }

            return ret;
        }
        public bool SaveProcessForceMenuXmlDefinition()
        {
            return SaveProcessForceMenuXmlDefinition(addMenuConfigPath);
        }
        public bool SaveProcessForceMenuXmlDefinition(string xmlFilePath)
        {
            bool ret = false;

            try
            {
                string mcId = CoreConfiguration.MenuConfigurator.MenuConfigurationId;

                // Only Menu elements whose Type attribute is "1" are rewritten; elements of other
                // types keep what the file had.
                var popups = document.Descendants("Menu").Where(element => element.Attribute("Type").Value == "1");
                foreach (var element in popups)
                {
                    // The element whose UniqueID equals the configured MenuConfigurationId keeps
                    // its attributes from the file.
                    if (element.Attribute("UniqueID").Value == mcId)
                    {
                        continue;
                    }

                    // Every other Type "1" element needs a list item with its UniqueID and must
                    // carry FatherUID, Position and Enabled attributes; Enabled receives the
                    // item's DisplayState.
                    ProcessForceMenuData pfmd = pfMenuItems.Find(child => child.UniqueId == element.Attribute("UniqueID").Value);
                    element.Attribute("FatherUID").SetValue(pfmd.FatherUniqueId);
                    element.Attribute("Position").SetValue(pfmd.Position);
                    element.Attribute("Enabled").SetValue(pfmd.DisplayState);
                }

                // The file is written indented and without an XML declaration.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;
                using (XmlWriter writer = XmlWriter.Create(xmlFilePath, settings))
                {
                    document.Save(writer);
                }

                ret = true;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while the ProcessForce's menu collection was saving to XML file.", ex);
            }

            return ret;
        }

        /// <summary>
        /// Returns the live document, including edits made by the last save.
        /// </summary>
        public XDocument Document
        {
            get { return this.document; }
        }
    }
}
