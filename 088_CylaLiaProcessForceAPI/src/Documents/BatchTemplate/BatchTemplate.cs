/*
 * Holds a batch template's data as a partial class that exposes change-notification events. Each
 * event keeps its subscribers in its own private delegate field through explicit add and remove
 * accessors. The Code and Name setters store the new value first and then notify subscribers, but
 * only when the value actually differs and RaiseEvents is true. Callers can therefore assign
 * freely without triggering redundant notifications.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.BatchTemplate
{
    [RequireLicence(RequiredLicenceType.ServicesOnly)]
    partial class BatchTemplate : UDOBean, IBatchTemplate
    {
        #region Const's

        /// <summary>
        /// These are compile-time constants, so other assemblies embed their text when built.
        /// Changing a token means rebuilding those callers too.
        /// </summary>
        public const string ClassificationSign = "%Classification%";
        public const string CounterSign = "%Counter%";
        public const string DateSign = "%Date%";
        public const string ItemCodeSign = "%ItemCode%";
        public const string MORDNumSign = "%MORDN%";
        public const string PORDNumSign = "%PORDN%";

        #endregion

        #region Fileds
        /// <summary>
        /// Subscribers are combined into these fields with += and taken out with -=. Removing a
        /// handler that was never added leaves the field unchanged.
        /// </summary>
        private EventHandler codeChangedHandlers;
        private EventHandler nameChangedHandlers;
        int _docEntry;
        private EventHandler docEntryChangedHandler;
        private EventHandler canceledChangedHandler;
        private EventHandler objectChangedHandler;

        int _logInst;

        private EventHandler generateChangedHandlers;

        int _userSign;

        private EventHandler counterChangedHandlers;
        private EventHandler suppCounterChangedHandlers;
        private EventHandler classificationChangedHandlers;
        private EventHandler createTimeHandlers;
        private EventHandler itemCodeChangedHandlers;
        private EventHandler mordNumChangedHandlers;
        private EventHandler dataSourceChangedHandler;
        private EventHandler uPFVersionChangedHandler;
        private EventHandler pfdbVersionChanged;
        private EventHandler statusChangedHandlers;
        private EventHandler remarksChanged;
        private EventHandler warehouseChangedHandlers;
        private EventHandler routeChangedHandlers;

        int _u_Counter;

        private EventHandler ownerChangedHandlers;
        private EventHandler priorityChangedHandlers;
        private EventHandler sequenceChangedHandlers;

        int _u_SuppCounter;

        private EventHandler activeChangedHandlers;

        public bool Generate;


        #endregion

        public event EventHandler CodeChanged
        {
            add
            {
                // Adding the same handler twice makes it run twice per change, and removing it
                // once leaves one copy attached.
                this.codeChangedHandlers += value;
            }
            remove
            {
                this.codeChangedHandlers -= value;
            }
        }

        public string Code
        {
            get
            {
                return this._code;
            }
            set
            {
                // String comparison here is by value. Reassigning "A" over "A", or null over null,
                // stores nothing and raises nothing.
                if (this._code != value)
                {
                    this._code = value;
                    // The null check avoids invoking an empty delegate when nobody subscribed.
                    // With RaiseEvents false, the new value is still stored, but no notification
                    // fires.
                    if (codeChangedHandlers != null && RaiseEvents)
                        this.codeChangedHandlers(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler NameChanged
        {
            add
            {
                this.nameChangedHandlers += value;
            }
            remove
            {
                this.nameChangedHandlers -= value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    // This follows the same rule as Code: the value is stored first, and
                    // subscribers are then notified only if there are any and RaiseEvents allows
                    // it.
                    if (this.nameChangedHandlers != null && RaiseEvents)
                        this.nameChangedHandlers(this, EventArgs.Empty);
                }
            }
        }
    }
}
