/*
 * Stores an ingredient template's code, name and PFDB version strings and tells subscribers when
 * one of them changes. Each setter stores a differing value, then calls only its own event, and
 * only if a handler is attached and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using System.Dynamic;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class IngredientTemplate : UDOBean, IIngredientTemplate
    {
        /// <summary>
        /// The custom add and remove accessors below combine handlers into these private delegates,
        /// so each property's setter can invoke them directly.
        /// </summary>
        private EventHandler codeChanged;
        private EventHandler nameChanged;
        private EventHandler pfdbVersionChanged;
        #region Properties
        public event EventHandler U_PFDBVersionChanged
        {
            add { pfdbVersionChanged += value; }
            remove { pfdbVersionChanged -= value; }
        }
        public string U_PFDBVersion
        {
            get { return _u_PFDBVersion; }
            // Strings compare by value, so assigning the same text again, or null over null,
            // raises nothing. With RaiseEvents false the new value is still stored, just without
            // notification.
            set { if (_u_PFDBVersion != value) { _u_PFDBVersion = value; if (pfdbVersionChanged != null && RaiseEvents) pfdbVersionChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler U_CodeChanged
        {
            add { codeChanged += value; }
            remove { codeChanged -= value; }
        }
        public string U_Code
        {
            get { return _u_Code; }
            set { if (_u_Code != value) { _u_Code = value; if (codeChanged != null && RaiseEvents) codeChanged(this, EventArgs.Empty); } }
        }

        public event EventHandler U_NameChanged
        {
            add { nameChanged += value; }
            remove { nameChanged -= value; }
        }
        public string U_Name
        {
            get { return _u_Name; }
            set { if (_u_Name != value) { _u_Name = value; if (nameChanged != null && RaiseEvents) nameChanged(this, EventArgs.Empty); } }
        }
        #endregion Properties
    }
}
