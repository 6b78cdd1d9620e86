/*
 * Wraps an SAPbouiCOM.LinkedButton COM object, forwarding each property read and write to it by
 * casting OriginalComObject back to LinkedButton.
 */
using CylaLia.Core.UI.Disposable.Base;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.Core.UI.Disposable.Controls
{
    public  class DisposableLinkedButton:DisposableBase
    {
        /// <summary>
        /// This property is write-only, so the path cannot be read back through this wrapper.
        /// </summary>
        public string LinkedFormXmlPath
        {
            set { (OriginalComObject as SAPbouiCOM.LinkedButton).LinkedFormXmlPath = value; }
        }
        public SAPbouiCOM.BoLinkedObject LinkedObject
        {
            get { return (OriginalComObject as SAPbouiCOM.LinkedButton).LinkedObject; }
            set { (OriginalComObject as SAPbouiCOM.LinkedButton).LinkedObject =value; }
        }

        public string LinkedObjectType
        {
            get { return (OriginalComObject as SAPbouiCOM.LinkedButton).LinkedObjectType; }
            set { (OriginalComObject as SAPbouiCOM.LinkedButton).LinkedObjectType = value; }
        }
        /// <summary>
        /// The constructor creates and registers no child objects and leaves all setup to the base
        /// constructor.
        /// </summary>
        public DisposableLinkedButton(SAPbouiCOM.LinkedButton originalComObject, IDisposableBase parent) : base(originalComObject, parent)
        {

        }
    }
}
