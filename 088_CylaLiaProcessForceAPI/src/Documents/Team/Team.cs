/*
 * Holds a team's Code and Name; each setter stores a differing value and then raises its change
 * event if a handler is attached and RaiseEvents is true.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Team
{
    [RequireLicence(RequiredLicenceType.ProccessForce)]
    internal partial class Team : UDOBean, ITeam
    {
        #region Private Properties

        private int _docEntry;

        private int _logInst;

        private int _userSign;

        private int _u_TeamChargehandId;

        #endregion Private Properties

        #region Events

        public event System.EventHandler CodeChanged;

        public event System.EventHandler NameChanged;

        #endregion Events
            
        #region Public Properties

        public string Code
        {
            get => _code;
            set
            {
                // String != compares ordinally, so setting an equal value raises nothing, while
                // "A" to "a" counts as a change.
                if (_code != value)
                {
                    _code = value;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    // With RaiseEvents false the new Name is still stored; handlers run after the
                    // store, so they read it.
                    if (NameChanged != null && RaiseEvents)
                        NameChanged(this, System.EventArgs.Empty);
                }
            }
        }

        #endregion Public Properties
    }
}
