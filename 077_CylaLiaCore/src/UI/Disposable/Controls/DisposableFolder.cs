/*
 * Wraps an SAP Business One UI folder COM object. Each property and method casts the stored
 * OriginalComObject to Folder and passes the call straight through. The constructor also wraps the
 * folder's DataBind in a DisposableDataBind and registers it with AddChildObject under a fixed
 * key.
 */
using CylaLia.Core.UI.Disposable.Base;
using SAPbouiCOM;
using System;
using System.Linq;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableFolder : DisposableBase
    {
        /// <summary>
        /// Set once in the constructor. The getter returns this same wrapper each time rather than
        /// reading DataBind from the COM object again.
        /// </summary>
        DisposableDataBind _dataBind;

        public DisposableDataBind DataBind
        {
            get
            {
                return _dataBind;
            }
        }

        public Boolean AutoPaneSelection
        {
            get { return (OriginalComObject as SAPbouiCOM.Folder).AutoPaneSelection; }
            set { (OriginalComObject as SAPbouiCOM.Folder).AutoPaneSelection = value; }
        }

        public String Caption
        {
            get { return (OriginalComObject as SAPbouiCOM.Folder).Caption; }
            set { (OriginalComObject as SAPbouiCOM.Folder).Caption = value; }
        }

        public int Pane
        {
            get { return (OriginalComObject as SAPbouiCOM.Folder).Pane; }
            set { (OriginalComObject as SAPbouiCOM.Folder).Pane = value; }
        }

        /// <summary>
        /// There is no setter, so a folder is selected only by calling Select.
        /// </summary>
        public Boolean Selected
        {
            get { return (OriginalComObject as SAPbouiCOM.Folder).Selected; }

        }

        public String ValOn
        {
            get { return (OriginalComObject as SAPbouiCOM.Folder).ValOn; }
            set { (OriginalComObject as SAPbouiCOM.Folder).ValOn = value; }
        }

        public String ValOff
        {
            get { return (OriginalComObject as SAPbouiCOM.Folder).ValOff; }
            set { (OriginalComObject as SAPbouiCOM.Folder).ValOff = value; }
        }


        /// <summary>
        /// The base constructor runs first, so OriginalComObject is already set when the DataBind
        /// is read.
        /// </summary>
        public DisposableFolder(Folder originalComObject, IDisposableBase parent) : base(originalComObject, parent)
        {
            var dataBind = (OriginalComObject as SAPbouiCOM.Folder).DataBind;
            this._dataBind = new DisposableDataBind(dataBind, this);
            this.AddChildObject("21350166-5336-47A3-98E4-D5ED4D797A09", this._dataBind);
        }

        /// <summary>
        /// TargetUID is passed unchanged to the COM GroupWith call.
        /// </summary>
        public void GroupWith(String TargetUID)
        {
            (OriginalComObject as SAPbouiCOM.Folder).GroupWith(TargetUID);
        }

        public void Select()
        {
            (OriginalComObject as SAPbouiCOM.Folder).Select();
        }

    }
}
