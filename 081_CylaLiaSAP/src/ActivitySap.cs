/*
 * Exposes a SAPbobsCOM.Activity COM object through the Activity interface by forwarding each
 * property get and set straight to the wrapped object, so an assignment changes that object at
 * once. Only Token lives on the wrapper itself and is never passed to the COM object.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP {
    [Wraps(WrapperType = typeof(SAPbobsCOM.Activity))]
    partial class ActivitySap : BaseCOMBridge, Activity {
        /// <summary>
        /// Set by the constructor; every forwarding property reads and writes through this
        /// reference.
        /// </summary>
        private SAPbobsCOM.Activity activity;
        private string tokenValue;

        public SAPbobsCOM.Activity OriginalSapObject {
            get { return activity; }
            private set {
                activity = value;
            }
        }

        public ActivitySap(SAPbobsCOM.Activity __activity) {
            activity = __activity;
        }
        #region Activity Members
        private Fields userfields;
        private ActivityCheckInCollection activitycheckins;
        public string Token {
            get { return tokenValue; }
            set { tokenValue = value; }
        }
        #endregion

        /// <summary>
        /// Read-only here: the code is taken from the COM object and is never assigned through the
        /// wrapper.
        /// </summary>
        public int ActivityCode {
            get { return activity.ActivityCode; }
        }

        public string CardCode {
            get {
                return activity.CardCode;
            }
            set {
                activity.CardCode = value;
            }
        }

        public string Notes {
            get {
                return activity.Notes;
            }
            set {
                activity.Notes = value;
            }
        }

        public DateTime ActivityDate {
            get {
                return activity.ActivityDate;
            }
            set {
                activity.ActivityDate = value;
            }
        }
    }
}
