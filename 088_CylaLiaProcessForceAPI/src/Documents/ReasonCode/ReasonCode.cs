/*
 * Holds a reason code's Code and Name, each raising its own change event only when an assignment
 * actually alters the stored value and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ReasonCode
{
    [RequireLicence(RequiredLicenceType.Enterprise)]
    internal partial class ReasonCode : UDOBean, IReasonCode
    {
        public string Code
        {
            get { return _code; }
            set
            {
                // String inequality compares content, so reassigning an equal string raises
                // nothing.
                if (_code != value)
                {
                    _code = value;
                    // The field is set before notifying, so handlers read the new value.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    if (NameChanged != null && RaiseEvents)
                        NameChanged(this, EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler CodeChanged;
        public event System.EventHandler NameChanged;
    }
}
