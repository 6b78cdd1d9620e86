/*
 * Stores three string values on a child-bean class. Each setter ignores an unchanged value;
 * otherwise it stores it and, only when RaiseEvents is true, sets NeedUpdate and raises that
 * property's own change event. The field is written before RaiseEvents is checked, so with
 * RaiseEvents off values still change but nothing is flagged or raised.
 */
using CylaLia.ProcessForce.API.Core;

using System.Collections.Concurrent;
using System.Collections.Generic;
using System;
using System.Collections;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    /// <summary>
    /// Auto generated object of ResourcesAccountingAccounts
    /// </summary>
    internal partial class ResourcesAccountingAccounts : ChildBeans, IResourcesAccountingAccounts, IUDOChildBean, IEnumerable<IResourcesAccountingAccounts>, IEnumerable
    {
        /// <summary>
        /// Raised after the new value is stored, so handlers reading U_SetupTFOA already see it.
        /// </summary>
        public event EventHandler U_SetupTFOAChanged;
        public string U_SetupTFOA
        {
            get
            {
                return _u_SetupTFOA;
            }
            set
            {
                // String inequality compares text by value, so assigning the same text, or null
                // over null, changes nothing and raises no event.
                if (_u_SetupTFOA != value)
                {
                    _u_SetupTFOA = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) U_SetupTFOAChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_SetupTVOAChanged;
        public string U_SetupTVOA
        {
            get
            {
                return _u_SetupTVOA;
            }
            set
            {
                if (_u_SetupTVOA != value)
                {
                    _u_SetupTVOA = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) U_SetupTVOAChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_RunTAChanged;
        public string U_RunTA
        {
            get
            {
                return _u_RunTA;
            }
            set
            {
                if (_u_RunTA != value)
                {
                    _u_RunTA = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (RaiseEvents) U_RunTAChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
