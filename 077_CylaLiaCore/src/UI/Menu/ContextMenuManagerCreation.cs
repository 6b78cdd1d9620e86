/*
 * Collects context-menu definitions for one form in a list and turns them into one XML batch for
 * the SAP Business One UI API's LoadBatchActions, either to add the menus or to remove them.
 * AddNewMenu registers entries. AddMenuToSAPForm emits top-level entries first, then each child
 * once its parent is out, and stores the emission order in every entry. DistroyFormMenu sends that
 * order backwards in a remove batch. The Created and CreationOder values on each entry are the
 * state shared by the two batches, so removal depends on an earlier add having set CreationOder.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.Core.UI.Menu
{
    public class ContextMenuManagerCreation
    {
        /// <summary>
        /// Registered entries in registration order; parent lookups compare UID with ParentUid, so
        /// UIDs are expected to be unique within the list.
        /// </summary>
        private List<InternalContextMenu> InternalMenu;

        public void ClearInformation()
        {
            // Only forgets the definitions; a later DistroyFormMenu then sends a remove batch with
            // no Menu entries.
            InternalMenu.Clear();
        }

        public string FormUniqueID { get; set; }

        public void AddNewMenu(string _uid, string description, MenuType typ)
        {
            InternalContextMenu newIntMenu = new InternalContextMenu(_uid, description, typ);
            InternalMenu.Add(newIntMenu);
        }

        /// <summary>
        /// A null or empty parentUID makes a top-level entry, whose pos only sorts it among the
        /// roots; for a child, pos is replaced when the menus are added.
        /// </summary>
        public void AddNewMenu(string _uid, string description, MenuType typ, string parentUID, int pos)
        {
            InternalContextMenu newIntMenu = new InternalContextMenu(_uid, description, typ,parentUID,pos);
            InternalMenu.Add(newIntMenu);
        }

        public ContextMenuManagerCreation(string formUID)
        {
            FormUniqueID = formUID;
            InternalMenu = new List<InternalContextMenu>();
        }

        public void AddMenuToSAPForm(SAPbouiCOM.Form frm)
        {
            AddMenuFormsByXMl(frm);
        }

        /// <summary>
        /// Builds the Application/Menus/action skeleton and hands the action element back through
        /// the out parameter so callers can append Menu elements and set the action type.
        /// </summary>
        private XDocument PrepareDocument(SAPbouiCOM.Form frm ,out XElement mactrion)
        {
            XDocument doc = new XDocument();
            XElement application = new XElement("Application");
            XElement menus = new XElement("Menus");
            doc.Add(application);
            application.Add(menus);
            mactrion = new XElement("action");
            
            menus.Add(mactrion);
            return doc;
        }

        private void AddMenuFormsByXMl(SAPbouiCOM.Form frm)
        {
            XElement action;
            XDocument doc = PrepareDocument(frm, out action);
            action.SetAttributeValue("type", "add");
            int iCounter = 1;

            Dictionary<string, SAPbouiCOM.MenuItem> MenuList = new Dictionary<string, SAPbouiCOM.MenuItem>();
            // OrderBy is stable, so roots with equal Position keep their registration order before
            // being renumbered 1, 2, 3 and so on.
            var GetAll = InternalMenu.Where(p => string.IsNullOrEmpty(p.ParentUid)).OrderBy(p=>p.Position).ToArray();
            foreach (InternalContextMenu item in GetAll)
            {
                item.Position = iCounter;
                action.Add(item.GetWholeElement());
                item.Created = true;
                item.CreationOder = iCounter;
                iCounter++;
            }
            // Each pass marks one entry Created, because the fallback after ?? takes any pending
            // entry when none has its parent emitted, so the loop ends after at most one pass per
            // child; an empty list breaks at once.
            while (true)
            {
                if (InternalMenu.All(p => p.Created == true)) break;
                // Each pass emits the first entry not yet emitted, in registration order, whose
                // registered parent (if any) is already emitted, and marks it Created.
                InternalContextMenu getFirstWhereParentisCreated = InternalMenu.FirstOrDefault(p => p.Created == false && !InternalMenu.Any(q => q.UID == p.ParentUid && q.Created == false)) ?? InternalMenu.FirstOrDefault(p => p.Created == false);
                if (getFirstWhereParentisCreated != null)
                {
                    // Position is one more than the number of siblings already emitted; children A
                    // then B of parent P get 1 and 2, whatever pos was given when they were
                    // registered.
                    getFirstWhereParentisCreated.Position = InternalMenu.Count(p=>p.Created && p.ParentUid == getFirstWhereParentisCreated.ParentUid)+1;
                    action.Add(getFirstWhereParentisCreated.GetWholeElement());
                    getFirstWhereParentisCreated.Created = true;
                    getFirstWhereParentisCreated.CreationOder = iCounter;
                    iCounter++;
                }
            }

            string inputXml = doc.ToString();
            // The whole add batch goes to the application in one call; the XML is passed by ref as
            // the API signature requires.
            ConnectionHolder.Application.LoadBatchActions(ref inputXml);
        }

        private void DelMenuFormsByXMl(SAPbouiCOM.Form frm)
        {
            XElement action;
            XDocument doc = PrepareDocument(frm, out action);
            action.SetAttributeValue("type", "remove");
            int iCounter = 1;
            // Highest CreationOder first, so children are removed before the parents they were
            // created under.
            var GetAll = InternalMenu.OrderByDescending(p=>p.CreationOder).ToArray();
            foreach (InternalContextMenu item in GetAll)
            {
                action.Add(item.GetUidElement());
                // After removal the entries count as not created and CreationOder is renumbered in
                // removal order.
                item.Created = false;
                item.CreationOder = iCounter;
                iCounter++;
            }
            string inputXml = doc.ToString();
            ConnectionHolder.Application.LoadBatchActions(ref inputXml);

        }

        /// <summary>
        /// Any value other than Popup or Separator, Text included, maps to the string menu type.
        /// </summary>
        private SAPbouiCOM.BoMenuType GetContextMenuType(MenuType type)
        {
            switch (type)
            {
                case MenuType.Popup:
                    {
                        return SAPbouiCOM.BoMenuType.mt_POPUP;
                    }
                case MenuType.Separator:
                    {
                        return SAPbouiCOM.BoMenuType.mt_SEPERATOR;
                    }
                default:
                    {
                        return SAPbouiCOM.BoMenuType.mt_STRING;
                    }
            }
        }

        public void DistroyFormMenu(SAPbouiCOM.Form frm)
        {
            DelMenuFormsByXMl(frm);
        }

        /// <summary>
        /// Finds the Menus collection a child belongs to, recursing up through parents. It caches
        /// each parent item it resolves in MenuList so later siblings skip the lookup, and
        /// top-level entries get the form's own menu.
        /// </summary>
        [Obsolete]
        private SAPbouiCOM.Menus GetParent(InternalContextMenu item,ref Dictionary<string,SAPbouiCOM.MenuItem> MenuList,SAPbouiCOM.Form frm )
        {
            if (string.IsNullOrEmpty(item.ParentUid)) return frm.Menu;
            if (MenuList.ContainsKey(item.ParentUid)) return MenuList[item.ParentUid].SubMenus;

            InternalContextMenu parentInternal = InternalMenu.FirstOrDefault(p=>p.UID==item.ParentUid);
            SAPbouiCOM.Menus parent = GetParent(parentInternal, ref MenuList, frm);
            SAPbouiCOM.MenuItem overClass = parent.Item(item.ParentUid);
            MenuList.Add(item.ParentUid, overClass);
            return overClass.SubMenus;
        }

        public enum MenuType
        {
            Text = 1,
            Popup = 2,
            Separator = 3
        }

        public class InternalContextMenu
        {
            public MenuType Type { get; set; }
            public string UID { get; set; }
            public int Position { get; set; }
            public bool Created { get; set; }
            public string ParentUid { get; set; }
            public string Description { get; set; }
            internal int CreationOder { get; set; }

            /// <summary>
            /// Builds a top-level entry with Position 1 and an empty ParentUid.
            /// </summary>
            public InternalContextMenu(string _uid, string description, MenuType type)
            {
                Type = type;
                UID = _uid;
                Position = 1;
                Created = false;
                ParentUid = String.Empty;
                Description = description;
                CreationOder = 0;
            }

            public InternalContextMenu(string _uid, string description, MenuType type,string parentMenu,int pos)
            {
                Type = type;
                UID = _uid;
                Position = pos;
                Created = false;
                ParentUid = parentMenu;
                Description = description;
                CreationOder = 0;
            }

            public XElement GetWholeElement()
            {

                XElement menu = new XElement("Menu");
                menu.SetAttributeValue("String", Translation.GetTranslatedMessage(Description));
                menu.SetAttributeValue("Position", Position);
                menu.SetAttributeValue("Enabled", "1");
                menu.SetAttributeValue("Checked", "0");
                // Top-level entries are attached under the fixed father UID "1280".
                menu.SetAttributeValue("FatherUID",string.IsNullOrEmpty(ParentUid)?"1280":ParentUid);
                menu.SetAttributeValue("UniqueID", UID);
                menu.SetAttributeValue("Type", (int)Type);

              return menu;
            }

            /// <summary>
            /// The remove batch needs only the UID and type, not the caption or position.
            /// </summary>
            public XElement GetUidElement()
            {
                XElement menu = new XElement("Menu");
                menu.SetAttributeValue("UniqueID", UID);
                menu.SetAttributeValue("Type", (int)Type);
                return menu;
            }
        }
    }
}
