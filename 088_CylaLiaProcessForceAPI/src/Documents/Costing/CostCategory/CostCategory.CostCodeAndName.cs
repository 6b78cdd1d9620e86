/*
 * Stores three string values of a cost category (a database version, a cost code and a cost name)
 * and reports each change through its own event. Each event's add and remove accessors forward
 * subscribers into a private delegate, and each setter writes its backing field before invoking
 * that delegate. The RaiseEvents flag is checked by all three setters, so clearing it lets values
 * be set without notifying subscribers.
 */
#pragma warning disable 109

using System;


using CylaLia.ProcessForce.API.Core;



namespace CylaLia.ProcessForce.API.Documents.Costing.CostCategory
{
    internal partial class CostCategory : UDOBean, ICostCategory
    {




        #region U_PFDBVersion





        /// <summary>
        /// Custom accessors attach subscribers to the same delegate that the setter below invokes.
        /// </summary>
        public event EventHandler U_PFDBVersionChanged
        {
            add
            {
                PfdbVersionChangedHandler += value;
            }

            remove
            {
                PfdbVersionChangedHandler -= value;
            }
        }

        public string U_PFDBVersion
        {
            get
            {
                return _u_PFDBVersion;
            }

            set
            {
                // String != compares by value, so assigning an equal string raises nothing, while
                // null versus empty counts as a change.
                if (_u_PFDBVersion != value)
                {
                    _u_PFDBVersion = value;

                    // The field is already updated here, so with RaiseEvents false the value still
                    // changes, just silently.
                    if (PfdbVersionChangedHandler != null && RaiseEvents)
                        PfdbVersionChangedHandler(this, EventArgs.Empty);

                }

            }
        }

        #endregion

        #region U_CostCode





        public event EventHandler U_CostCodeChanged
        {
            add
            {
                CostCodeChangedHandler += value;
            }

            remove
            {
                CostCodeChangedHandler -= value;
            }
        }

        public string U_CostCode
        {
            get
            {
                return _u_CostCode;
            }

            set
            {
                // Same rule as the version: an equal code is ignored.
                if (_u_CostCode != value)
                {
                    _u_CostCode = value;

                    if (CostCodeChangedHandler != null && RaiseEvents)
                        CostCodeChangedHandler(this, EventArgs.Empty);

                }

            }
        }

        #endregion

        #region U_CostName





        public event EventHandler U_CostNameChanged
        {
            add
            {
                CostNameChangedHandler += value;
            }

            remove
            {
                CostNameChangedHandler -= value;
            }
        }

        public string U_CostName
        {
            get
            {
                return _u_CostName;
            }

            set
            {
                // Same check for the name.
                if (_u_CostName != value)
                {
                    _u_CostName = value;

                    if (CostNameChangedHandler != null && RaiseEvents)
                        CostNameChangedHandler(this, EventArgs.Empty);

                }

            }
        }

        #endregion

    }
}
