/*
 * Holds the Object, LogInst and UserSign values; each setter stores a new value and raises that
 * property's change event only when the value differs and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Model;
using PostSharp.Patterns.Contracts;


namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    internal partial class ResourcesAccounting : UDOBean, IResourcesAccounting
    {
        public event EventHandler ObjectChanged { add { objectChanged += value; } remove { objectChanged -= value; } }
        /// <summary>
        /// Assigning an equal value does nothing and raises no event; the null check skips the call
        /// when no handler is attached.
        /// </summary>
        public string Object { get { return _object; } set { if (_object != value) { _object = value; if (this.objectChanged != null && this.RaiseEvents) this.objectChanged(this, EventArgs.Empty); } } }
        public event EventHandler LogInstChanged { add { logInstChanged += value; } remove { logInstChanged -= value; } }
        public int LogInst { get { return _logInst; } set { if (_logInst != value) { _logInst = value; if (this.logInstChanged != null && this.RaiseEvents) this.logInstChanged(this, EventArgs.Empty); } } }
        public event EventHandler UserSignChanged { add { agcr += value; } remove { agcr -= value; } }
        /// <summary>
        /// Raises through agcr, the delegate that UserSignChanged adds handlers to and removes them
        /// from.
        /// </summary>
        public int UserSign { get { return _userSign; } set { if (_userSign != value) { _userSign = value; if (this.agcr != null && this.RaiseEvents) this.agcr(this, EventArgs.Empty); } } }

    }
}
