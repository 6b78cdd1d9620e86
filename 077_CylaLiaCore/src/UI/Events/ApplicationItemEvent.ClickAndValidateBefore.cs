/*
 * Provides empty, overridable handlers for six SAP Business One item events, each tagged with its
 * BoEventTypes value.
 */
using CylaLia.Core.UI.Attributes;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        /// <summary>
        /// The bodies are empty and virtual, so a subclass overrides only the events it needs and
        /// the rest do nothing.
        /// </summary>
        [EventType(BoEventTypes.et_COMBO_SELECT)]
        public virtual void OnComboSelectBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        /// <summary>
        /// itemEvent is passed by ref, so an override can assign a different PItemEvent that the
        /// caller then sees.
        /// </summary>
        [EventType(BoEventTypes.et_CLICK)]
        public virtual void OnClickBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_DOUBLE_CLICK)]
        public virtual void OnDoubleClickBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_MATRIX_LINK_PRESSED)]
        public virtual void OnMatrixLinkPressedBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_MATRIX_COLLAPSE_PRESSED)]
        public virtual void OnMatrixCollapsePressedBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_VALIDATE)]
        public virtual void OnValidateBefore(string FormUID, ref PItemEvent itemEvent)
        {
        }
    }
}
