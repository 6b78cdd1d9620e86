/*
 * Wraps a picture box COM object, forwarding its Picture string. Like the option button wrapper,
 * it wraps the box's data binding in a DisposableDataBind at construction.
 */
using CylaLia.Core.UI.Disposable.Base;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposablePictureBox : DisposableBase
    {
        private DisposableDataBind _dataBind;
        public DisposableDataBind DataBind { get { return _dataBind; } }
 
        public string Picture { get { return (OriginalComObject as SAPbouiCOM.PictureBox).Picture; } set { (OriginalComObject as SAPbouiCOM.PictureBox).Picture = value; } }


        public DisposablePictureBox(SAPbouiCOM.PictureBox originalComObject, IDisposableBase parent) : base(originalComObject, parent)
        {
            // The binding is wrapped only once, here, so every read of DataBind returns the same
            // wrapper instance.
            var tmpDataBind = (OriginalComObject as SAPbouiCOM.PictureBox).DataBind;
            _dataBind = new DisposableDataBind(tmpDataBind, this);
            AddChildObject("21350166-5336-47A3-98E4-D5ED4D797A09", _dataBind);
        }
        
    }
}
