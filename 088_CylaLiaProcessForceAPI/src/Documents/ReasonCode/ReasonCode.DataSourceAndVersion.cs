/*
 * Holds a reason code's update time, data source and U_PFVersion, each through a setter that
 * stores the new value and raises that property's own change event. An event fires only when the
 * value really differs and the shared RaiseEvents flag is on.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using System;
using CylaLia.Core.DI.Attributes;
using Newtonsoft.Json;
namespace CylaLia.ProcessForce.API.Documents.ReasonCode
{
   internal partial class ReasonCode : UDOBean, IReasonCode
    {
        public event EventHandler UpdateTimeChanged;
        [TimeType()]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set 
            { 
                // DateTime equality compares ticks alone, so assigning the same instant with a
                // different Kind counts as no change and keeps the old Kind.
                if (_updateTime != value)
                { 
                    _updateTime = value;
                    // With RaiseEvents false the field still updates, but subscribers are not
                    // notified.
                    if (UpdateTimeChanged != null && RaiseEvents)
                       UpdateTimeChanged(this, EventArgs.Empty);
                } 
            }
        }
        public event EventHandler DataSourceChanged;
        public string DataSource
        {
            get { return _dataSource; }
            set 
            { 
                // String comparison is ordinal, so "abc" to "ABC" or null to "" counts as a change
                // and fires the event.
                if (_dataSource != value)
                { 
                    _dataSource = value;
                    if (DataSourceChanged != null && RaiseEvents)
                       DataSourceChanged(this, EventArgs.Empty);
                } 
            }
        }

        public event EventHandler U_PFVersionChanged;
        public string U_PFVersion
        {
            get { return _u_PFVersion; }
            set 
            { 
                if (_u_PFVersion != value)
                { 
                    _u_PFVersion = value;
                    if (U_PFVersionChanged != null && RaiseEvents)
                       U_PFVersionChanged(this, EventArgs.Empty);
                } 
            }
        }

    }
}
