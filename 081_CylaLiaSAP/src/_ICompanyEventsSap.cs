using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM._ICompanyEvents))]
    internal class _ICompanyEventsSap : BaseCOMBridge, _ICompanyEvents
    {
        /// <summary>
        /// Shares its storage with OriginalSapObject, so SetOriginalSapObject also changes what
        /// that property returns.
        /// </summary>
        private SAPbobsCOM._ICompanyEvents _icompanyevents;

        /// <summary>
        /// Gets or sets the original SAP object that can be used to execute the regular DI methods or properties.
        /// </summary>
        /// <value>
        /// The _ICompanyEvents the original object.
        /// </value>
        public SAPbobsCOM._ICompanyEvents OriginalSapObject { get => _icompanyevents; private set => _icompanyevents = value; }

        public _ICompanyEventsSap(SAPbobsCOM._ICompanyEvents ___icompanyevents)
        {
            _icompanyevents = ___icompanyevents;
        }

        private string _token;

        public string Token { get => _token; set => _token = value; }

        /// <summary>
        /// Gets the progress indicator.
        /// </summary>
        /// <param name="MaxValue">The maximum value.</param>
        /// <param name="CurrentValue">The current value.</param>
        public void ProgressIndicator(int MaxValue, int CurrentValue)
        {
            _icompanyevents.ProgressIndicator(MaxValue, CurrentValue);
            // Runs only after the wrapped call returns, so an exception from the COM call skips
            // it.
            Execute(OriginalSapObject, nameof(ProgressIndicator));
        }

        public override void DisposeImp()
        {
            // Releases the COM object before the reference is cleared, because a null reference
            // could no longer be released.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return _icompanyevents;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object that is not a
            // SAPbobsCOM._ICompanyEvents fails here with a runtime binder exception rather than at
            // compile time.
            _icompanyevents = (dynamic)newObject;
        }
    }
}
