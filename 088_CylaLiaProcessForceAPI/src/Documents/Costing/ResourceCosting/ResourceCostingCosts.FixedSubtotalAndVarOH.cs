/*
 * Stores three overhead figures for a resource costing cost line: the fixed overhead subtotal,
 * variable overhead and variable overhead percent. Each public event keeps its handlers in a
 * private delegate field, and the matching setter invokes that field. A setter acts only when the
 * value actually changes.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting {
    internal partial class ResourceCostingCosts : ChildBeans, IResourceCostingCosts {
        public event EventHandler U_FixOHSubTotalChanged {
            add { agge += value; }
            remove { agge -= value; }
        }

        public double U_FixOHSubTotal {
            get { return _u_FixOHSubTotal; }
            set {
                // Exact double comparison: assigning an equal value leaves NeedUpdate untouched
                // and fires no event.
                if (_u_FixOHSubTotal != value) {
                    _u_FixOHSubTotal = value;
                    // When RaiseEvents is false the new value is still stored, but NeedUpdate
                    // keeps its old state and no handler runs.
                    if (this.RaiseEvents) {
                        this.NeedUpdate = true;
                    }
                    // The null check skips the call when no handler is subscribed.
                    if (agge != null && this.RaiseEvents)
                        agge(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_VarOHChanged {
            add { varOHChanged += value; }
            remove { varOHChanged -= value; }
        }

        public double U_VarOH {
            get { return _u_VarOH; }
            set {
                if (_u_VarOH != value) {
                    _u_VarOH = value;
                    if (this.RaiseEvents) {
                        this.NeedUpdate = true;
                    }
                    // The same rules as the fixed overhead setter apply here.
                    if (varOHChanged != null && this.RaiseEvents)
                        varOHChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_VarOHPrctChanged {
            add { aggg += value; }
            remove { aggg -= value; }
        }

        public double U_VarOHPrct {
            get { return _u_VarOHPrct; }
            set {
                if (_u_VarOHPrct != value) {
                    _u_VarOHPrct = value;
                    if (this.RaiseEvents) {
                        this.NeedUpdate = true;
                    }
                    // The same rules apply for the percent value.
                    if (aggg != null && this.RaiseEvents)
                        aggg(this, EventArgs.Empty);
                }
            }
        }
    }
}
