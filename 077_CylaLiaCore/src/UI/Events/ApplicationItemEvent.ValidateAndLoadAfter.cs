/*
 * Declares empty virtual handlers for six item events, each tagged with its SAP Business One event
 * type, so a derived class overrides only those it needs.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Attributes;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CylaLia.Core.UI.Events
{
    public abstract partial class ApplicationItemEvent : IApplicationItemEvent
    {
        /// <summary>
        /// The empty body makes this a no-op unless overridden, and because the event is passed by
        /// ref, an override may replace the object the caller then sees.
        /// </summary>
        [EventType(BoEventTypes.et_MATRIX_COLLAPSE_PRESSED)]
        [Log("extreeme")]
        public virtual void OnMatrixCollapsePressedAfter(string FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_VALIDATE)]
        [Log("extreeme")]
        public virtual void OnValidateAfter(String FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_MATRIX_LOAD)]
        [Log("extreeme")]
        public virtual void OnMatrixLoadAfter(String FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_DATASOURCE_LOAD)]
        [Log("extreeme")]
        public virtual void OnDataSourceLoadAfter(String FormUID, ref PItemEvent itemEvent)
        {
        }

        [EventType(BoEventTypes.et_FORM_LOAD)]
        [Log("extreeme")]
        public virtual void OnFormLoadAfter(String FormUID, ref PItemEvent itemEvent)
        {
        }

        /// <summary>
        /// Unload follows the same pattern: nothing runs here unless a derived class overrides it.
        /// </summary>
        [EventType(BoEventTypes.et_FORM_UNLOAD)]
        [Log("extreeme")]
        public virtual void OnFormUnLoadAfter(String FormUID, ref PItemEvent itemEvent)
        {
        }
    }
}
