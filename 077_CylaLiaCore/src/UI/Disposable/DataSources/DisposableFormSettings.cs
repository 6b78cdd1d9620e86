/*
 * Wraps a form's settings object so that its enabled flag, row-format flag and matrix UID are read
 * and written on the COM object through a DisposableBase whose parent is the form.
 */
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Form;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Disposable.DataSources
{
    public class DisposableFormSettings : DisposableBase
    {
        public bool Enabled
        {
            get
            {
                return (OriginalComObject as FormSettings).Enabled;
            }
            set
            {
                (OriginalComObject as FormSettings).Enabled = value;
            }
        }
        public bool EnableRowFormat
        {
            get
            {
                return (OriginalComObject as FormSettings).EnableRowFormat;
            }
            set
            {
                (OriginalComObject as FormSettings).EnableRowFormat = value;
            }
        }
        /// <summary>
        /// Takes a matrix UID string, forwarded to COM without any check.
        /// </summary>
        public string MatrixUID
        {
            get
            {
                return (OriginalComObject as FormSettings).MatrixUID;
            }
            set
            {
                (OriginalComObject as FormSettings).MatrixUID = value;
            }
        }
        /// <summary>
        /// The parent must be a DisposableForm, which reaches the base cast to IDisposableBase.
        /// </summary>
        public DisposableFormSettings(FormSettings originalComObject, DisposableForm parentForm) : base((object)originalComObject, (IDisposableBase)parentForm)
        {
        }
    }
}
