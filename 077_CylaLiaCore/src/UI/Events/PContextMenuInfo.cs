/*
 * Wraps a UI API context-menu event, reading each field from the wrapped event on first access and
 * caching it in a backing field whose initial value marks it as unread. FormTypeEx is the
 * exception: it comes from the form itself through CurrentForm, which looks the form up by
 * FormUID, so reading it touches the application's form collection.
 */
using SAP = SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public class PContextMenuInfo
    {
        public SAP.ContextMenuInfo OriginalEvent
        {
            get
            {
                return _originEvent;
            }
        }

        public SAP.Form CurrentForm
        {
            get
            {
                // The form is fetched once and cached; there is no exception handling, so a failed
                // lookup propagates and is tried again on the next access.
                if (frm == null) frm = CylaLia.Core.Connection.ConnectionHolder.Application.Forms.Item(this.FormUID);

                return frm;
            }
        }

        private SAP.ContextMenuInfo _originEvent = null;

        private SAP.Form frm = null;
        private bool? actionSuccess = null;
        private bool? beforeAction = null;
        private string colUID = string.Empty;
        private SAP.BoEventTypes? eventType = null;
        private string formUID = string.Empty;
        private string itemUID = string.Empty;
        private string formTypeEx = string.Empty;
        /// <summary>
        /// -9999 is the unread marker for Row; if the event itself reports -9999, the value is
        /// simply fetched again on each access, with the same result.
        /// </summary>
        private int row = -9999;

        public PContextMenuInfo(SAP.ContextMenuInfo sap_event)
        {
            _originEvent = sap_event;
        }

        public string FormTypeEx
        {
            get
            {
                // An empty TypeEx from the form leaves the cache empty, so the form is queried
                // again on the next read.
                if (string.IsNullOrEmpty(formTypeEx)) formTypeEx = this.CurrentForm.TypeEx;

                return formTypeEx;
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

        public string FormUID
        {
            get
            {
                if (string.IsNullOrEmpty(formUID)) formUID = OriginalEvent.FormUID;

                return formUID;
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

        public int Row
        {
            get
            {
                if (row == -9999) row = OriginalEvent.Row;

                return row;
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
    }
}
