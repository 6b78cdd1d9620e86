/*
 * Holds two version strings and a list of account CFL identifiers for this object. Each version
 * setter stores only a differing value, then raises its matching change event when RaiseEvents is
 * set and a handler is attached.
 */
using CylaLia.Core.DI;
using CylaLia.Core.UI.Menu;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using SAPbobsCOM;
using SAPbouiCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    internal partial class ResourcesAccounting : UDOBean, IResourcesAccounting
    {
        #region Properties

        /// <summary>
        /// Subscriptions go straight into the agcy delegate, which the U_PFVersion setter invokes.
        /// </summary>
        public event EventHandler U_PFVersionChanged
        {
            add { agcy += value; }
            remove { agcy -= value; }
        }

        public string U_PFVersion
        {
            get => _u_PFVersion; set
            {
                // Assigning an equal string does nothing, so no event fires.
                if (_u_PFVersion != value)
                {
                    // Stored before invoking, so handlers read the new value.
                    _u_PFVersion = value;
                    // With RaiseEvents false the value still changes silently.
                    if (agcy != null && RaiseEvents)
                        agcy.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_PFDBVersionChanged
        {
            add { ChangeHandler15 += value; }
            remove { ChangeHandler15 -= value; }
        }

        /// <summary>
        /// Same pattern as U_PFVersion, notifying through ChangeHandler15.
        /// </summary>
        public string U_PFDBVersion
        {
            get => _u_PFDBVersion; set
            {
                if (_u_PFDBVersion != value)
                {
                    _u_PFDBVersion = value;
                    if (ChangeHandler15 != null && RaiseEvents)
                        ChangeHandler15.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Has no change event; setting it notifies nobody.
        /// </summary>
        public List<string> AccountCFLIdList { get; set; }

        #endregion Properties
    }
}
