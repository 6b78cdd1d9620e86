/*
 * Adds three yes/no flags (MSDS, purchase orders and returns) to the item classification, each
 * with a change event. The events keep their handlers in the class's spare event handler fields.
 * Each setter invokes the matching field after it stores the new value, so listeners read the
 * updated value. Assigning the value a flag already holds raises nothing.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemClassification
{
    internal partial class ItemClassification : UDOBean, IItemClassification
    {
        #region Events

        /// <summary>
        /// Subscribing here adds the handler to spareEventHandler19, which in this file only the
        /// U_MSDS setter invokes.
        /// </summary>
        public event EventHandler U_MSDSChanged
        {
            add { spareEventHandler19 += value; }
            remove { spareEventHandler19 -= value; }
        }

        public event EventHandler U_PurOrdersChanged
        {
            add { spareEventHandler20 += value; }
            remove { spareEventHandler20 -= value; }
        }

        public event EventHandler U_ReturnsChanged
        {
            add { spareEventHandler21 += value; }
            remove { spareEventHandler21 -= value; }
        }

        #endregion Events

        #region Properties

        /// <summary>
        /// Returns MSDS.
        /// </summary>
        [EnumType(new int[] { (int)YesNoType.Yes, (int)YesNoType.No }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_MSDS
        {
            get
            {
                return msdsValue;
            }
            set
            {
                // For example, setting U_MSDS to Yes twice in a row fires the event at most once.
                if (msdsValue != value)
                {
                    msdsValue = value;

                    // The null check skips the call when nobody has subscribed; when RaiseEvents
                    // is false the value still changes but no event fires.
                    if (spareEventHandler19 != null && RaiseEvents)
                        spareEventHandler19(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// PurOrders.
        /// </summary>
        [EnumType(new int[] { (int)YesNoType.Yes, (int)YesNoType.No }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_PurOrders
        {
            get
            {
                return _u_PurOrders;
            }
            set
            {
                if (_u_PurOrders != value)
                {
                    _u_PurOrders = value;

                    if (spareEventHandler20 != null && RaiseEvents)
                        spareEventHandler20(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Returns flag.
        /// </summary>
        [EnumType(new int[] { (int)YesNoType.Yes, (int)YesNoType.No }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Returns
        {
            get
            {
                return _u_Returns;
            }
            set
            {
                if (_u_Returns != value)
                {
                    _u_Returns = value;

                    // This follows the same pattern as U_MSDS, with spareEventHandler21 holding
                    // the U_ReturnsChanged handlers.
                    if (spareEventHandler21 != null && RaiseEvents)
                        spareEventHandler21(this, EventArgs.Empty);
                }
            }
        }

        #endregion Properties
    }
}
