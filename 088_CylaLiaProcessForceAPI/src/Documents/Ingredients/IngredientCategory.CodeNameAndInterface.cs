/*
 * Adds change-notifying string properties for code, name and PFDB version to the ingredient
 * category bean. Each setter writes its backing field only when the new value differs, then calls
 * its private handler if any subscriber exists and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;



namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    #region IIngredientCategory
    public partial interface IIngredientCategory : IUDOBean
    {
    }
    #endregion

    internal partial class IngredientCategory : UDOBean, IIngredientCategory
    {
        /// <summary>
        /// Explicit delegate fields back the custom event accessors, so the setters can test them
        /// for null and invoke them directly.
        /// </summary>
        private EventHandler codeChangedHandler;
        private EventHandler nameChangedHandler;
        private EventHandler pfdbVersionChangedHandler;
        #region PFDBVersion
        public event EventHandler U_PFDBVersionChanged
        {
            add { pfdbVersionChangedHandler += value; }
            remove { pfdbVersionChangedHandler -= value; }
        }

        public string U_PFDBVersion
        {
            get { return _u_PFDBVersion; }
            set
            {
                // String equality is by value, so assigning an equal string, or null over null,
                // changes nothing and raises no event.
                if (_u_PFDBVersion != value)
                {
                    _u_PFDBVersion = value;
                    // With RaiseEvents false the value is still stored, but subscribers are not
                    // told about the change.
                    if (pfdbVersionChangedHandler != null && RaiseEvents)
                    {
                        pfdbVersionChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion

        #region Code
        public event EventHandler U_CodeChanged
        {
            add { codeChangedHandler += value; }
            remove { codeChangedHandler -= value; }
        }

        public string U_Code
        {
            get { return _u_Code; }
            set
            {
                // Same guard as the version setter: an unchanged code produces no notification.
                if (_u_Code != value)
                {
                    _u_Code = value;
                    if (codeChangedHandler != null && RaiseEvents)
                    {
                        codeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion

        #region Name
        public event EventHandler U_NameChanged
        {
            add { nameChangedHandler += value; }
            remove { nameChangedHandler -= value; }
        }

        public string U_Name
        {
            get { return _u_Name; }
            set
            {
                if (_u_Name != value)
                {
                    _u_Name = value;
                    // The field is updated before the handler runs, so handlers reading U_Name see
                    // the new value.
                    if (nameChangedHandler != null && RaiseEvents)
                    {
                        nameChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion
    }
}
