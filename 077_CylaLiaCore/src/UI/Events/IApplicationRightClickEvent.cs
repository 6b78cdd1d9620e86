/*
 * Right-click hooks receive the context menu info by ref, the bubble flag and the form type
 * string.
 */
namespace CylaLia.Core.UI.Events
{
    public interface IApplicationRightClickEvent
    {
        bool GetBubbleEvent();

        void SetBubbleEvent(bool bubleevent);

        void OnRightClickBefore(ref PContextMenuInfo eventInfo, bool BubbleEvent, string formTypeEx);

        void OnRightClickAfter(ref PContextMenuInfo eventInfo, bool BubbleEvent, string formTypeEx);
    }
}
