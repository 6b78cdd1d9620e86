/*
 * Stores a code and a name for a resource costing object. Each setter raises its own change event,
 * but only when the value actually changes and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    internal partial class ResourceCosting : CylaLia.ProcessForce.API.Core.UDOBean, IResourceCosting
    {




        public event EventHandler CodeChanged;

        public string Code { get => _code;
            set
            {
                // String inequality compares by value, so assigning an equal string fires no
                // event.
                if (_code != value)
                {
                    _code = value;
                    // With RaiseEvents false the value still changes, just silently; the null
                    // check skips raising when nobody subscribed.
                    if (CodeChanged != null && RaiseEvents)
                    {
                        CodeChanged(this, EventArgs.Empty);
                    }
                }

            }
        }

        public event EventHandler NameChanged;

        public string Name { get => _name;
            set
            {
                // Same rule as Code: no event when the value is equal.
                if (_name != value)
                {
                    _name = value;
                    if (NameChanged != null && RaiseEvents)
                    {
                        NameChanged(this, EventArgs.Empty);
                    }
                }

            }
        }
    }
}
