/*
 * Stores a code and a name; each setter saves a new value only when it differs from the current
 * one, then raises that property's change event if a handler is attached and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    [RequireLicence(RequiredLicenceType.ProcessForceEssentials)]
    internal partial class ItemPhrase : UDOBean, IItemPhrase, IDisposable
    {
        private int _docEntry;
        private int _logInst;
        private int _userSign;

        public string Code
        {
            get
            {
                return _code;

            }
            set
            {
                // String inequality compares contents, so assigning an equal string, even a
                // different instance, changes nothing and fires no event.
                if (_code != value)
                {
                    _code = value;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }

            }
        }

        public string Name
        {
            get
            {
                return _name;

            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    // Without the null check, raising an event that has no subscribers would
                    // throw.
                    if (NameChanged != null && RaiseEvents)
                        NameChanged(this, EventArgs.Empty);
                }

            }
        }

        public event EventHandler CodeChanged;

        public event EventHandler NameChanged;
    }
}
