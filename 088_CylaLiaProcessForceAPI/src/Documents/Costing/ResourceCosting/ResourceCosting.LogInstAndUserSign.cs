/*
 * Exposes three properties whose setters store a new value and notify subscribers through matching
 * change events, skipping notification when the value is unchanged or RaiseEvents is false.
 */
using CylaLia.Core;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Dynamic;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal partial class ResourceCosting : UDOBean, IResourceCosting
    {
        public event EventHandler LogInstChanged { add { aggr += value; } remove { aggr -= value; } }
        /// <summary>
        /// Assigning the current value returns before storing, so repeated assignments never raise
        /// LogInstChanged.
        /// </summary>
        public int LogInst { get => _logInst; set { if (_logInst == value) return; _logInst = value; if (aggr != null && RaiseEvents) aggr(this, EventArgs.Empty); } }

        public event EventHandler UserSignChanged { add { aggs += value; } remove { aggs -= value; } }

        public int UserSign { get => _userSign; set { if (_userSign == value) return; _userSign = value; if (aggs != null && RaiseEvents) aggs(this, EventArgs.Empty); } }

        public event EventHandler TransferedChanged { add { aggt += value; } remove { aggt -= value; } }

        /// <summary>
        /// String equality compares contents, so assigning an equal string raises no event.
        /// </summary>
        public string Transfered { get => _transfered; set { if (_transfered == value) return; _transfered = value; if (aggt != null && RaiseEvents) aggt(this, EventArgs.Empty); } }
    }
}
