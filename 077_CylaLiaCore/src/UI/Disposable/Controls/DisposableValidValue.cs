/*
 * Wraps a single SAP Business One UI ValidValue together with the collection wrapper that created
 * it. Value and Description are read-only and are read by casting the stored COM object back to
 * ValidValue.
 */
using SAPbouiCOM.Framework;
using CylaLia.Core.UI.Disposable.Base;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableValidValue : DisposableBase
    {
        #region Properties
        public string Value
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.ValidValue).Value;
            }
        }

        public string Description
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.ValidValue).Description;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// DisposableValidValues creates these and passes itself as the parent, caching each one
        /// under its entry value.
        /// </summary>
        public DisposableValidValue(SAPbouiCOM.ValidValue validValue, IDisposableBase validValues) : base(validValue, validValues)
        {
        }

        #endregion

    }
}
