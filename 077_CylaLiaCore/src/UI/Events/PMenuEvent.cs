/*
 * Wraps a UI API menu event, caching MenuUID, InnerEvent and BeforeAction from the wrapped event
 * on first access. The menu event carries no form UID here, so the form properties use whichever
 * form is active in the application when they are first read. Every lookup failure is swallowed,
 * leaving null or an empty string.
 */
using SAP = SAPbouiCOM;
using CylaLia.Core.Connection;

namespace CylaLia.Core.UI.Events
{
    public class PMenuEvent
    {
        public SAP.MenuEvent OriginalEvent { get { return _originEvent; } }

        private SAP.MenuEvent _originEvent = null;

        SAP.Form frm = null;
        CylaLia.Core.UI.Disposable.Form.DisposableForm disForm = null;

        string formTypeEx = string.Empty;

        System.Nullable<bool> beforeAction = null;
        System.Nullable<bool> innerEvent = null;
        string menuUID = string.Empty;

        public PMenuEvent(SAP.MenuEvent sap_event)
        {
            _originEvent = sap_event;
        }

        public SAP.Form CurrentForm
        {
            get
            {
                if (frm == null)
                {
                    try
                    {
                        // Any failure is ignored and frm stays null, so the next access tries
                        // again and may pick up a different active form.
                        frm = ConnectionHolder.Application.Forms.ActiveForm;
                    }
                    catch { }
                }
                return frm;
            }
        }

        public CylaLia.Core.UI.Disposable.Form.DisposableForm CurrentDisposableForm
        {
            get
            {
                if (disForm == null)
                {
                    try
                    {
                        // Queried apart from CurrentForm, so the two can refer to different forms
                        // if the active form changes between their first reads.
                        disForm = new Disposable.Form.DisposableForm(CylaLia.Core.Connection.ConnectionHolder.Application.Forms.ActiveForm);
                    }
                    catch { }
                }
                return disForm;
            }
        }

        public string FormTypeEx
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(formTypeEx))
                        formTypeEx = CurrentForm?.TypeEx ?? string.Empty;

                    return formTypeEx;
                }
                catch { return string.Empty; }
            }
        }

        public string MenuUID
        {
            get
            {
                if (string.IsNullOrEmpty(menuUID))
                    menuUID = OriginalEvent.MenuUID;

                return menuUID;
            }
        }

        public bool InnerEvent
        {
            get
            {
                if (innerEvent == null) innerEvent = OriginalEvent.InnerEvent;

                return innerEvent.Value;
            }
        }

        public bool BeforeAction
        {
            get
            {
                if (beforeAction == null) beforeAction = OriginalEvent.BeforeAction;

                return beforeAction.Value;
            }
        }
    }
}
