/*
 * Wraps a form's data browser so that its BrowseBy setting is read and written straight on the COM
 * object.
 */
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Form;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Disposable.DataSources
{
    public class DisposableDataBrowser : DisposableBase
    {
        public string BrowseBy
        {
            get
            {
                return (OriginalComObject as IDataBrowser).BrowseBy;
            }
            set
            {
                (OriginalComObject as IDataBrowser).BrowseBy = value;
            }
        }
        /// <summary>
        /// The casts hand the COM object and the form to the base as object and IDisposableBase.
        /// </summary>
        public DisposableDataBrowser(IDataBrowser originalComObject, DisposableForm parentForm) : base((object)originalComObject, (IDisposableBase)parentForm)
        {
        }
    }
}
