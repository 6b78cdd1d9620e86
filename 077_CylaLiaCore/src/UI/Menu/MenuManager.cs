/*
 * Loads add-on menu definitions into the SAP Business One client as batch XML actions and sets the
 * add-on's menu icons. When a menu unique ID is given, the translated definition is tried first.
 * It is loaded once with its first add action turned into remove, then again as add, after the
 * optional CT_PF_15 and CT_PF_67 entries are stripped. When no translated XML comes back, the
 * plain XML file is loaded instead, if it exists. SetIcons then reads the database version from
 * CINF and the client skin style, picks an icon set through IconPicker, and points four module
 * menus at icon files copied under the local application data folder.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.Core.UI.Menu.MenuConfigurator;
using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace CylaLia.Core.UI.Menu
{
    /// <summary>
    /// Holds only one flag; all loading happens in the constructors, so creating an instance is
    /// what changes the client menus.
    /// </summary>
    public class MenuManager
    {
        /// <summary>
        /// Read only by LoadTranslatedMenuDefinition: when false, the CT_PF_15 menu is stripped
        /// from the translated definition, while the plain file path in LoadMenuDefinition keeps
        /// it.
        /// </summary>
        private bool EnableInitialDataCreatorForm;

        #region MenuIconsFields

        #region QualityMenu

        /// <summary>
        /// Each module has a modules icon and a main icon for each of three styles. The paths are
        /// relative and are joined to the current directory in SetPFIcons, so the files must sit
        /// under UI/Images there.
        /// </summary>
        private const string QualityModulesBlueIcon = "UI/Images/QualityControl_ModulesMenu_Blue.bmp";
        private const string QualityMainBlueIcon = "UI/Images/QualityControl_MainMenu_Blue.bmp";

        private const string QualityModulesColorIcon = "UI/Images/QualityControl_ModulesMenu_Color.bmp";
        private const string QualityMainColorIcon = "UI/Images/QualityControl_MainMenu_Color.bmp";

        private const string QualityModulesFioriIcon = "UI/Images/QualityControl_Fiori_ModulesMenu.bmp";
        private const string QualityMainFioriIcon = "UI/Images/QualityControl_Fiori_MainMenu_transparent.png";

        /// <summary>
        /// Unique ID of the client menu whose Image is set to the copied quality icon.
        /// </summary>
        private const string QualityMenuID = "CT_PF_QC";
        /// <summary>
        /// Relative to the local application data folder; SetPFIcons copies icons to this path and
        /// overwrites it on each run.
        /// </summary>
        private const string QualityTempIcon = @"ProcessForce/QualityControl_Temp.bmp";

        #endregion QualityMenu

        #region Complaints

        private const string ComplaintsModulesBlueIcon = "UI/Images/Complaints_ModulesMenu_Blue.bmp";
        private const string ComplaintsMainBlueIcon = "UI/Images/Complaints_MainMenu_Blue.bmp";

        private const string ComplaintsModulesColorIcon = "UI/Images/Complaints_ModulesMenu_Color.bmp";
        private const string ComplaintsMainColorIcon = "UI/Images/Complaints_MainMenu_Color.bmp";

        private const string ComplaintsModulesFioriIcon = "UI/Images/Complaints_Fiori_ModulesMenu.bmp";
        private const string ComplaintsMainFioriIcon = "UI/Images/Complaints_Fiori_MainMenu_transparent.png";

        private const string ComplaintsMenuID = "CT_PF_QCCM";
        private const string ComplaintsTempIcon = @"ProcessForce/Complaints_Temp.bmp";

        #endregion Complaints

        #region PlantMaintenance

        private const string PlantMaintenanceModulesBlueIcon = "UI/Images/PlantMaintenance_ModulesMenu_Blue.bmp";
        private const string PlantMaintenanceMainBlueIcon = "UI/Images/PlantMaintenance_MainMenu_Blue.bmp";

        private const string PlantMaintenanceModulesColorIcon = "UI/Images/PlantMaintenance_ModulesMenu_Color.bmp";
        private const string PlantMaintenanceMainColorIcon = "UI/Images/PlantMaintenance_MainMenu_Color.bmp";

        private const string PlantMaintenanceModulesFioriIcon = "UI/Images/PlantMaintenance_Fiori_ModulesMenu.bmp";
        private const string PlantMaintenanceMainFioriIcon = "UI/Images/PlantMaintenance_Fiori_MainMenu_transparent.png";

        private const string PlantMaintenanceMenuId = "CT_PF_MPMT";
        private const string PlantMaintenanceTempIcon = @"ProcessForce/PlantMaintenance_Temp.bmp";

        #endregion PlantMaintenance

        #region Costing

        private const string CostingModulesBlueIcon = "UI/Images/Costing_ModulesMenu_Blue.bmp";
        private const string CostingMainBlueIcon = "UI/Images/Costing_MainMenu_Blue.bmp";

        private const string CostingModulesColorIcon = "UI/Images/Costing_ModulesMenu_Color.bmp";
        private const string CostingMainColorIcon = "UI/Images/Costing_MainMenu_Color.bmp";

        private const string CostingModulesFioriIcon = "UI/Images/Costing_Fiori_ModulesMenu.bmp";
        private const string CostingMainFioriIcon = "UI/Images/Costing_Fiori_MainMenu_transparent.png";

        private const string CostingMenuID = "CT_PF_CCST";
        private const string CostingTempIcon = @"ProcessForce/Costing_Temp.bmp";

        #endregion Costing

        #region Other

        private const string OtherModulesBlueIcon = "UI/Images/16AR.png";
        private const string OtherMainBlueIcon = "UI/Images/16AR.bmp";

        private const string OtherModulesColorIcon = "UI/Images/16AR.png";
        private const string OtherMainColorIcon = "UI/Images/16AR.bmp";

        private const string OtherModulesFioriIcon = "UI/Images/16AR.png";
        private const string OtherMainFioriIcon = "UI/Images/16AR.bmp";

        private const string OtherMenuID = "whtHidden";
        private const string OtherTempIcon = @"ProcessForce/Temp.bmp";

        #endregion Other

        #endregion MenuIconsFields

        #region private methods

        /// <summary>
        /// Loads the plain XML file as it is, apart from the CT_PF_67 check; unlike the translated
        /// path, there is no remove pass before the batch is loaded.
        /// </summary>
        private void LoadMenuDefinition(string fileName, SAPbouiCOM.Application application)
        {
            XmlDocument doc = new XmlDocument();
            // XmlDocument.Load throws on a missing or malformed file; nothing here catches it, so
            // the error reaches the constructor's caller.
            doc.Load(fileName);
            RemoveLicenseServerEntryIfParentNotExists(application, doc);
            string s = doc.InnerXml;
            application.LoadBatchActions(ref s);
        }

        /// <summary>
        /// Strips the CT_PF_67 Menu node from the document's add action when the client has no menu
        /// with unique ID 43524, so that entry is only added where 43524 is present. It edits the
        /// document in place, so callers must run it before reading InnerXml.
        /// </summary>
        private static void RemoveLicenseServerEntryIfParentNotExists(SAPbouiCOM.Application application, XmlDocument xmlDoc)
        {
            if (!application.Menus.Exists("43524"))
            {
                // A definition without CT_PF_67 has nothing to take out, so it is loaded as it is.
                XmlNode nodeToRemove = xmlDoc.SelectSingleNode("/Application/Menus/action[@type='add']/Menu[@UniqueID='CT_PF_67']");
                nodeToRemove?.ParentNode.RemoveChild(nodeToRemove);
            }
        }

        private bool LoadTranslatedMenuDefinition(string menuUniqueId, SAPbouiCOM.Application application)
        {
            string xmlMenu = string.Empty;
            // The path comes from the company user name; when that file exists it is handed to the
            // translation lookup, otherwise the lookup runs without a file.
            string xmlFileName = ProcessForceMenuExtractor.GetXmlFilePath(ConnectionHolder.Company.UserName);
            try
            {
                if (File.Exists(xmlFileName))
                {
                    xmlMenu = Translation.GetTranslatedForm(application.Language.ToString(), menuUniqueId, false, xmlFileName);
                }
                else
                {
                    xmlMenu = Translation.GetTranslatedForm(application.Language.ToString(), menuUniqueId, false);
                }
            }
            catch
            {
                // Any failure of the file-based lookup falls back to the lookup without a file; an
                // exception from this fallback is not caught and leaves the method.
                xmlMenu = Translation.GetTranslatedForm(application.Language.ToString(), menuUniqueId, false);
            }

            // An empty result tells the second constructor to load the plain XML file instead.
            if (string.IsNullOrEmpty(xmlMenu))
            {
                return false;
            }
            var doc = new XmlDocument();
            doc.LoadXml(xmlMenu);
            // Only the first add action is selected; if the definition has none, node is null and
            // the next line throws out of the method.
            XmlNode node = doc.SelectSingleNode("/Application/Menus/action[@type='add']");
            // A first batch with type remove takes the definition's menus out of the client before
            // the second batch adds them again.
            node.Attributes["type"].Value = "remove";
            xmlMenu = doc.InnerXml;
            application.LoadBatchActions(ref xmlMenu);
            // Restored before the removals below, whose XPath looks for action[@type='add'] and
            // would otherwise find nothing.
            node.Attributes["type"].Value = "add";
            try
            {
                // With the flag false and no CT_PF_15 node, SelectSingleNode returns null and
                // RemoveChild throws NullReferenceException, which the handler below absorbs.
                if (!EnableInitialDataCreatorForm)
                {
                    XmlNode nodeToRemove = doc.SelectSingleNode("/Application/Menus/action[@type='add']/Menu[@UniqueID='CT_PF_15']");
                    nodeToRemove.ParentNode.RemoveChild(nodeToRemove);
                }
            }
            catch (FormatException)
            {
                XmlNode nodeToRemove = doc.SelectSingleNode("/Application/Menus/action[@type='add']/Menu[@UniqueID='CT_PF_15']");
                nodeToRemove.ParentNode.RemoveChild(nodeToRemove);
            }
            catch (NullReferenceException)
            {
                // A definition without CT_PF_15 has nothing to take out, so it is loaded as it is.
                XmlNode nodeToRemove = doc.SelectSingleNode("/Application/Menus/action[@type='add']/Menu[@UniqueID='CT_PF_15']");
                nodeToRemove?.ParentNode.RemoveChild(nodeToRemove);
            }
            catch (Exception)
            {
            }
            // Runs after the CT_PF_15 step on the same document, so the second batch carries both
            // removals.
            RemoveLicenseServerEntryIfParentNotExists(application, doc);
            xmlMenu = doc.InnerXml;
            application.LoadBatchActions(ref xmlMenu);
            // True means the translated menus were loaded and the plain file is skipped.
            return true;
        }

        #endregion private methods

        /// <summary>
        /// A missing file is skipped without error, leaving the client menus unchanged.
        /// </summary>
        private void InitializeMenu(string menuXmlFile, SAPbouiCOM.Application application)
        {
            if (File.Exists(menuXmlFile))
                LoadMenuDefinition(menuXmlFile, application);
        }

        /// <summary>
        /// Loads only the plain XML file; this constructor neither touches menu 4352 nor sets
        /// icons.
        /// </summary>
        public MenuManager(string menuXmlFile, SAPbouiCOM.Application application, bool enableInitialDataCreatorForm = false)
        {
            EnableInitialDataCreatorForm = enableInitialDataCreatorForm;
            InitializeMenu(menuXmlFile, application);
        }

        public MenuManager(string menuXmlFile, SAPbouiCOM.Application application, string menuUniqueId, bool enableInitialDataCreatorForm = false)
        {
            EnableInitialDataCreatorForm = enableInitialDataCreatorForm;
            // Falls back to the file only when the translated lookup returned empty; exceptions
            // from the translated load are not caught here.
            if (!LoadTranslatedMenuDefinition(menuUniqueId, application))
            {
                InitializeMenu(menuXmlFile, application);
            }

            // Net effect: menu 4352 ends enabled for any client except the browser client, where
            // it stays disabled.
            SAPbouiCOM.MenuItem item = ConnectionHolder.Application.Menus.Item("4352");
            item.Enabled = false;
            if (application.ClientType != SAPbouiCOM.BoClientType.ct_Browser)
            {
                item.Enabled = true;
            }
            // Runs after the menus are loaded, since SetPFIcons looks up the module menus by their
            // IDs.
            SetIcons();
        }

        #region Logic

        /// <summary>
        /// Any exception, such as a missing source icon or an unknown menu ID, is registered and
        /// stops the remaining modules in the order below; icons already set stay set.
        /// </summary>
        public static void SetIcons()
        {
            try
            {
                // The temp icon paths live in this folder, and File.Copy in SetPFIcons fails if it
                // does not exist.
                if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ProcessForce")))
                {
                    Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ProcessForce"));
                }

                // Icon sources are resolved against the process working directory; an empty value
                // skips icon setting entirely.
                string directory = Environment.CurrentDirectory;
                if (!string.IsNullOrEmpty(directory))
                {
                    int appPatchVersion = GetSapPatchLevelVersion();
                    int appStyle = (int)ConnectionHolder.Application.SkinStyle;
                    IconPicker iconPicker = new IconPicker();
                    // Example: version 902001 with style 3 picks Fiori, while the same style with
                    // version 0, which GetSapPatchLevelVersion returns on failure, picks Color.
                    // Below the threshold, only style 1 maps to Blue.
                    if (appPatchVersion >= 902001)
                    {
                        if (appStyle == 3)
                            iconPicker.SelectIcons(Menu.MenuManager.IconType.Fiori);
                        else if (appStyle == 1 || appStyle == 2)
                            iconPicker.SelectIcons(Menu.MenuManager.IconType.Blue);
                        else
                            iconPicker.SelectIcons(Menu.MenuManager.IconType.Color);
                    }
                    else
                    {
                        if (appStyle == 1)
                            iconPicker.SelectIcons(Menu.MenuManager.IconType.Blue);
                        else
                            iconPicker.SelectIcons(Menu.MenuManager.IconType.Color);
                    }

                    SetPFIcons(directory, QualityTempIcon, iconPicker.QualityModulesIcon, iconPicker.QualityMainIcon, QualityMenuID);
                    SetPFIcons(directory, ComplaintsTempIcon, iconPicker.ComplaintsModulesIcon, iconPicker.ComplaintsMainIcon, ComplaintsMenuID);
                    SetPFIcons(directory, CostingTempIcon, iconPicker.CostingModulesIcon, iconPicker.CostingMainIcon, CostingMenuID);
                    SetPFIcons(directory, PlantMaintenanceTempIcon, iconPicker.PlantMaintenanceModulesIcon, iconPicker.PlantMaintenanceMainIcon, PlantMaintenanceMenuId);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
            }
        }

        /// <summary>
        /// Reads the Version column of CINF as an integer. No rows, a failed query or a non-numeric
        /// value all give 0, which sends SetIcons down the lower-version branch.
        /// </summary>
        private static int GetSapPatchLevelVersion()
        {
            CylaLia.Core.DI.Database.QueryManager qm = new QueryManager()
            {
                SimpleTableName = "CINF",
            };
            qm.SetSimpleResultFields("Version");

            try
            {
                using (CTRecordset rs = qm.ExecuteSimpleParameters(""))
                {
                    int c = rs.RecordCount;
                    if (c == 0)
                    {
                        //sth is wrong
                        return 0;
                    }

                    return Convert.ToInt32(rs.Fields.Item("Version").Value);
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Copies the modules icon to the temp path and assigns that path as the menu's image, then
        /// overwrites the same path with the main icon, so after the call the file holds the main
        /// icon. A missing source file or an unknown menuId throws to the caller.
        /// </summary>
        internal static void SetPFIcons(string directory, string tempIcon, string modulesIcon, string mainIcon, string menuId)
        {
            string iconPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), tempIcon);
            string modulesIconPath = Path.Combine(directory, modulesIcon);
            string mainIconPath = Path.Combine(directory, mainIcon);
            // Overwrite is on, so a file left by an earlier run or by another module is replaced.
            File.Copy(modulesIconPath, iconPath, true);
            SAPbouiCOM.MenuItem item = ConnectionHolder.Application.Menus.Item(menuId);
            item.Image = iconPath;
            File.Copy(mainIconPath, iconPath, true);
        }

        #endregion Logic

        #region MenuIconsLogic

        /// <summary>
        /// Builds the assembly's folder from its CodeBase URI; UnescapeDataString turns escapes
        /// such as %20 back into spaces before the file name is dropped.
        /// </summary>
        private string GetDirectory()
        {
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            UriBuilder uri = new UriBuilder(codeBase);
            string path = Uri.UnescapeDataString(uri.Path);
            return Path.GetDirectoryName(path);
        }

        public void UpdateSapMenu(string FatherUID, string[] menuUids)
        {
        }

        /// <summary>
        /// Maps an IconType to relative icon paths for each module; every property stays null until
        /// SelectIcons runs.
        /// </summary>
        internal class IconPicker
        {
            public string QualityModulesIcon { get; set; }
            public string QualityMainIcon { get; set; }
            public string CostingModulesIcon { get; set; }
            public string CostingMainIcon { get; set; }
            public string ComplaintsModulesIcon { get; set; }
            public string ComplaintsMainIcon { get; set; }
            public string PlantMaintenanceModulesIcon { get; set; }
            public string PlantMaintenanceMainIcon { get; set; }
            public string OtherModulesIcon { get; set; }
            public string OtherMainIcon { get; set; }

            public IconPicker()
            {
            }

            public void SelectIcons(IconType itype)
            {
                // Color and any value outside the enum share one branch, so an unknown type gets
                // the colour set. The Fiori main icons are PNG files, while the other main icons
                // are BMP.
                switch (itype)
                {
                    case IconType.Blue:
                        this.QualityModulesIcon = Menu.MenuManager.QualityModulesBlueIcon;
                        this.QualityMainIcon = Menu.MenuManager.QualityMainBlueIcon;
                        this.CostingModulesIcon = Menu.MenuManager.CostingModulesBlueIcon;
                        this.CostingMainIcon = Menu.MenuManager.CostingMainBlueIcon;
                        this.ComplaintsModulesIcon = Menu.MenuManager.ComplaintsModulesBlueIcon;
                        this.ComplaintsMainIcon = Menu.MenuManager.ComplaintsMainBlueIcon;
                        this.PlantMaintenanceModulesIcon = Menu.MenuManager.PlantMaintenanceModulesBlueIcon;
                        this.PlantMaintenanceMainIcon = Menu.MenuManager.PlantMaintenanceMainBlueIcon;
                        this.OtherModulesIcon = Menu.MenuManager.OtherMainBlueIcon;
                        this.OtherMainIcon = Menu.MenuManager.OtherMainBlueIcon;
                        break;

                    case IconType.Color:
                    default:
                        this.QualityModulesIcon = Menu.MenuManager.QualityModulesColorIcon;
                        this.QualityMainIcon = Menu.MenuManager.QualityMainColorIcon;
                        this.CostingModulesIcon = Menu.MenuManager.CostingModulesColorIcon;
                        this.CostingMainIcon = Menu.MenuManager.CostingMainColorIcon;
                        this.ComplaintsModulesIcon = Menu.MenuManager.ComplaintsModulesColorIcon;
                        this.ComplaintsMainIcon = Menu.MenuManager.ComplaintsMainColorIcon;
                        this.PlantMaintenanceModulesIcon = Menu.MenuManager.PlantMaintenanceModulesColorIcon;
                        this.PlantMaintenanceMainIcon = Menu.MenuManager.PlantMaintenanceMainColorIcon;
                        this.OtherModulesIcon = Menu.MenuManager.OtherMainColorIcon;
                        this.OtherMainIcon = Menu.MenuManager.OtherMainColorIcon;
                        break;

                    case IconType.Fiori:
                        this.QualityModulesIcon = Menu.MenuManager.QualityModulesFioriIcon;
                        this.QualityMainIcon = Menu.MenuManager.QualityMainFioriIcon;
                        this.CostingModulesIcon = Menu.MenuManager.CostingModulesFioriIcon;
                        this.CostingMainIcon = Menu.MenuManager.CostingMainFioriIcon;
                        this.ComplaintsModulesIcon = Menu.MenuManager.ComplaintsModulesFioriIcon;
                        this.ComplaintsMainIcon = Menu.MenuManager.ComplaintsMainFioriIcon;
                        this.PlantMaintenanceModulesIcon = Menu.MenuManager.PlantMaintenanceModulesFioriIcon;
                        this.PlantMaintenanceMainIcon = Menu.MenuManager.PlantMaintenanceMainFioriIcon;
                        this.OtherModulesIcon = Menu.MenuManager.OtherMainFioriIcon;
                        this.OtherMainIcon = Menu.MenuManager.OtherMainFioriIcon;
                        break;
                }
            }
        }

        /// <summary>
        /// Its numeric values do not match the client skin style numbers; SetIcons maps each style
        /// to one of these names explicitly.
        /// </summary>
        public enum IconType
        {
            Blue = 0,
            Color = 1,
            Fiori = 2,
        }
        #endregion MenuIconsLogic
    }
}
