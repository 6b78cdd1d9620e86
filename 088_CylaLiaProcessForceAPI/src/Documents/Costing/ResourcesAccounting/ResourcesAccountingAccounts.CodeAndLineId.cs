/*
 * Stores the Code, LineId and Object values of an accounts child bean, each behind a property that
 * writes its backing field only when the new value differs. When RaiseEvents is true, a real
 * change sets NeedUpdate and then raises that property's own changed event; the three properties
 * follow the same pattern independently.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    internal partial class ResourcesAccountingAccounts : ChildBeans, IResourcesAccountingAccounts
    {
        public event EventHandler CodeChanged;

        public string Code
        {
            get => _code;
            set
            {
                // String != compares contents, so assigning an equal string does nothing: no flag
                // is set and no event is raised.
                if (_code != value)
                {
                    _code = value;
                    // With RaiseEvents false the field still changes, but NeedUpdate keeps its old
                    // value and no event fires.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler LineIdChanged;

        public int LineId
        {
            get => _lineId;
            set
            {
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (LineIdChanged != null && RaiseEvents)
                        LineIdChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged;

        public string Object
        {
            get => _object;
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (ObjectChanged != null && RaiseEvents)
                        ObjectChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
