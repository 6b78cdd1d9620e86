/*
 * Wraps an SAP Business One static text label and exposes only its Caption, which is read from and
 * written to the COM object on every access.
 */
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Exceptions;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableStaticText: DisposableBase
    {
        #region Properties
        public string Caption
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.StaticText).Caption;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.StaticText).Caption = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Registers no child wrappers. The label and its parent go straight to the base
        /// constructor.
        /// </summary>
        public DisposableStaticText(SAPbouiCOM.StaticText staticText, IDisposableBase item)
            : base(staticText, item)
        {
        }
        #endregion
    }
}
