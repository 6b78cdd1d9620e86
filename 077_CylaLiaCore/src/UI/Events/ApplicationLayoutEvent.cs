/*
 * Abstract base for print-layout key handlers: subclasses supply before and after handlers tagged
 * with the layout-key event type, plus HandleEvent, with BubbleEvent as a settable flag.
 */
using CylaLia.Core.UI.Attributes;
using SAPbouiCOM;


namespace CylaLia.Core.UI.Events
{
    public abstract class ApplicationLayoutEvent : IApplicationLayoutEvent
    {
        [EventType(BoEventTypes.et_PRINT_LAYOUT_KEY)]
        public abstract void OnBeforeLayoutKeyPressed(ref LayoutKeyInfo eventInfo);

        [EventType(BoEventTypes.et_PRINT_LAYOUT_KEY)]
        public abstract void OnAfterLayoutKeyPressed(ref LayoutKeyInfo eventInfo);

        public abstract bool HandleEvent(ref LayoutKeyInfo eventInfo);
        public bool BubbleEvent { get; set; }
       
        protected ApplicationLayoutEvent() { }
    }
}
