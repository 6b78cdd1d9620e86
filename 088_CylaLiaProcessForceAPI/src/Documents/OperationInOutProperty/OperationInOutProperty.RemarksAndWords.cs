/*
 * Adds to the partial OperationInOutProperty a remarks value that notifies subscribers on change,
 * and a Words accessor mapped onto the current child of the iprWrdMtx collection.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationInOutProperty
{
    internal partial class OperationInOutProperty : UDOBean, IOperationInOutProperty
    {
        #region Events        
        public event EventHandler U_OprPrpRemarksChanged
        {
            // Subscribers go into readHandler, the delegate the U_Remarks setter invokes.
            add { readHandler += value; }
            remove { readHandler -= value; }
        }
        #endregion
        #region Properties
        #region U_Remarks
        public string U_Remarks
        {
            get
            {
                // A null backing field reads as an empty string.
                return _u_OprPrpRemarks == null ? "" : _u_OprPrpRemarks;
            }
            set
            {
                // Assigning an equal value changes nothing and raises no notification.
                if (_u_OprPrpRemarks != value)
                {
                    _u_OprPrpRemarks = value;
                    // Handlers run only when subscribed and RaiseEvents is true.
                    if (readHandler != null && RaiseEvents)
                    {
                        readHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion
        #region Words
        public IOperationInOutPropertyWords Words
        {
            // Resolved at runtime through dynamic; the as cast yields null when the current child
            // is not an IOperationInOutPropertyWords.
            get { return ((dynamic)this).Childs["iprWrdMtx"].CurrentChild as IOperationInOutPropertyWords; }
            set { ((dynamic)this).Childs["iprWrdMtx"].CurrentChild = value; }
        }
        #endregion
        #endregion
    }
}
