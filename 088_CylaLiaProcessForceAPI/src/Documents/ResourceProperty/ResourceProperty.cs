/*
 * Stores a resource property's code and name, raising the matching changed event when a setter
 * receives a different value and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using System.Windows.Forms;
using CylaLia.Core;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ResourceProperty
{
    [RequireLicence(RequiredLicenceType.Professional)]
	internal partial class ResourceProperty : UDOBean, IResourceProperty {
		public event EventHandler CodeChanged;
		public string Code {
			get { return _code; }
			set {
				// An equal string, including null over null, leaves the field unchanged and raises
				// no event.
				if (_code != value) {
					_code = value;
					// The field is set before the event fires, so handlers reading Code see the
					// new value.
					if (CodeChanged != null && RaiseEvents)
						CodeChanged(this, EventArgs.Empty);
				}
			}
		}
		public event EventHandler NameChanged;
		public string Name {
			get { return _name; }
			set {
				if (_name != value) {
					_name = value;
					if (NameChanged != null && RaiseEvents)
						NameChanged(this, EventArgs.Empty);
				}
			}
		}
	}
}
