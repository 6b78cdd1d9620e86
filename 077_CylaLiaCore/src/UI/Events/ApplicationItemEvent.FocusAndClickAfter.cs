/*
 * Supplies empty virtual handlers for six SAP Business One item events, each tagged with the
 * BoEventTypes value it answers to and with PostSharp logging. A subclass overrides only the
 * events it cares about, and the others do nothing.
 */
using CylaLia.Core.UI.Attributes;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        /// <summary>
        /// The itemEvent parameter is passed by ref, so an override can assign a different
        /// PItemEvent that the caller then sees. The base body leaves it unchanged.
        /// </summary>
        [PostSharp.Patterns.Diagnostics.Log("extreeme")]
        [EventType(BoEventTypes.et_GOT_FOCUS)]
        public virtual void OnGotFocusAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [PostSharp.Patterns.Diagnostics.Log("extreeme")]
        [EventType(BoEventTypes.et_LOST_FOCUS)]
        public virtual void OnLostFocusAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        /// <summary>
        /// The body is empty by default, so a subclass that ignores combo selection needs no
        /// override.
        /// </summary>
        [PostSharp.Patterns.Diagnostics.Log("extreeme")]
        [EventType(BoEventTypes.et_COMBO_SELECT)]
        public virtual void OnComboSelectAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [PostSharp.Patterns.Diagnostics.Log("extreeme")]
        [EventType(BoEventTypes.et_CLICK)]
        public virtual void OnClickAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [PostSharp.Patterns.Diagnostics.Log("extreeme")]
        [EventType(BoEventTypes.et_DOUBLE_CLICK)]
        public virtual void OnDoubleClickAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        /// <summary>
        /// The EventType attribute ties this method to et_MATRIX_LINK_PRESSED, and the base version
        /// does nothing.
        /// </summary>
        [PostSharp.Patterns.Diagnostics.Log("extreeme")]
        [EventType(BoEventTypes.et_MATRIX_LINK_PRESSED)]
        public virtual void OnMatrixLinkPressedAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }
    }
}
