/*
 * Describes one user-defined field: its database name, description, default value, an optional
 * list of valid values, and its current value. Description, ValidValues and Value raise
 * PropertyChanged when set, but Db_Name does not. The constructor starts Value at the default.
 * Clone relies on that to give a copy reset to its default, while CloneWithSetValues also copies
 * the current Value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom
{
    public class UDFItem : INotifyPropertyChanged, ICloneable
    {
        public Type TypeOfData { get; set; }

        private string _Db_Name;

        public string Db_Name
        {
            get { return _Db_Name; }
            set
            {
                _Db_Name = value;
            }
        }

        private string _Description;

        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                OnPropertyChanged("Description");
            }
        }

        public object defaultValue { get; set; }

        private List<object> _ValidValues;

        public List<object> ValidValues
        {
            get { return _ValidValues; }
            set
            {
                _ValidValues = value;
                OnPropertyChanged("ValidValues");
            }
        }

        private object _value;

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// No handler can be attached yet during construction, so the PropertyChanged calls raised
        /// by these setters reach no listener.
        /// </summary>
        public UDFItem(string dbname, string dscrption, object _defaultValue, List<object> _vvalues = null)
        {
            Db_Name = dbname;
            Description = dscrption;
            this.defaultValue = _defaultValue;
            this.ValidValues = _vvalues;
            this.Value = this.defaultValue;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            // Copying the event to a local before the null check means a handler removed between
            // the check and the call can't leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public object Clone()
        {
            // The copy shares the same ValidValues list and defaultValue object with the original;
            // neither is duplicated. Event subscribers are not carried over.
            var newItem = new UDFItem(this.Db_Name, this.Description, this.defaultValue, this.ValidValues);
            newItem.TypeOfData = this.TypeOfData;
            return newItem;
        }

        public object CloneWithSetValues()
        {
            var newItem = this.Clone() as UDFItem;
            // Overwrites the default that Clone set, so the copy keeps the source's current Value,
            // which is also shared by reference.
            newItem.Value = this.Value;
            return newItem;
        }
    }
}
