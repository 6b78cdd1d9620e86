/*
 * Wraps a SAPbouiCOM EditText so callers use a DisposableBase instead of the raw COM object. Every
 * property forwards its get and set to OriginalComObject cast to EditText, and PickerType can only
 * be read. The constructor also wraps the edit text's own DataBind in a DisposableDataBind whose
 * parent is this wrapper, and registers it as a child. ClickPicker reads a menu's checked state
 * through the shared connection's Application before acting. It then either opens the picker or
 * shows a translated warning on the status bar.
 */
using PostSharp.Patterns.Diagnostics;
using System;

using CylaLia.Core.UI.Disposable.Base;

namespace CylaLia.Core.UI.Disposable.Controls
{
    /// <summary>
    /// Keeps this class out of the PostSharp Log aspect, the same as the DataBind wrapper.
    /// </summary>
    [Log(AttributeExclude = true, AttributePriority = 100)]
    public class DisposableEditText : DisposableBase
    {
        /// <summary>
        /// Assigned once in the constructor and never changed, so DataBind returns the same wrapper
        /// on every access.
        /// </summary>
        private DisposableDataBind _dataBind;

        public DisposableDataBind DataBind { get { return _dataBind; } }

        public bool Active { get { return (OriginalComObject as SAPbouiCOM.EditText).Active; } set { (OriginalComObject as SAPbouiCOM.EditText).Active = value; } }

        public int BackColor { get { return (OriginalComObject as SAPbouiCOM.EditText).BackColor; } set { (OriginalComObject as SAPbouiCOM.EditText).BackColor = value; } }

        public string ChooseFromListAlias { get { return (OriginalComObject as SAPbouiCOM.EditText).ChooseFromListAlias; } set { (OriginalComObject as SAPbouiCOM.EditText).ChooseFromListAlias = value; } }

        public string ChooseFromListUID { get { return (OriginalComObject as SAPbouiCOM.EditText).ChooseFromListUID; } set { (OriginalComObject as SAPbouiCOM.EditText).ChooseFromListUID = value; } }

        public int FontSize { get { return (OriginalComObject as SAPbouiCOM.EditText).FontSize; } set { (OriginalComObject as SAPbouiCOM.EditText).FontSize = value; } }

        public int ForeColor { get { return (OriginalComObject as SAPbouiCOM.EditText).ForeColor; } set { (OriginalComObject as SAPbouiCOM.EditText).ForeColor = value; } }

        public bool IsPassword { get { return (OriginalComObject as SAPbouiCOM.EditText).IsPassword; } set { (OriginalComObject as SAPbouiCOM.EditText).IsPassword = value; } }

        public SAPbouiCOM.BoPickerType PickerType { get { return (OriginalComObject as SAPbouiCOM.EditText).PickerType; } }

        public SAPbouiCOM.BoScrollBars ScrollBars { get { return (OriginalComObject as SAPbouiCOM.EditText).ScrollBars; } set { (OriginalComObject as SAPbouiCOM.EditText).ScrollBars = value; } }

        public string String { get { return (OriginalComObject as SAPbouiCOM.EditText).String; } set { (OriginalComObject as SAPbouiCOM.EditText).String = value; } }

        public bool SuppressZeros { get { return (OriginalComObject as SAPbouiCOM.EditText).SuppressZeros; } set { (OriginalComObject as SAPbouiCOM.EditText).SuppressZeros = value; } }

        public int TabOrder { get { return (OriginalComObject as SAPbouiCOM.EditText).TabOrder; } set { (OriginalComObject as SAPbouiCOM.EditText).TabOrder = value; } }

        public int TextStyle { get { return (OriginalComObject as SAPbouiCOM.EditText).TextStyle; } set { (OriginalComObject as SAPbouiCOM.EditText).TextStyle = value; } }

        public string Value { get { return (OriginalComObject as SAPbouiCOM.EditText).Value; } set { (OriginalComObject as SAPbouiCOM.EditText).Value = value; } }

        public DisposableEditText(SAPbouiCOM.EditText originalComObject, IDisposableBase parent)
            : base(originalComObject, parent)
        {
            // This runs after the base constructor has stored OriginalComObject, which is why the
            // cast can read it here.
            SAPbouiCOM.DataBind dataBind = (OriginalComObject as SAPbouiCOM.EditText).DataBind;

            _dataBind = new DisposableDataBind(dataBind, this);

            // The child is registered under a constant key, so every EditText wrapper uses the
            // same key for its DataBind child.
            AddChildObject("21350166-5336-47A3-98E4-D5ED4D797A09", _dataBind);
        }

        public void ClickPicker()
        {
            // The picker is clicked only when the menu item with UID 15883 in the shared
            // Application is checked. Otherwise nothing is clicked, and a short warning built from
            // the PleaseActivateCFLPickersDisplay translation key appears on the status bar.
            if (Connection.ConnectionHolder.Application.Menus.Item("15883").Checked)
                (OriginalComObject as SAPbouiCOM.EditText).ClickPicker();
            else
                Connection.ConnectionHolder.Application.StatusBar.SetText(Translations.Translation.GetTranslatedMessage("PleaseActivateCFLPickersDisplay"), SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
        }
    }
}
