using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    /// <summary>
    /// Layout key handlers with a before phase and an after phase around the CylaLiaKit handling.
    /// </summary>
    public interface IApplicationLayoutEvent
    {
        /// <summary>
        /// raise before CylaLiaKit Events
        /// </summary>
        /// <param name="eventInfo"></param>
        void OnBeforeLayoutKeyPressed(ref LayoutKeyInfo eventInfo);

        /// <summary>
        /// raise after CylaLiaKit Events
        /// </summary>
        /// <param name="eventInfo"></param>
        void OnAfterLayoutKeyPressed(ref LayoutKeyInfo eventInfo);

        /// <summary>
        /// A property here, whereas the data, item and right-click interfaces use GetBubbleEvent
        /// and SetBubbleEvent methods.
        /// </summary>
        bool BubbleEvent { get; set; }

        /// <summary>
        /// Raise events for layout key, checke bubble event etc
        /// </summary>
        /// <param name="eventInfo"></param>
        /// <returns> 
		///		True: UI API continue 
		/// 	False: UI API dont continue this event.
		/// </returns>
        bool HandleEvent(ref LayoutKeyInfo eventInfo);
    }
}
