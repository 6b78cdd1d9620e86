/*
 * Wraps a UI API item event and exposes each of its fields through a property that copies the
 * value from the wrapped event on first read and returns the cached copy after that. Three unread
 * markers are used: null for nullable booleans and enums, an empty string for strings, and -9999
 * for integers. CurrentForm and CurrentDisposableForm resolve the form by the cached FormUID.
 * CFL_Event reinterprets the same wrapped object as a choose-from-list event.
 */
using System;
using SAP = SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public class PItemEvent
    {
        public SAP.ItemEvent OriginalEvent
        {
            get
            {
                return _originEvent;
            }
        }

        private SAP.ItemEvent _originEvent = null;

        private SAP.Form frm = null;
        private CylaLia.Core.UI.Disposable.Form.DisposableForm _disposableForm = null;

        private bool? actionSuccess = null;
        private bool? beforeAction = null;
        /// <summary>
        /// -9999 marks every integer field as unread; a real event value of -9999 is just fetched
        /// again on each access, giving the same number.
        /// </summary>
        private int charPressed = -9999;
        private string colUID = string.Empty;
        private SAP.BoEventTypes? eventType = null;
        private int formMode = -9999;
        private int formType = -9999;
        private int formTypeCount = -9999;
        private string formUID = string.Empty;
        private bool? innerEvent = null;
        private bool? itemChanged = null;
        private string itemUID = string.Empty;
        private SAP.BoModifiersEnum? modifiers = null;
        private int popUpIndicator = -9999;
        private int row = -9999;
        private string _formTypeEx = string.Empty;

        public PItemEvent(SAP.ItemEvent sap_event)
        {
            _originEvent = sap_event;
        }

        public SAP.Form CurrentForm
        {
            get
            {
                if (frm == null)
                {
                    // Any exception from the lookup makes the property return null instead of
                    // throwing. The failure is not cached, so the next access tries the lookup
                    // again.
                    try
                    {
                        frm = CylaLia.Core.Connection.ConnectionHolder.Application.Forms.Item(this.FormUID);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }

                return frm;
            }
        }

        public CylaLia.Core.UI.Disposable.Form.DisposableForm CurrentDisposableForm
        {
            get
            {
                if (_disposableForm == null)
                {
                    // Built from FormUID on first access and reused. Unlike CurrentForm there is
                    // no try block, so an exception from the constructor reaches the caller and
                    // nothing is cached.
                    _disposableForm = new CylaLia.Core.UI.Disposable.Form.DisposableForm(this.FormUID);
                }

                return _disposableForm;
            }
        }

        public bool ActionSuccess
        {
            get
            {
                if (!actionSuccess.HasValue) actionSuccess = OriginalEvent.ActionSuccess;

                return actionSuccess.Value;
            }
        }

        public bool BeforeAction
        {
            get
            {
                if (!beforeAction.HasValue) beforeAction = OriginalEvent.BeforeAction;

                return beforeAction.Value;
            }
        }

        public int CharPressed
        {
            get
            {
                if (charPressed == -9999) charPressed = OriginalEvent.CharPressed;

                return charPressed;
            }
        }

        public string ColUID
        {
            get
            {
                if (string.IsNullOrEmpty(colUID)) colUID = OriginalEvent.ColUID;

                return colUID;
            }
        }

        public SAP.BoEventTypes EventType
        {
            get
            {
                if (!eventType.HasValue) eventType = OriginalEvent.EventType;

                return eventType.Value;
            }
        }

        public int FormMode
        {
            get
            {
                // FormMode stays the plain integer the event reports; cast it to BoFormMode to
                // compare it with named modes.
                if (formMode == -9999) formMode = OriginalEvent.FormMode;

                return formMode;
            }
        }

        public int FormType
        {
            get
            {
                if (formType == -9999) formType = OriginalEvent.FormType;

                return formType;
            }
        }

        public int FormTypeCount
        {
            get
            {
                if (formTypeCount == -9999) formTypeCount = OriginalEvent.FormTypeCount;

                return formTypeCount;
            }
        }

        public string FormUID
        {
            get
            {
                // FormUID feeds CurrentForm and CurrentDisposableForm, so both resolve the form
                // the event was raised on.
                if (string.IsNullOrEmpty(formUID)) formUID = OriginalEvent.FormUID;

                return formUID;
            }
        }

        public bool InnerEvent
        {
            get
            {
                if (!innerEvent.HasValue) innerEvent = OriginalEvent.InnerEvent;

                return innerEvent.Value;
            }
        }

        public bool ItemChanged
        {
            get
            {
                if (!itemChanged.HasValue) itemChanged = OriginalEvent.ItemChanged;

                return itemChanged.Value;
            }
        }

        public string ItemUID
        {
            get
            {
                if (string.IsNullOrEmpty(itemUID)) itemUID = OriginalEvent.ItemUID;

                return itemUID;
            }
        }

        public SAP.BoModifiersEnum Modifiers
        {
            get
            {
                if (!modifiers.HasValue) modifiers = OriginalEvent.Modifiers;

                return modifiers.Value;
            }
        }

        public int PopUpIndicator
        {
            get
            {
                if (popUpIndicator == -9999) popUpIndicator = OriginalEvent.PopUpIndicator;

                return popUpIndicator;
            }
        }

        public int Row
        {
            get
            {
                if (row == -9999) row = OriginalEvent.Row;

                return row;
            }
        }

        public string FormTypeEx
        {
            get
            {
                // Read straight from the event, unlike the context-menu wrapper, which asks the
                // form; an empty event value is read again on later accesses.
                if (string.IsNullOrEmpty(_formTypeEx))
                    _formTypeEx = OriginalEvent.FormTypeEx;

                return _formTypeEx;
            }
        }

        public SAP.ChooseFromListEvent CFL_Event
        {
            get
            {
                // A plain cast of the wrapped event, done on every access and never cached. It
                // throws InvalidCastException when the wrapped object does not also implement
                // ChooseFromListEvent, so it only succeeds for event objects of that kind.
                return (SAP.ChooseFromListEvent)this.OriginalEvent;
            }
        }
    }
}
