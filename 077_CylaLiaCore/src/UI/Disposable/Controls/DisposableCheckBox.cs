/*
 * Wraps a UI checkbox COM object so that its caption, checked state and on/off values are read and
 * written straight through to that object. At construction it also builds a wrapper for the
 * checkbox's data binding and registers it as a child under a fixed key, which places the binding
 * in the same parent/child tree as the control.
 */
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Exceptions;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableCheckBox : DisposableBase
    {
        #region Fields
        private DisposableDataBind _dataBind;
        #endregion

        #region Properties
        public DisposableDataBind DataBind { get => this._dataBind; }

        public string Caption { get => (OriginalComObject as SAPbouiCOM.CheckBox).Caption; set => (OriginalComObject as SAPbouiCOM.CheckBox).Caption = value; }
        public bool Checked { get => (OriginalComObject as SAPbouiCOM.CheckBox).Checked; set => (OriginalComObject as SAPbouiCOM.CheckBox).Checked = value; }

        public string ValOn { get => (OriginalComObject as SAPbouiCOM.CheckBox).ValOn; set => (OriginalComObject as SAPbouiCOM.CheckBox).ValOn = value; }
        public string ValOff { get => (OriginalComObject as SAPbouiCOM.CheckBox).ValOff; set => (OriginalComObject as SAPbouiCOM.CheckBox).ValOff = value; }
        #endregion  

        #region Constructors
        public DisposableCheckBox(SAPbouiCOM.CheckBox originalComObject, IDisposableBase parent) : base(originalComObject, parent)
        {
            // The binding is fetched only once, here; the DataBind property then keeps returning
            // this same wrapper instead of asking the COM object again.
            var dataBind = (OriginalComObject as SAPbouiCOM.CheckBox).DataBind;
            this._dataBind = new DisposableDataBind(dataBind, this);
            AddChildObject("21350166-5336-47A3-98E4-D5ED4D797A09", this._dataBind);
        }
        #endregion
    }
}
