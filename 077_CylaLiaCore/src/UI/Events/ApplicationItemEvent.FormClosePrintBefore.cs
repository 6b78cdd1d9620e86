/*
 * Supplies empty, overridable handlers for form close, resize, key-down, menu-highlight, print and
 * print-data item events, each tagged with its SAPbouiCOM event type and PostSharp's Log aspect.
 * Subclasses override only the handlers they need; the others do nothing.
 */
using CylaLia.Core.UI.Attributes;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        /// <summary>
        /// An override may assign a new object to itemEvent, because it is passed by ref, and the
        /// caller then sees that new reference.
        /// </summary>
        [EventType(BoEventTypes.et_FORM_CLOSE)]
        [Log]
        public virtual void OnFormCloseBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_FORM_RESIZE)]
        [Log]
        public virtual void OnFormResizeBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_FORM_KEY_DOWN)]
        [Log]
        public virtual void OnFormKeyDownBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_FORM_MENU_HILIGHT)]
        [Log]
        public virtual void OnFormMenuHighLightBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_PRINT)]
        [Log]
        public virtual void OnPrintBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        /// <summary>
        /// The print-data handler is tagged with et_PRINT_DATA, a separate event type from the
        /// et_PRINT handler above.
        /// </summary>
        [EventType(BoEventTypes.et_PRINT_DATA)]
        [Log]
        public virtual void OnPrintDataBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }
    }
}
