/*
 * Routes each SAP Business One UI item event to a per-type handler and reports whether the event
 * should keep bubbling. Handle first calls OnEveryEvent, then switches on the event type to one
 * On* method, and finally returns the shared Bubble value that SetBubbleEvent writes, so a handler
 * cancels an event by setting it false. Handle itself never resets Bubble, so it returns whatever
 * value was last set. OnChooseFromList and OnClick send before-action events to a Before hook and
 * after-action events to an After hook, and the choose-from-list after path also unfreezes the
 * form.
 */
using CylaLia.Core.UI.Events.Helpers;
using SAPbouiCOM;
namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent: IApplicationItemEvent
    {

        /// <summary>
        /// Changes only Bubble and leaves the status bar alone. Handle returns this value once
        /// dispatch finishes.
        /// </summary>
        public void SetBubbleEvent(bool value)
        {
            Bubble = value;
        }

        public bool Handle(ref PItemEvent itemEvent)
        {
            var FormUID = itemEvent.FormUID;
            var eventType = itemEvent.EventType;
            // Runs ahead of the type-specific handler for every event, including event types the
            // switch does not list.
            OnEveryEvent(FormUID, ref  itemEvent);
            switch (eventType)
            {
                case SAPbouiCOM.BoEventTypes.et_CHOOSE_FROM_LIST:
                    OnChooseFromList(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_CLICK:
                    OnClick(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_COMBO_SELECT:
                    OnComboSelect(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_DATASOURCE_LOAD:
                    OnDataSourceLoad(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_DOUBLE_CLICK:
                    OnDoubleClick(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_EDIT_REPORT:
                    OnEditReport(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_ACTIVATE:
                    OnFormActivate(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_CLOSE:
                    OnFormClose(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_DATA_ADD:
                    OnFormDataAdd(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_DATA_DELETE:
                    OnFormDataDelete(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_DATA_LOAD:
                    OnFormDataLoad(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_DATA_UPDATE:
                    OnFormDataUpdate(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_DEACTIVATE:
                    OnFormDeactivate(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_KEY_DOWN:
                    OnFormKeyDown(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_LOAD:
                    OnFormLoad(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_MENU_HILIGHT:
                    OnFormMenuHighLight(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_RESIZE:
                    OnFormResize(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_FORM_UNLOAD:
                    OnFormUnLoad(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_GOT_FOCUS:
                    OnGotFocus(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_GRID_SORT:
                    OnGridSort(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_ITEM_PRESSED:
                    OnItemPressed(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_KEY_DOWN:
                    OnKeyDown(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_LOST_FOCUS:
                    OnLostFocus(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_MATRIX_COLLAPSE_PRESSED:
                    OnMatrixCollapsePressed(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_MATRIX_LINK_PRESSED:
                    OnMatrixLinkPressed(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_MATRIX_LOAD:
                    OnMatrixLoad(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_MENU_CLICK:
                    OnMenuClick(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_PICKER_CLICKED:
                    OnPickerClicked(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_PRINT:
                    OnPrint(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_PRINT_DATA:
                    OnPrintData(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_RIGHT_CLICK:
                    OnRightClick(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_VALIDATE:
                    OnValidate(FormUID, ref itemEvent); break;
                case SAPbouiCOM.BoEventTypes.et_Drag:
                    OnDrag(FormUID, ref itemEvent); break;
                // Event types not listed here reach no specific handler, but Handle still returns
                // the current Bubble value.
                default:
                    break;
            }
            // Bubble is read only after the handlers have run, so a SetBubbleEvent call inside any
            // of them decides the result. For example, a validate handler that calls
            // SetBubbleEvent(false) makes Handle return false.
            var returnValue = Bubble;
            return returnValue;
        }

        /// <summary>
        /// Sets Bubble like the one-argument overload and also hands the message to the
        /// StatusBarMessageHolder singleton as a short error. The message is always sent as an
        /// error type, even when value is true.
        /// </summary>
        public void SetBubbleEvent(bool value, string statusBarMessage)
        {
            Bubble = value;
            StatusBarMessageHolder.Instance.SetStatusBarMessage(statusBarMessage, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
        }

        #region EventHandlers

        public void OnChooseFromList(string FormUID, ref PItemEvent itemEvent)
        {
            // Before-action events go straight to the Before hook with no unfreeze step, so
            // exceptions from it propagate unchanged.
            if (itemEvent.BeforeAction) { OnChooseFromListBefore(FormUID, ref itemEvent); }
            else
            {
                try
                {
                    OnChooseFromListAfter(FormUID, ref itemEvent);
                }
                catch
                {
                    // If the After hook throws, the form is unfrozen before the bare throw
                    // rethrows the exception with its original stack, so the UI is not left
                    // frozen.
                    var form = itemEvent.CurrentForm;
                    if (form != null)
                    {
                        form.Freeze(false);
                    }
                    // The caller still sees the exception, and the success-path unfreeze below is
                    // skipped because of it.
                    throw;
                }
                try
                {

                    // On success the form is unfrozen here. Any exception from this step is
                    // swallowed, so a failed unfreeze cannot change the event's outcome.
                    if (itemEvent != null && itemEvent.CurrentForm != null)
                    {
                        itemEvent.CurrentForm.Freeze(false);
                    }
                }
                catch { }
                
            }
        }

        public void OnClick(string FormUID, ref PItemEvent itemEvent)
        {
            // Unlike OnChooseFromList, this has no freeze handling, and exceptions from either
            // hook pass straight to Handle's caller.
            if (itemEvent.BeforeAction)
                OnClickBefore(FormUID, ref itemEvent);
            else
                OnClickAfter(FormUID, ref itemEvent);
            
        }
        
#endregion


    }
}
