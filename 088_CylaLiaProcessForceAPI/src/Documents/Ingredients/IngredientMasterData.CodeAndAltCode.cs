/*
 * Holds version and code strings of ingredient master data as change-notifying properties. Each
 * setter compares the new value with its backing field, stores it only when it differs, and then
 * invokes a reserved handler delegate if one is attached and RaiseEvents is true. The event
 * accessors add and remove subscribers directly on those delegates, so event subscriptions and
 * property setters share one handler list.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class IngredientMasterData : UDOBean, IIngredientMasterData
    {
        #region Events


        /// <summary>
        /// Handlers added here are invoked by the U_PFDBVersion setter.
        /// </summary>
        public event System.EventHandler U_PFDBVersionChanged
        {
            add { reservedEventHandler13 += value; }
            remove { reservedEventHandler13 -= value; }
        }

        /// <summary>
        /// Handlers added here are invoked by the U_Code setter.
        /// </summary>
        public event System.EventHandler U_CodeChanged
        {
            add { reservedEventHandler14 += value; }
            remove { reservedEventHandler14 -= value; }
        }

        public event System.EventHandler U_NameChanged
        {
            add { reservedEventHandler15 += value; }
            remove { reservedEventHandler15 -= value; }
        }

        #endregion Events


        #region Properties

        public string U_PFDBVersion
                    {
            get { return _u_PFDBVersion; }
            set
                            {
                // String inequality compares by value, so assigning an equal string, or null over
                // null, stores nothing and raises no event.
                if (_u_PFDBVersion != value)
                                    {
                    _u_PFDBVersion = value;
                    // The event fires after the field is updated, so handlers reading the property
                    // see the new value; with RaiseEvents false the value still changes, silently.
                    if (reservedEventHandler13 != null && RaiseEvents) reservedEventHandler13(this, System.EventArgs.Empty);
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
                    if (reservedEventHandler14 != null && RaiseEvents) reservedEventHandler14(this, System.EventArgs.Empty);
                }
            }
        }

        public string U_AltCode
                    {
            get { return _u_AltCode; }
            set
                            {
                if (_u_AltCode != value)
                                    {
                    _u_AltCode = value;
                    if (reservedEventHandler15 != null && RaiseEvents) reservedEventHandler15(this, System.EventArgs.Empty);
                }
            }
        }
        #endregion Properties
}
}
