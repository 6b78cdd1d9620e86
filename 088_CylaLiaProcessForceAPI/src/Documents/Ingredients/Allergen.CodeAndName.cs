/*
 * Holds the allergen's code, name and version fields as strings, with one change event per field;
 * each setter stores a new value and then notifies subscribers, unless RaiseEvents is false.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class Allergen : CylaLia.ProcessForce.API.Core.UDOBean, IAllergen
    {
        #region UDFs UDT
        public string U_PFDBVersion
        {
            get { return _u_PFDBVersion; }
            set
            {
                // String != compares by value, so assigning an equal string, or null over null,
                // changes nothing and raises no event.
                if (_u_PFDBVersion != value)
                {
                    _u_PFDBVersion = value;
                    // The event fires after the field is updated, so handlers read the new value;
                    // with RaiseEvents false the change is stored silently.
                    if (U_PFDBVersionChanged != null && RaiseEvents) U_PFDBVersionChanged(this, global::System.EventArgs.Empty);
                }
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
                    if (U_CodeChanged != null && RaiseEvents) U_CodeChanged(this, global::System.EventArgs.Empty);
                }
            }
        }
        public string U_Name
        {
            get { return _u_Name; }
            set
            {
                if (_u_Name != value)
                {
                    _u_Name = value;
                    if (U_NameChanged != null && RaiseEvents) U_NameChanged(this, global::System.EventArgs.Empty);
                }
            }
        }
        #endregion
        #region UDF Events
        /// <summary>
        /// Each event is raised with EventArgs.Empty, and only by its own property's setter.
        /// </summary>
        public event global::System.EventHandler U_PFDBVersionChanged;
        public event global::System.EventHandler U_CodeChanged;
        public event global::System.EventHandler U_NameChanged;
        #endregion
    }
}
