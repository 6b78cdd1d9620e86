/*
 * Holds three string fields of a costs comparison, each with its own changed event; a setter
 * stores only a value that differs and raises that field's event only when a handler is attached
 * and RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison {
    internal partial class CostsComparison : UDOBean, ICostsComparison 
    {
        #region Filedls

        public event EventHandler U_PFDBVersionChanged;

        public string U_PFDBVersion
        {
           get { return _u_PFDBVersion; }
           // String inequality compares by value, so assigning the same text again neither stores
           // nor notifies, while null versus empty counts as a change.
           set { if(_u_PFDBVersion != value)
			        {
						_u_PFDBVersion = value;
						// With RaiseEvents false the new value is still kept; only the
						// notification is skipped.
						if (U_PFDBVersionChanged != null && RaiseEvents)
						{
							U_PFDBVersionChanged(this, EventArgs.Empty);
						}
					}
			}
	    }

        public event EventHandler U_ItemCodeChanged;

        public string U_ItemCode
        {
           get { return _u_ItemCode; }
           set { if(_u_ItemCode != value)
			        {
						_u_ItemCode = value;
						if (U_ItemCodeChanged != null && RaiseEvents)
						{
							// Handlers get EventArgs.Empty, so they must read U_ItemCode from the
							// sender to see the new value.
							U_ItemCodeChanged(this, EventArgs.Empty);
						}
					}
			}
	    }

        public event EventHandler U_RevisionCodeChanged;

        public string U_RevisionCode
        {
           get { return _u_RevisionCode; }
           set { if(_u_RevisionCode != value)
			        {
						_u_RevisionCode = value;
						if (U_RevisionCodeChanged != null && RaiseEvents)
						{
							U_RevisionCodeChanged(this, EventArgs.Empty);
						}
					}
			}
	    }

        #endregion
    }
}
