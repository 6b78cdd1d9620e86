/*
 * Wraps an SAP Business One UI MenuItem COM object, passing its properties and Activate straight
 * through to the COM object. The constructor also wraps the item's SubMenus collection in a
 * DisposableMenus whose parent is this item. It then registers that wrapper in the base class's
 * child objects under a fixed key.
 */
using System;
using SAP = SAPbouiCOM;

namespace CylaLia.Core.UI.Disposable.Form
{
	[PostSharp.Patterns.Diagnostics.Log]
	public class DisposableMenuItem: CylaLia.Core.UI.Disposable.Base.DisposableBase
    {


        public bool Checked
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.MenuItem).Checked;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.MenuItem).Checked = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.MenuItem).Enabled;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.MenuItem).Enabled = value;
            }
        }

        public string Image
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.MenuItem).Image;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.MenuItem).Image = value;
            }
        }

        public string String
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.MenuItem).String;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.MenuItem).String = value;
            }
        }

        public SAPbouiCOM.BoMenuType Type
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.MenuItem).Type;
            }
        }

        public string UID
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.MenuItem).UID;
            }
        }

        /// <summary>
        /// Set once in the constructor and never reassigned, so SubMenus returns the same wrapper
        /// for the life of this item.
        /// </summary>
        private DisposableMenus _subMenus;
        
        public DisposableMenus SubMenus
        {
            get
            {
                return _subMenus;
            }
        }


        public DisposableMenuItem(SAPbouiCOM.MenuItem originalComObject, DisposableMenus parentMenus):base(originalComObject,parentMenus)
        {
            // The base constructor has already stored the COM object, so OriginalComObject can be
            // read here.
            SAP.Menus subMenus = (OriginalComObject as SAPbouiCOM.MenuItem).SubMenus;
            _subMenus = new DisposableMenus(subMenus, this);
            // The constant key only needs to be unique among this item's children, and the
            // submenus wrapper is the only child added in this class.
            AddChildObject("042AF279-1775-4BCF-BE37-389DF2F597E2", _subMenus);
        }
        
        /// <summary>
        /// Triggers the menu item through the COM object and changes no state in the wrapper.
        /// </summary>
        public void Activate()
        {
            (OriginalComObject as SAPbouiCOM.MenuItem).Activate();
        }
    }
}
