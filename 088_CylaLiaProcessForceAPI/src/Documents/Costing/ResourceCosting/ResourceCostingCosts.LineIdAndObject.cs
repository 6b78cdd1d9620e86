/*
 * Holds three change-tracked properties; each setter stores a new value only when it differs, and
 * when RaiseEvents is true it sets NeedUpdate and raises that property's own changed event.
 */
using System;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal partial class ResourceCostingCosts : ChildBeans, IResourceCostingCosts
    {
        /// <summary>
        /// Handlers are kept in agfv, which the LineId setter invokes.
        /// </summary>
        public event EventHandler LineIdChanged
        {
            add { agfv += value; }
            remove { agfv -= value; }
        }
        public int LineId
        {
            get { return _lineId; }
            set
            {
                // Assigning the same value does nothing, so no dirty flag is set and no event is
                // raised.
                if (_lineId != value)
                {
                    _lineId = value;
                    // With RaiseEvents false the value still changes, but NeedUpdate is left as it
                    // was and no handler runs.
                    if (RaiseEvents)
                        NeedUpdate = true;

                    if (agfv != null && RaiseEvents)
                        agfv(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler ObjectChanged
        {
            add { agfw += value; }
            remove { agfw -= value; }
        }
        public string Object
        {
            get { return _object; }
            set
            {
                // String != compares contents, so assigning a separate string with equal text is
                // not treated as a change.
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents)
                        NeedUpdate = true;

                    // The null check skips invocation when no handler has been added.
                    if (agfw != null && RaiseEvents)
                        agfw(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler LogInstChanged
        {
            add { agfx += value; }
            remove { agfx -= value; }
        }
        public int LogInst
        {
            get { return _logInst; }
            set
            {
                // Same pattern as LineId, using agfx for the handlers.
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents)
                        NeedUpdate = true;

                    if (agfx != null && RaiseEvents)
                        agfx(this, EventArgs.Empty);
                }
            }
        }
    }
}
