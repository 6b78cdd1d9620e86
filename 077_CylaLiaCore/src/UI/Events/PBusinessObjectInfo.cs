/*
 * Wraps a UI API business-object event and exposes its fields as read-only properties that copy
 * each value from the wrapped event on first access and return the copy afterwards. Value-type
 * fields use nullable backing fields as the not-yet-read marker, while strings use empty, so a
 * field whose event value is empty is read again on every access. CurrentForm and
 * CurrentDisposableForm both resolve the form by FormUID, which is cached the same way.
 * OriginalEvent gives the wrapped object for anything not exposed here.
 */
using SAP = SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public class PBusinessObjectInfo
    {
        private bool? _actionSucess = null;
        private bool? _beforeAction = null;
        private SAP.BoEventTypes? _eventType = null;
        private SAP.Form frm = null;
        private CylaLia.Core.UI.Disposable.Form.DisposableForm disForm = null;
        private string _formTypeEx = string.Empty;
        private string _formUID = string.Empty;
        private string _objKey = string.Empty;
        private string _type = string.Empty;

        private SAP.BusinessObjectInfo _originEvent = null;

        public PBusinessObjectInfo(SAP.BusinessObjectInfo _event)
        {
            _originEvent = _event;
        }

        public SAP.Form CurrentForm
        {
            get
            {
                // Looked up once through the application's open forms by this event's FormUID and
                // kept for later calls; there is no exception handling, so a failed lookup reaches
                // the caller and leaves the cache empty for the next try.
                if (frm == null) frm = CylaLia.Core.Connection.ConnectionHolder.Application.Forms.Item(this.FormUID);

                return frm;
            }
        }

        public CylaLia.Core.UI.Disposable.Form.DisposableForm CurrentDisposableForm
        {
            get
            {
                if (disForm == null)
                {
                    // Created once per wrapper from FormUID and reused, so every caller of this
                    // property on the same wrapper shares one DisposableForm instance.
                    disForm = new CylaLia.Core.UI.Disposable.Form.DisposableForm(this.FormUID);
                }

                return disForm;
            }
        }

        public bool ActionSuccess
        {
            get
            {
                if (!_actionSucess.HasValue) _actionSucess = _originEvent.ActionSuccess;

                return _actionSucess.Value;
            }
        }

        public bool BeforeAction
        {
            get
            {
                if (!_beforeAction.HasValue) _beforeAction = _originEvent.BeforeAction;

                return _beforeAction.Value;
            }
        }

        public SAP.BoEventTypes EventType
        {
            get
            {
                if (!_eventType.HasValue) _eventType = _originEvent.EventType;

                return _eventType.Value;
            }
        }

        public string FormTypeEx
        {
            get
            {
                if (string.IsNullOrEmpty(_formTypeEx)) _formTypeEx = _originEvent.FormTypeEx;

                return _formTypeEx;
            }
        }

        public string FormUID
        {
            get
            {
                if (string.IsNullOrEmpty(_formUID)) _formUID = _originEvent.FormUID;

                return _formUID;
            }
        }

        public string ObjectKey
        {
            get
            {
                if (string.IsNullOrEmpty(_objKey)) _objKey = _originEvent.ObjectKey;

                return _objKey;
            }
        }

        public string Type
        {
            get
            {
                if (string.IsNullOrEmpty(_type)) _type = _originEvent.Type;

                return _type;
            }
        }

        public SAP.BusinessObjectInfo OriginalEvent
        {
            get
            {
                return _originEvent;
            }
        }
    }
}
