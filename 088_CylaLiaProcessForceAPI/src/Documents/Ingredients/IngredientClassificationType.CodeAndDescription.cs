/*
 * Adds three string properties to IngredientClassificationType, each paired with a change event.
 * Every event stores its subscribers in a private delegate field through explicit add and remove
 * accessors. The matching setter reads that field, so a value change notifies only handlers added
 * through that event, and only while RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class IngredientClassificationType : UDOBean, IIngredientClassificationType
    {
        /// <summary>
        /// Subscriber lists for the events below; each stays null until a handler is added.
        /// </summary>
        private System.EventHandler codeChangedHandler2;
        private System.EventHandler nameChangedHandler2;
        private System.EventHandler pfdbVersionChangedHandler;
        public event System.EventHandler U_PFDBVersionChanged
        {
            add
            {
                pfdbVersionChangedHandler += value;
            }
            remove
            {
                pfdbVersionChangedHandler -= value;
            }
        }

        public string U_PFDBVersion
        {
            get { return _u_PFDBVersion; }
            set
            {
                // The string compare is by value, so assigning an equal value, or null over null,
                // changes nothing and raises no event.
                if (_u_PFDBVersion != value)
                {
                    _u_PFDBVersion = value;
                    // The handler runs after the store, so it sees the new value; with RaiseEvents
                    // false the value still changes silently.
                    if (pfdbVersionChangedHandler != null && RaiseEvents) pfdbVersionChangedHandler(this, System.EventArgs.Empty);
                };

            }
        }

        public event System.EventHandler U_CodeChanged
        {
            add
            {
                codeChangedHandler2 += value;
            }
            remove
            {
                codeChangedHandler2 -= value;
            }
        }

        public string U_Code
        {
            get { return _u_Code; }
            set
            {
                if (_u_Code != value)
                {
                    _u_Code = value;
                    // Same order as above: store first, then notify U_CodeChanged subscribers.
                    if (codeChangedHandler2 != null && RaiseEvents) codeChangedHandler2(this, System.EventArgs.Empty);
                };

            }
        }

        public event System.EventHandler U_NameChanged
        {
            add
            {
                nameChangedHandler2 += value;
            }
            remove
            {
                nameChangedHandler2 -= value;
            }
        }

        /// <summary>
        /// U_Desc reads and writes _u_Name, and its changes are reported through U_NameChanged.
        /// </summary>
        public string U_Desc
        {
            get { return _u_Name; }
            set
            {
                if (_u_Name != value)
                {
                    _u_Name = value;
                    if (nameChangedHandler2 != null && RaiseEvents) nameChangedHandler2(this, System.EventArgs.Empty);
                };

            }
        }

    }

}
