/*
 * Holds the stock time, run rate and has-cycles values of an operation resource, each behind a
 * setter that acts only when the new value differs from the stored one. When RaiseEvents is true,
 * a change to stock time or run rate sets NeedUpdate and then fires that property's change event.
 * A change to has-cycles fires its event but leaves NeedUpdate untouched. Subscribers attach
 * through custom event accessors that route to three private delegate fields.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;


namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal partial class OperationResources : ChildBeans, IOperationResources
    {
        /// <summary>
        /// Each field backs an event with a different name: runRateChangedHandler serves
        /// U_StockTimeChanged, hasCyclesChangedHandler serves U_RunRateChanged, and
        /// hasCyclesUpdatedHandler serves HasCyclesChanged.
        /// </summary>
        private EventHandler hasCyclesChangedHandler;
        private EventHandler hasCyclesUpdatedHandler;
        private EventHandler runRateChangedHandler;
        #region properties
        public event EventHandler U_StockTimeChanged
        {
            add { runRateChangedHandler += value; }
            remove { runRateChangedHandler -= value; }
        }
        public double U_StockTime
        {
            get { return _u_StockTime; }
            set
            {
                // Assigning the stored value again, such as 1.5 over 1.5, neither sets NeedUpdate
                // nor raises the event.
                if (_u_StockTime != value)
                {
                    _u_StockTime = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    // Handlers run after the field and NeedUpdate are set, so they read the new
                    // value. With RaiseEvents false, the value still changes but nobody is
                    // notified.
                    if (runRateChangedHandler != null && RaiseEvents) runRateChangedHandler(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler U_RunRateChanged
        {
            add { hasCyclesChangedHandler += value; }
            remove { hasCyclesChangedHandler -= value; }
        }
        /// <summary>
        /// The attribute pairs the codes 1 through 9 with the listed strings, position by position.
        /// </summary>
        [EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
        public RateType U_RunRate
        {
            get { return _u_RunRate; }
            set
            {
                if (_u_RunRate != value)
                {
                    _u_RunRate = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if (hasCyclesChangedHandler != null && RaiseEvents) hasCyclesChangedHandler(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler HasCyclesChanged
        {
            add { hasCyclesUpdatedHandler += value; }
            remove { hasCyclesUpdatedHandler -= value; }
        }
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_HasCycles
        {
            get { return _u_HasCycles; }
            set
            {
                if (_u_HasCycles != value)
                {
                    _u_HasCycles = value;
                    // Unlike the other two setters, this one never sets NeedUpdate, even when
                    // RaiseEvents is true.
                    if (hasCyclesUpdatedHandler != null && RaiseEvents) hasCyclesUpdatedHandler(this, EventArgs.Empty);
                }
            }
        }
        #endregion

    }
}
