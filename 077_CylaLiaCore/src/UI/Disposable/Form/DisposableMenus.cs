using System;
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Exceptions;

namespace CylaLia.Core.UI.Disposable.Form
{
    /// <summary>
    /// Wraps the client's Menus collection and caches each wrapped menu item as a child object
    /// keyed by its ID, so repeated lookups return the same wrapper and release can run through the
    /// parent.
    /// </summary>
    public class DisposableMenus : DisposableBase
    {
        public DisposableMenus(SAPbouiCOM.Menus originalComObject, IDisposableBase parent) : base(originalComObject, parent)
        {
        }

        /// <summary>
        /// Read from the client on every access, so it counts all menus, not only the cached
        /// wrappers.
        /// </summary>
        public int Count => (OriginalComObject as SAPbouiCOM.Menus).Count;

        /// <summary>
        /// Returns the cached wrapper when one exists for this index; otherwise wraps the COM item
        /// and caches it, so a second call with the same index never creates another wrapper.
        /// </summary>
        public DisposableMenuItem Item(string index)
        {
            try
            {
                if (ChildObjects.ContainsKey(index))
                {
                    return ChildObjects[index] as DisposableMenuItem;
                }
                // Only reached on a cache miss; whatever the COM call throws on an unknown index
                // passes unchanged to the caller and nothing is cached.
                SAPbouiCOM.MenuItem OriginalMenuItem = (OriginalComObject as SAPbouiCOM.Menus).Item(index);
                DisposableMenuItem menuitem = new DisposableMenuItem(OriginalMenuItem, this);
                // Must follow the successful COM lookup, so a failed lookup leaves no entry
                // behind.
                AddChildObject(index, menuitem);
                return menuitem;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// <para>
        /// AddEx allows you to specify which Forms will Subscribe to a new menu item
        /// </para>
        /// <para>
        /// CreationPackage:
        /// </para>
        /// <para>
        /// Type of new menu item, with an enumeration for separator
        /// </para>
        /// <para>
        /// Set: BoMenuType; default is 0 = SUB_Menu.
        /// </para>
        /// <para>
        /// enum BoMenuType
        /// </para>
        /// <para>
        /// mt_POPUP = -2147483643, Popup menu
        /// </para>
        /// <para>
        /// mt_SEPERATOR = -2147483642, Separator
        /// </para>
        /// <para>
        /// mt_STRING = 0, Sub menu
        /// </para>
        /// <para>
        /// <para>
        /// </para>
        /// UniqueID:
        /// </para>
        /// <para>
        /// Unique identifier for new menu; must Follow pattern
        /// </para>
        /// <para>
        /// used for a menu for an AddOn
        /// </para>
        /// <para>
        /// Prefix_parentId_MyUniqueId_SubmenuId
        /// </para>
        /// <para>
        /// used for a menu for SAP B1 submenu
        /// </para>
        /// <para>
        /// Prefix_CompuId_MyUniqueId_SubmenuId
        /// </para>
        /// <para>
        /// used for a menu for SAP B1 Main menu
        /// </para>
        /// <para>
        /// Prefix_MyUniqueId_SubmenuId
        /// </para>
        /// <para>
        /// </para>
        /// String:
        /// </para>
        /// <para>
        /// Item's text to display
        /// </para>
        /// <para>
        /// <para>
        /// </para>
        /// Enabled:
        /// </para>
        /// <para>
        /// Set if control is Enabled
        /// </para>
        /// <para>
        /// ?=True
        /// </para>
        /// <para>
        /// ?=False
        /// </para>
        /// <para>
        /// <para>
        /// </para>
        /// Checked:
        /// </para>
        /// <para>
        /// Set if control is Checked
        /// </para>
        /// <para>
        /// ?=True
        /// </para>
        /// <para>
        /// ?=False
        /// </para>
        /// <para>
        /// <para>
        /// </para>
        /// Position:
        /// </para>
        /// <para>
        /// Use this Parameter to set Menu position on new BO UI. If position Is not set, then X and Y coordinates are taken
        /// </para>
        /// <para>
        /// <para>
        /// </para>
        /// Image:
        /// </para>
        /// <para>
        /// </para>
        /// </summary>
        public DisposableMenuItem AddEx(SAPbouiCOM.MenuCreationParams CreationPackage)
        {
            try
            {
                // This check only sees items already wrapped by this object; an item created
                // elsewhere with the same ID is not detected here.
                if (ChildObjects.ContainsKey(CreationPackage.UniqueID))
                {
                    // Thrown before the COM call, so no duplicate menu is created in the client.
                    throw new MenuItemAlreadyExistsException();
                }
                SAPbouiCOM.MenuItem NewMenu = (OriginalComObject as SAPbouiCOM.Menus).AddEx(CreationPackage);
                DisposableMenuItem menuitem = new DisposableMenuItem(NewMenu, this);

                // Cached under the UID reported by the new COM item rather than the requested one,
                // which keeps the key matching what the client actually assigned.
                AddChildObject(NewMenu.UID, menuitem);
                return menuitem;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Use Exists to check if Menu item is defined on Menu
        /// </summary>
        /// <param name="MenuUID">Menu item UID</param>
        /// <returns>true = defined,false = dont exists</returns>
        public bool Exists(string MenuUID)
        {
            try
            {
                // Asks the client directly, so this also reports items that were never wrapped or
                // cached here.
                return (OriginalComObject as SAPbouiCOM.Menus).Exists(MenuUID);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// GetAsXML returns a string that consists the Menus in an XML format
        /// </summary>
        public string GetAsXML()
        {
            try
            {
                return (OriginalComObject as SAPbouiCOM.Menus).GetAsXML();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// <para>
        /// RemoveEx removes a menu item from the specified forms.
        /// </para>
        ///  <para>MenuUID Menu UID to remove. </para>
        /// </summary>     
        public void RemoveEx(string MenuUID)
        {
            try
            {
                // Only IDs previously cached through Item or AddEx can be removed; a menu that
                // exists in the client but was never wrapped here raises the exception instead.
                if (!ChildObjects.ContainsKey(MenuUID))
                {
                    throw  new MenuItemDoesNotExistException();
                }
                (OriginalComObject as SAPbouiCOM.Menus).RemoveEx(MenuUID);
                var removedItem = ChildObjects[MenuUID];
                ChildObjects.Remove(MenuUID);
                (removedItem as DisposableBase)?.Release();
               
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
