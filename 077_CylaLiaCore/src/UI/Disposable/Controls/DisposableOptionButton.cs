/*
 * Wraps an option button COM object, forwarding its caption, selection state, on and off values
 * and grouping to it. The constructor also reads the button's data binding, wraps it in a
 * DisposableDataBind with this wrapper as parent, and passes that wrapper to AddChildObject.
 * DataBind then returns the stored wrapper.
 */
using CylaLia.Core.UI.Disposable.Base;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableOptionButton : DisposableBase
    {
        private DisposableDataBind _dataBind;
        public DisposableDataBind DataBind { get { return _dataBind; } }
  
        public string Caption { get { return (OriginalComObject as SAPbouiCOM.OptionBtn).Caption; }  set { (OriginalComObject as SAPbouiCOM.OptionBtn).Caption=value; } }
       
        public bool Selected { get { return (OriginalComObject as SAPbouiCOM.OptionBtn).Selected; } set { (OriginalComObject as SAPbouiCOM.OptionBtn).Selected = value; } }
    
        public string ValOn { get { return (OriginalComObject as SAPbouiCOM.OptionBtn).ValOn; } set { (OriginalComObject as SAPbouiCOM.OptionBtn).ValOn=value; } }
       
        public string ValOff { get { return (OriginalComObject as SAPbouiCOM.OptionBtn).ValOff; } set { (OriginalComObject as SAPbouiCOM.OptionBtn).ValOff=value; } }
      
        public DisposableOptionButton(SAPbouiCOM.OptionBtn originalComObject, IDisposableBase parent) : base(originalComObject, parent)
        {
            var tmpDataBind = (OriginalComObject as SAPbouiCOM.OptionBtn).DataBind;
            _dataBind = new DisposableDataBind(tmpDataBind,this);
            // The key is a fixed string literal and the same one DisposablePictureBox uses, so it
            // is identical for every instance of both wrappers.
            AddChildObject("21350166-5336-47A3-98E4-D5ED4D797A09", _dataBind);
        }
        /// <summary>
        /// TargetUID is passed through unchanged, with no check in this method that the target
        /// exists.
        /// </summary>
        public void GroupWith(string TargetUID)
        {
            (OriginalComObject as SAPbouiCOM.OptionBtn).GroupWith(TargetUID);
        }
    }
}
