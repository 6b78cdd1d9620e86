/*
 * Holds three variable-overhead cost values as double properties, each paired with a change event
 * whose handlers are kept in a backing delegate field. Each setter ignores an assignment equal to
 * the stored value. Otherwise it stores the value and, only while RaiseEvents is true, sets
 * NeedUpdate and then invokes the matching handlers with empty arguments. When RaiseEvents is
 * false, the value still changes but nothing is marked or notified.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    using CylaLia.ProcessForce.API.Core;

    internal partial class ResourceCostingCosts : ChildBeans, IResourceCostingCosts
    {
        /// <summary>
        /// Subscriptions accumulate in aggh, which only the U_VarOHPrctCost setter invokes.
        /// </summary>
        public event System.EventHandler U_VarOHPrctCostChanged
        {
            add
            {
                aggh += value;
            }
            remove
            {
                aggh -= value;
            }
        }

        public double U_VarOHPrctCost
        {
            get { return _u_VarOHPrctCost; }
            set
            {
                // The exact equality check means assigning 5.0 over a stored 5.0 neither sets
                // NeedUpdate nor fires the event.
                if (_u_VarOHPrctCost != value)
                {
                    _u_VarOHPrctCost = value;
                    if (RaiseEvents)
                    {
                        // NeedUpdate is set before the handlers run, so a handler already sees it
                        // as true.
                        NeedUpdate = true;
                    }

                    if (aggh != null && RaiseEvents)
                    {
                        aggh(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// aggi collects the handlers that the U_VarOHOther setter invokes.
        /// </summary>
        public event System.EventHandler U_VarOHOtherChanged
        {
            add
            {
                aggi += value;
            }
            remove
            {
                aggi -= value;
            }
        }

        public double U_VarOHOther
        {
            get { return _u_VarOHOther; }
            set
            {
                if (_u_VarOHOther != value)
                {
                    _u_VarOHOther = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    if (aggi != null && RaiseEvents)
                    {
                        aggi(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event System.EventHandler U_VarOHSubTotalChanged
        {
            add
            {
                subTotalChangedHandler += value;
            }
            remove
            {
                subTotalChangedHandler -= value;
            }
        }

        public double U_VarOHSubTotal
        {
            get { return _u_VarOHSubTotal; }
            set
            {
                if (_u_VarOHSubTotal != value)
                {
                    _u_VarOHSubTotal = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }

                    // The null check skips invocation when no handler has subscribed.
                    if (subTotalChangedHandler != null && RaiseEvents)
                    {
                        subTotalChangedHandler(this, System.EventArgs.Empty);
                    }
                }
            }
        }
    }
}
