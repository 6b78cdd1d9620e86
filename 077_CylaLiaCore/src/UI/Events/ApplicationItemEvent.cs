/*
 * Base for SAP Business One item-event handlers: a subclass implements HandleEvent and overrides
 * only the empty hooks it needs, each tagged with the SAP event type it matches and wrapped by
 * PostSharp logging. The SAP application comes from the shared connection holder on every access.
 */
using PostSharp.Aspects;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Reflection;
using PostSharp.Serialization;
using System;
using System.Collections.Generic;
using System.Windows;
using SAPbouiCOM;
using CylaLia.Core.UI.Attributes;
using CylaLia.Core.UI;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.Tools;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        public FormResizeInfo formresizer;
        public FormRestoreAdjustHelper formRestoreAdjHelper;
        /// <summary>
        /// The constructor sets this to true; subclasses read or change it.
        /// </summary>
        protected Boolean Bubble;
        /// <summary>
        /// The event is passed by ref, so an implementation may replace the caller's instance.
        /// </summary>
        public abstract bool HandleEvent(ref PItemEvent itemEvent);

        protected Application application
        {
            get
            {
                // Not cached, so each access returns whatever application the holder has at that
                // moment.
                return Connection.ConnectionHolder.Application;
            }
        }

        public ApplicationItemEvent()
        {
            Bubble = true;
        }

        [Log]
        public Application GetApplication()
        {
            return application;
        }

        /// <summary>
        /// Empty by default; the data arrives in integer-key order, each entry a string-keyed value
        /// map.
        /// </summary>
        [Log]
        public virtual void OnDataSelectionAfter(string FormUid, SortedList<int, Dictionary<string, object>> data)
        {

        }

        [EventType(BoEventTypes.et_ITEM_PRESSED)]
        [Log]
        public virtual void OnItemPressedBefore(string FormUID, ref PItemEvent itemEvent)
        {

        }

        [EventType(BoEventTypes.et_KEY_DOWN)]
        [Log]
        public virtual void OnKeyDownBefore(string FormUID, ref PItemEvent itemEvent)
        {

        }


        [EventType(BoEventTypes.et_GOT_FOCUS)]
        [Log]
        public virtual void OnGotFocusBefore(string FormUID, ref PItemEvent itemEvent)
        {
            
        }

        [EventType(BoEventTypes.et_LOST_FOCUS)]
        [Log]
        public virtual void OnLostFocusBefore(string FormUID, ref PItemEvent itemEvent)
        {
            
        }
    }
}
