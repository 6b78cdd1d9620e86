/*
 * Adds three properties to the partial label definition class, each backed by a field and paired
 * with an event that fires only when a set changes the value and RaiseEvents is true.
 */
using System;

using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
    internal partial class PrintLabelDefinition : UDOBean, IPrintLabelDefinition
    {
        /// <summary>
        /// Subscribers are stored in the shared changeHandler3 delegate field, which the UpdateTime
        /// setter invokes.
        /// </summary>
        public event EventHandler UpdateTimeChanged
        {
            add => changeHandler3 += value;
            remove => changeHandler3 -= value;
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get => _updateTime;

            set
            {
                // Assigning an equal value does nothing, so repeated sets of the same time raise
                // no event.
                if (_updateTime != value)
                {
                    _updateTime = value;
                    // RaiseEvents lets callers suppress the notification while the new value is
                    // still stored.
                    if (changeHandler3 != null && RaiseEvents)
                    {
                        changeHandler3.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }


        public event EventHandler DataSourceChanged
        {
            add => changeHandler4 += value;
            remove => changeHandler4 -= value;
        }

        public string DataSource
        {
            get => _dataSource;

            set
            {
                // String inequality compares contents, so setting an equal string, or null over
                // null, raises no event.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    if (changeHandler4 != null && RaiseEvents)
                    {
                        changeHandler4.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_DefCodeChanged
        {
            add => changeHandler5 += value;
            remove => changeHandler5 -= value;
        }

        public string U_DefCode
        {
            get => _u_DefCode;

            set
            {
                if (_u_DefCode != value)
                {
                    _u_DefCode = value;
                    if (changeHandler5 != null && RaiseEvents)
                    {
                        changeHandler5.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
