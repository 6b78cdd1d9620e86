/*
 * Defines before and after hooks for adding, updating, deleting and loading form data. Each hook
 * receives the PBusinessObjectInfo by ref, so an implementation can replace the caller's
 * reference. A bubble-event flag with a getter and setters, and the two bool-returning entry
 * points Handle and HandleEvent, let the caller decide whether processing continues.
 */
namespace CylaLia.Core.UI.Events
{
	public interface IApplicationDataEvent
	{
		void OnFormDataAddBefore(ref PBusinessObjectInfo businessObjectInfo);

		void OnFormDataAddAfter(ref PBusinessObjectInfo businessObjectInfo);

		void OnFormDataUpdateBefore(ref PBusinessObjectInfo businessObjectInfo);

		void OnFormDataUpdateAfter(ref PBusinessObjectInfo businessObjectInfo);

		void OnFormDataDeleteBefore(ref PBusinessObjectInfo businessObjectInfo);

		void OnFormDataDeleteAfter(ref PBusinessObjectInfo businessObjectInfo);

		void OnFormDataLoadBefore(ref PBusinessObjectInfo businessObjectInfo);

		void OnFormDataLoadAfter(ref PBusinessObjectInfo businessObjectInfo);

		bool GetBubbleEvent();

		void SetBubbleEvent(bool value);

		/// <summary>
		/// This overload also takes the text to show on the status bar.
		/// </summary>
		void SetBubbleEvent(bool value, string statusBarMessage);

		bool Handle(ref PBusinessObjectInfo businessObjectInfo);


		bool HandleEvent(ref PBusinessObjectInfo businessObjectInfo);
	}


}
