using SAPbouiCOM;
namespace CylaLia.Core.UI.Events
{
	 /// <summary>
	 /// Created, released and stopped events, each with a before handler and an after handler.
	 /// </summary>
	 public interface IApplicationProgressBarEvent
	{
		
		/// <summary>
		/// raise before  CylaLiaKit Events
		/// </summary>
		/// <param name="progressBarEvent"></param>
		/// <param name="BubbleEvent"></param>
		void OnProgressBarCreatedBefore(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);
		
		
		/// <summary>
		/// raise before  CylaLiaKit Events
		/// </summary>
		/// <param name="progressBarEvent"></param>
		/// <param name="BubbleEvent"></param>
		void OnProgressBarReleasedBefore(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);

		
		/// <summary>
		/// raise before  CylaLiaKit Events
		/// </summary>
		/// <param name="progressBarEvent"></param>
		/// <param name="BubbleEvent"></param>
		void OnProgressBarStoppedBefore(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);


		/// <summary>
		/// raise after  CylaLiaKit Events
		/// </summary>
		/// <param name="progressBarEvent"></param>
		/// <param name="BubbleEvent"></param>
		void OnProgressBarCreatedAfter(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);


		/// <summary>
		/// raise after  CylaLiaKit Events
		/// </summary>
		/// <param name="progressBarEvent"></param>
		/// <param name="BubbleEvent"></param>
		void OnProgressBarReleasedAfter(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);

	
		/// <summary>
		/// raise after  CylaLiaKit Events
		/// </summary>
		/// <param name="progressBarEvent"></param>
		/// <param name="BubbleEvent"></param>
		void OnProgressBarStoppedAfter(ref ProgressBarEvent progressBarEvent, bool BubbleEvent);
	}
}
