/*
 * Two bindable models for an employee report grid. EmployeeReportLine holds one report row, and
 * EmployeeReportData holds the employee's id and name. Each property setter stores its value and
 * then raises PropertyChanged with the property's own name, so bound cells refresh after every
 * assignment, even when the value is unchanged. DateString is computed on each read from Date
 * rather than stored, and setting Date raises only "Date", not "DateString". Duration is a plain
 * field, so assigning it raises nothing.
 */
using System;
using System.Text;
using System.ComponentModel;
using CylaLia.PDC.UI.Converters;

namespace CylaLia.PDC.Data.Model
{
    // Simple model, used to EmployeeReport Grid
    class EmployeeReportLine : INotifyPropertyChanged
    {
        private DateTime _date;
        private string _type;
        private string _action;
        private Int32 _mor;
        private string _operation;
        private string _resource;
        private Int32 _lineNum;
        private string _identifier;
        private string _remarks;

        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
                OnPropertyChanged("Date");
            }

        }
        /// <summary>
        /// Date.Date drops the time of day before conversion, so 14:35 and 08:00 on the same day
        /// give the same text. The converter is called with null target type, parameter and
        /// culture, and its result is turned into text with ToString.
        /// </summary>
        public string DateString
        {
            get
            { return dateConverter.Convert(Date.Date, null, null, null).ToString(); }

        }
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        public string Action
        {
            get
            {
                return _action;
            }
            set
            {
                _action = value;
                OnPropertyChanged("Action");
            }
        }

        public Int32 MOR
        {
            get
            {
                return _mor;

            }
            set
            {
                _mor = value;
                OnPropertyChanged("MOR");
            }
        }
        public string Operation
        {
            get
            {
                return _operation;

            }
            set
            {
                _operation = value;
                OnPropertyChanged("Operation");
            }
        }
        public string Resource
        {
            get
            {
                return _resource;

            }
            set
            {
                _resource = value;
                OnPropertyChanged("Resource");
            }
        }
        public Int32 LineNum
        {
            get
            {
                return _lineNum;

            }
            set
            {
                _lineNum = value;
                OnPropertyChanged("LineNum");
            }
        }
        public string Identifier
        {
            get
            {
                return _identifier;

            }
            set
            {
                _identifier = value;
                OnPropertyChanged("Identifier");
            }
        }

        public string Remarks
        {
            get
            {
                return _remarks;
            }
            set
            {
                _remarks = value;
                OnPropertyChanged("Remarks");
            }
       }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is copied to a local first, so a handler removed between the null check and
        /// the call cannot leave a null delegate to invoke. With no subscribers, nothing is raised.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// One converter per line object, created when the line is constructed and used only by
        /// DateString.
        /// </summary>
        private DateConverter dateConverter = new DateConverter();
    /// <summary>
    /// Public field starting at zero seconds; because it is a field and not a property, assignments
    /// to it send no change notification.
    /// </summary>
    public TimeSpan Duration = TimeSpan.FromSeconds(0);
    }
    /// <summary>
    /// Second bindable model in the same file: the employee the report lines belong to, notifying
    /// on each set like the line model.
    /// </summary>
    class EmployeeReportData : INotifyPropertyChanged
    {
        private int _empID;
        private string _name;
        public int EmpID
        {
            get
            {
                return _empID;
            }
            set
            {
                _empID = value;
                OnPropertyChanged("EmpID");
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
                _name = value;
                OnPropertyChanged("Name");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Same pattern as the line model: the local copy guards against the subscriber list
        /// emptying between the check and the call.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
