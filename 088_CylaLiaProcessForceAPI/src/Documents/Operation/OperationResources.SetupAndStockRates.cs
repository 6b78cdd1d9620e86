/*
 * Tracks three change-notifying values of an operation resource: a resource code and two rate
 * types, one for setup and one for stock. Each setter ignores an assignment equal to the current
 * value. On a real change it stores the value and, only while RaiseEvents is true, sets NeedUpdate
 * and invokes the matching handler. Subscribers attach through the three events, whose accessors
 * write the private delegate fields that the setters call.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal partial class OperationResources : ChildBeans, IOperationResources
    {
        /// <summary>
        /// Backing delegates for the events below; each stays null until a handler is added, which
        /// is why the setters test for null before invoking.
        /// </summary>
        private EventHandler oprRscCodeChangedHandler;
        private EventHandler setupRateChangedHandler;
        private EventHandler stockRateChangedHandler;
        public int U_OprRscCode
        {
            get { return _u_OprRscCode; }
            set
            {
                // Assigning the value already held, such as 5 over 5, neither marks NeedUpdate nor
                // raises the event.
                if (_u_OprRscCode != value)
                {
                    _u_OprRscCode = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if(this.oprRscCodeChangedHandler != null&& RaiseEvents)this.oprRscCodeChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Pairs each integer with the code at the same position, so 4 goes with "SPP".
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(new int[9] { 1, 2, 3, 4, 5, 6, 7,8,9 }, new string[9] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
        public RateType U_SetupRate
        {
            get { return _u_SetupRate; }
            set
            {
                if (_u_SetupRate != value)
                {
                    _u_SetupRate = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if(this.setupRateChangedHandler != null && RaiseEvents)this.setupRateChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Uses the same nine-value mapping as U_SetupRate.
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(new int[9] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[9] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
        public RateType U_StockRate
        {
            get { return _u_StockRate; }
            set
            {
                if (_u_StockRate != value)
                {
                    _u_StockRate = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if(this.stockRateChangedHandler != null && RaiseEvents)this.stockRateChangedHandler(this, EventArgs.Empty);
                }
            }
        }
		
		/// <summary>
		/// Custom accessors keep the delegate in a field that the setter can test and call
		/// directly.
		/// </summary>
		public event EventHandler U_OprRscCodeChanged
		{
			add { oprRscCodeChangedHandler += value; }
			remove { oprRscCodeChangedHandler -= value; }
		}

		public event EventHandler U_SetupRateChanged
		{
			add { setupRateChangedHandler += value; }
			remove { setupRateChangedHandler -= value; }
		}

		public event EventHandler U_StockRateChanged
		{
			add { stockRateChangedHandler += value; }
			remove { stockRateChangedHandler -= value; }
		}
	}
}
