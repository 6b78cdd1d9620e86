/*
 * Builds a flat list of menu entries from a menu XML file. The constructor loads the default menu
 * file. If a user code is given and GetXmlFilePath points to an existing file, it loads that file
 * instead. It keeps every Menu element whose Type is "1", except the entry whose UniqueID is the
 * configurator's own. For each kept entry, GetTranslatedDescription looks up text in the current
 * application language, and the String attribute is used when none is found. The list is then read
 * through MenuData, and any failure during construction is rethrown wrapped in one generic
 * exception.
 */
using CylaLia.Core.Connection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace CylaLia.Core.UI.Menu.MenuConfigurator
{
    /// <summary>
    /// Holds one menu entry. FatherUniqueId keeps the parent entry's UniqueID as read from the
    /// FatherUID attribute, and DisplayState keeps the raw Enabled attribute text.
    /// </summary>
    public class ProcessForceMenuData
    {
        private string uniqueId;
        private string fatherUniqueId;
        private string description;
        private int position;
        private string displayState;

        /// <summary>
        /// Strings start empty rather than null, and DisplayState starts as "1", the same kind of
        /// text the extractor copies from Enabled.
        /// </summary>
        public ProcessForceMenuData()
        {
            uniqueId = string.Empty;
            fatherUniqueId = string.Empty;
            description = string.Empty;
            position = 0;
            displayState = "1";
        }

        public ProcessForceMenuData(string uniqueId, string fatherUniqueId, string description, int position, string displayState)
        {
            this.uniqueId = uniqueId;
            this.fatherUniqueId = fatherUniqueId;
            this.description = description;
            this.position = position;
            this.displayState = displayState;
        }

        public string UniqueId { get => uniqueId; set => uniqueId = value; }
        public string FatherUniqueId { get => fatherUniqueId; set => fatherUniqueId = value; }
        public string Description { get => description; set => description = value; }
        public int Position { get => position; set => position = value; }
        public string DisplayState { get => displayState; set => displayState = value; }
    }

    public class ProcessForceMenuExtractor
    {
        private XDocument document;
        private List<ProcessForceMenuData> pfMenuItems;
        /// <summary>
        /// This is a relative path, so it resolves against the process's current working directory.
        /// </summary>
        private string defaultMenuConfigPath = "UI/Menu/User/default.xml";
        /// <summary>
        /// Entries with this UniqueID are skipped, so the configurator's own menu item is left out
        /// of the list.
        /// </summary>
        private string menuConfiguratorUniqueId = CoreConfiguration.MenuConfigurator.MenuConfigurationId;

        public ProcessForceMenuExtractor(string userCode = "")
        {
            try
            {
                // The default file is always loaded first, even when a user file then replaces it,
                // so a missing or malformed default file makes construction fail.
                document = XDocument.Load(defaultMenuConfigPath);

                var language = ConnectionHolder.Application.Language.ToString();

                // GetXmlFilePath also creates the per-user folder as a side effect. An empty user
                // code keeps the default document.
                if (!string.IsNullOrEmpty(userCode) && System.IO.File.Exists(GetXmlFilePath(userCode)))
                {
                    document = XDocument.Load(GetXmlFilePath(userCode));
                }

                if (document != null)
                {
                    pfMenuItems = new List<ProcessForceMenuData>();
                    // Attribute returns null when a Menu element lacks Type, so .Value throws. The
                    // same happens for a missing UniqueID, FatherUID, String, Position or Enabled
                    // attribute, and the catch below wraps that exception.
                    var rootMenuItems = document.Descendants("Menu").Where(menu => menu.Attribute("Type").Value == "1");

                    if (rootMenuItems.Count() > 0)
                    {
                        foreach (var menu in rootMenuItems)
                        {
                            if (menu.Attribute("UniqueID").Value == menuConfiguratorUniqueId)
                                continue;

                            // The translations file is loaded again for every kept entry.
                            var translatedDescription = GetTranslatedDescription(menu.Attribute("UniqueID").Value, language);

                            if (string.IsNullOrEmpty(translatedDescription))
                            {
                                // Convert.ToInt32 throws a FormatException when Position is not an
                                // integer, which aborts the whole extraction.
                                pfMenuItems.Add(new ProcessForceMenuData(
                                        menu.Attribute("UniqueID").Value,
                                        menu.Attribute("FatherUID").Value,
                                        menu.Attribute("String").Value,
                                        Convert.ToInt32(menu.Attribute("Position").Value),
                                        (menu.Attribute("Enabled").Value))
                                    );
                            }
                            else
                            {
                                pfMenuItems.Add(new ProcessForceMenuData(
                                        menu.Attribute("UniqueID").Value,
                                        menu.Attribute("FatherUID").Value,
                                        translatedDescription,
                                        Convert.ToInt32(menu.Attribute("Position").Value),
                                        (menu.Attribute("Enabled").Value))
                                    );
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("It is not possible to retrieve XML data of ProcessForce's menu collection.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while the ProcessForceMenuExtractor object was initializing.", ex);
            }
        }

        private string GetTranslatedDescription(string menuUniqueId, string language)
        {
            // If either value is empty, the file lookup is skipped and empty is returned, so the
            // caller keeps the String attribute.
            if (string.IsNullOrEmpty(menuConfiguratorUniqueId) || string.IsNullOrEmpty(language)) return string.Empty;

            try
            {
                var document = XDocument.Load(@"UI\Translations\forms.xml");
                var path = string.Format(@"/Application/Menus/action/Menu[@UniqueID=""{0}""]", menuUniqueId);
                var translationOfMenu = document.Descendants("item").Where(item => item.Attribute("path").Value == path)
                                            .Descendants("translation")
                                            .Where(translation => translation.Attribute("lang").Value == language)
                                            .Select(translation => translation.Value);

                if (translationOfMenu.Count() == 0) return string.Empty;

                return translationOfMenu.FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("It is not possible to get translation for {0} menu item", menuUniqueId), ex);
            }
        }

        /// <summary>
        /// The constructor calls this to test whether a user-specific menu file exists.
        /// </summary>
        public static string GetXmlFilePath(string userCode)
        {
            string filePath;
            var folderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"CylaLia\ProcessForce");

            // The folder is created even when the user code is empty and the per-user path is not
            // used.
            if (!System.IO.Directory.Exists(folderPath))
            {
                System.IO.Directory.CreateDirectory(folderPath);
            }

            if (string.IsNullOrEmpty(userCode))
            {
                // An empty code maps to a relative shared menu.xml, not to the default.xml that
                // the constructor loads.
                filePath = "UI/Menu/menu.xml";
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                // Combine joins only the prefix, so user "ab" gives
                // ...\CylaLia\ProcessForce\menu_ab.xml; the code is appended unchanged.
                sb.Append(System.IO.Path.Combine(folderPath, "menu_"));
                sb.Append(userCode);
                sb.Append(".xml");

                filePath = sb.ToString();
            }

            return filePath;
        }

        /// <summary>
        /// The setter replaces the whole list, and the extractor keeps no other copy of the
        /// entries.
        /// </summary>
        public List<ProcessForceMenuData> MenuData { get => pfMenuItems; set => pfMenuItems = value; }
    }
}
