/*
 * Holds the U_PFDBVersion, U_Code and U_Name strings, each paired with a change event. A setter
 * stores a new value only when it differs from the current one. It then notifies that property's
 * subscribers, if any are attached and RaiseEvents is true.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System;
using CylaLia.ProcessForce.API.Documents.Ingredients;
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientDailyValueMasterData : UDOBean, IIngredientDailyValueMasterData
    {
		public event EventHandler U_PFDBVersionChanged
        {
            // Handlers are combined into one delegate, and removing a handler that was never added
            // leaves it unchanged.
            add { extraEventHandler13 += value; }
            remove { extraEventHandler13 -= value; }
        }
        public string U_PFDBVersion
        {
            get { return _u_PFDBVersion; }
            set
            {
                // String equality is ordinal, so assigning the same text again, or null over null,
                // raises nothing, while a case-only change does.
                if(_u_PFDBVersion != value)
                {
                    _u_PFDBVersion = value;
                    // The delegate is null with no subscribers, and when RaiseEvents is false the
                    // value still changes silently.
                    if (extraEventHandler13 != null && RaiseEvents)
				        extraEventHandler13(this, EventArgs.Empty);
                }
            }
        }
		
		public event EventHandler U_CodeChanged
        {
            add { codeChanged += value; }
            remove { codeChanged -= value; }
        }
        public string U_Code
        {
            get { return _u_Code; }
            set
            {
                if(_u_Code != value)
                {
                    _u_Code = value;
                    if (codeChanged != null && RaiseEvents)
				        codeChanged(this, EventArgs.Empty);
                }
            }
        }
		
		public event EventHandler U_NameChanged
        {
            add { extraEventHandler15 += value; }
            remove { extraEventHandler15 -= value; }
        }
        public string U_Name
        {
            get { return _u_Name; }
            set
            {
                if(_u_Name != value)
                {
                    _u_Name = value;
                    // The event fires after the field is stored, so handlers reading U_Name see
                    // the new value.
                    if (extraEventHandler15 != null && RaiseEvents)
				        extraEventHandler15(this, EventArgs.Empty);
                }
            }
        }
    }
}
