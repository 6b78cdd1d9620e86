/*
 * Holds three Team values (update time, data source and team code), each with a changed event. A
 * setter stores the new value and raises its event only when the value differs from the current
 * one and RaiseEvents is true. Each event's add and remove accessors combine handlers into a
 * private delegate field.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Team
{
    internal partial class Team :UDOBean, ITeam // Class name must be the same as UDO Object code
    {
        /// <summary>
        /// These delegate fields stay null until a handler is added to the matching event.
        /// </summary>
        private EventHandler dataSourceChangedHandler;
        private EventHandler uTeamCodeChangedHandler;
        private EventHandler updateTimeChangedHandler;
        [TimeType]
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                // An equal value skips both the write and the event.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    // The null check covers an event with no handlers; with RaiseEvents false the
                    // value is still stored but nobody is notified.
                    if (updateTimeChangedHandler != null && RaiseEvents)
                        updateTimeChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler UpdateTimeChanged
        {
            add { updateTimeChangedHandler += value; }
            remove { updateTimeChangedHandler -= value; }
        }
        public string DataSource
        {
            get { return _dataSource; }
            set
            {
                // Strings compare by value, so an equal string raises nothing, while null to "A"
                // counts as a change.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (dataSourceChangedHandler != null && RaiseEvents)
                        dataSourceChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler DataSourceChanged
        {
            add { dataSourceChangedHandler += value; }
            remove { dataSourceChangedHandler -= value; }
        }
        public string U_TeamCode
        {
            get { return _u_TeamCode; }
            set
            {
                if (_u_TeamCode != value)
                {
                    _u_TeamCode = value;
                    if (uTeamCodeChangedHandler != null && RaiseEvents)
                        uTeamCodeChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_TeamCodeChanged
        {
            add { uTeamCodeChangedHandler += value; }
            remove { uTeamCodeChangedHandler -= value; }
        }

    }
}
