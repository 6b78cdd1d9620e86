using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    /// <summary>
    /// Menu click handlers with a before phase and an after phase around the CylaLiaKit handling.
    /// </summary>
    public interface IApplicationContextMenuEvent
    {
        /// <summary>
        /// raise before CylaLiaKit Events
        /// </summary>
        /// <param name="menuEvent"></param>
        void OnMenuClickBefore(ref PMenuEvent menuEvent, bool BubbleEvent);

        /// <summary>
        /// raise after CylaLiaKit Events
        /// </summary>
        /// <param name="menuEvent"></param>
        void OnMenuClickAfter(ref PMenuEvent menuEvent, bool BubbleEvent);

        /// <summary>
        /// Raise events for menuEvent, checke bubble event etc
        /// </summary>
        /// <param name="menuEvent"></param>
        /// <param name="BubbleEvent"></param>
        /// <returns> 
		///		True: UI API continue 
		/// 	False: UI API dont continue this event.
		/// </returns>
        bool RaiseMenuEvent(ref PMenuEvent menuEvent, bool BubbleEvent);

    }
}
