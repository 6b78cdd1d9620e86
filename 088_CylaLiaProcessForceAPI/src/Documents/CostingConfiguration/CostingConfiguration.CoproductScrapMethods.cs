/*
 * Holds three string settings of the costing configuration, each paired with a change event. Each
 * setter stores a value only when it differs from the current one by ordinal string comparison, so
 * assigning the same value again raises nothing. Notification is skipped while RaiseEvents is
 * false or no handler is attached.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.CostingConfiguration;
using CylaLia.ProcessForce.API.Exceptions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.CostingConfiguration
{
    internal partial class CostingConfiguration : UDOBean, ICostingConfiguration
    {
        /// <summary>
        /// Subscriptions go onto spareHandlerSixteen, which the U_CAMCoPrd setter invokes; the
        /// other two events pair the same way with spareHandlerSeventeen and spareHandlerEighteen.
        /// </summary>
        public event EventHandler U_CAMCoPrdChanged
        {
            add { spareHandlerSixteen += value; }
            remove { spareHandlerSixteen -= value; }
        }

        public string U_CAMCoPrd
        {
            get => _u_CAMCoPrd;
            set
            {
                if (_u_CAMCoPrd != value)
                {
                    _u_CAMCoPrd = value;
                    // The field is updated before handlers run, so a handler reading U_CAMCoPrd
                    // sees the new value; with RaiseEvents off the change is kept silently.
                    if (spareHandlerSixteen != null && RaiseEvents) spareHandlerSixteen(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_CAMRUScrChanged
        {
            add { spareHandlerSeventeen += value; }
            remove { spareHandlerSeventeen -= value; }
        }

        public string U_CAMRUScr
        {
            get => _u_CAMRUScr;
            set
            {
                if (_u_CAMRUScr != value)
                {
                    _u_CAMRUScr = value;
                    if (spareHandlerSeventeen != null && RaiseEvents) spareHandlerSeventeen(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_CAMNUScrChanged
        {
            add { spareHandlerEighteen += value; }
            remove { spareHandlerEighteen -= value; }
        }

        public string U_CAMNUScr
        {
            get => _u_CAMNUScr;
            set
            {
                if (_u_CAMNUScr != value)
                {
                    _u_CAMNUScr = value;
                    if (spareHandlerEighteen != null && RaiseEvents) spareHandlerEighteen(this, EventArgs.Empty);
                }
            }
        }
    }
}
