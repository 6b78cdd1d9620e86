/*
 * Wraps an SAP Business One UI button so that its caption, choose-from-list link, image and button
 * type are read and written through a DisposableBase tracked under a parent. Every property casts
 * OriginalComObject back to Button and forwards to the COM object on each use, so nothing is
 * cached here.
 */
using SAPbouiCOM;
using System;
using System.Collections.Concurrent;
using System.Security.Permissions;
using CylaLia.Core.UI.Disposable.Base;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableButton : DisposableBase
    {
        public string Caption
        {
            get
            {
                return (OriginalComObject as Button).Caption;
            }
            set
            {
                (OriginalComObject as Button).Caption = value;
            }
        }
        /// <summary>
        /// Links the button to a choose-from-list by its UID string, which is passed to COM without
        /// any check.
        /// </summary>
        public string ChooseFromListUID
        {
            get
            {
                return (OriginalComObject as Button).ChooseFromListUID;
            }
            set
            {
                (OriginalComObject as Button).ChooseFromListUID = value;
            }
        }
        public string Image
        {
            get
            {
                return (OriginalComObject as Button).Image;
            }
            set
            {
                (OriginalComObject as Button).Image = value;
            }
        }
        public BoButtonTypes Type
        {
            get
            {
                return (OriginalComObject as Button).Type;
            }
            set
            {
                (OriginalComObject as Button).Type = value;
            }
        }
        /// <summary>
        /// Typed to Button so that the as-casts in the properties see the type they expect; the
        /// parent is handed on to the base.
        /// </summary>
        public DisposableButton(Button originalComObject, IDisposableBase parent) : base(originalComObject, parent)
        {
        }
    }
}
