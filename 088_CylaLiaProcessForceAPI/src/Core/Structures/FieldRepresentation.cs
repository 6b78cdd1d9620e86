/*
 * Wraps one field's value with lazy loading through an exchange data manager, change tracking and
 * cancellable change events. Type, name and default come from the FieldInformation object, which
 * one constructor receives and the other builds from a user data source declaration. The first
 * read of Value fetches the value through ExchangeDataManager, except for user-data-source fields,
 * which throw until a value is written. Writes are validated, pass through ValueChanging, then
 * mark the field as loaded and changed. Clean returns the field to its unloaded default state.
 */
using System;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    internal class FieldRepresentation : IUDFItem
    {
        private dynamic _Value = null;
        private static System.Type IntType = typeof(int);
        private bool _ReadedFromSource;

        /// <summary>
        /// Set by accepted writes, SetValueWithoutValidation, MarkAsChanged and
        /// FirePropertyChanged. Cleared only by Clean and ResetChangeMechanism.
        /// </summary>
        internal  bool IsValueChanged=false;

        internal string GetOriginalVaueFromDataSource()
        {
            return ExchangeDataManager.GetOriginalDataFromDataSource(this);
        }

        internal FieldInformation FieldInformation
        {
            get;set;
        }
        
      
        internal IExchangeDataManager ExchangeDataManager
        {
            get;set;
        }
        internal bool ReadedFromSource
        {
            get { return _ReadedFromSource; }
            set { _ReadedFromSource = value; }
        }
        

        public Type TypeOfProperty
        {
            get
            {
                return FieldInformation.FieldType;
            }
        }
        
        internal string PropertyName
        {
            get
            {
                return FieldInformation.DatabasePropertyName;
            }
        }





        /// <summary>
        /// Raises neither event, so no handler can cancel it. The value is stored only when
        /// RelatedHeaderPropertyName is empty, yet the field is marked loaded and changed either
        /// way.
        /// </summary>
        internal void SetValueWithoutValidation(dynamic value)
        {

            FieldInformation.Validate(value);
            if (string.IsNullOrEmpty(FieldInformation.RelatedHeaderPropertyName))
            {
                _Value = value;
            }
            ReadedFromSource = true;
            IsValueChanged = true;
        }

        internal void MarkAsChanged()
        {
            this.IsValueChanged = true;
        }

        public event PropertyChangedEventHandler ValueChanged;
        public event PropertyChangingEventHandler ValueChanging;
        
        public dynamic Value
        {
            get
            {

                // The load happens once: after it, or after any accepted write, reads return the
                // cached value.
                if (!ReadedFromSource)
                {
                    if (!FieldInformation.IsUDS)
                    {
                        _Value = ExchangeDataManager.GetDataFromDbDataSource(this);
                    }
                    else
                    {
                        // A user data source field has nothing to load, so it must be written
                        // before it is read.
                        throw new Exception("UserDataSource Was Not set up");
                    }
                    ReadedFromSource = true;
                }
                return _Value;
            }

            set
            {

                // && binds tighter than ||, so the write goes ahead when either value is null, the
                // field is UDS, or the new value differs from the current one. Reading Value here
                // can trigger the lazy load. Example: assigning 5 to a non-UDS field already
                // holding 5 changes nothing and raises no events.
                if ((_Value == null || value == null)
                    || (!FieldInformation.IsUDS && !value.Equals(Value) || FieldInformation.IsUDS)
                    )
                {
                    
                    if (value == null)
                    {
                        // Null becomes the field's default, which is 0 for int fields whose
                        // FieldInformation had none.
                        value = DefaultValue;
                    }
                    FieldInformation.Validate(value);
                    if (ValueChanging != null)
                    {
                        bool Cancel = false;
                        ValueChanging(this,new PropertyChangingEventArgs(PropertyName,this,value), out Cancel);
                        // A cancelling handler leaves the value and both flags untouched.
                        if (Cancel)
                        {
                            return;
                        }
                    }
                    _Value = value;
                    ReadedFromSource = true;
                    IsValueChanged = true;

                    if (ValueChanged != null)
                        ValueChanged(this, new PropertyChangedEventArgs(PropertyName, this));
                }
            }
        }


        internal void FirePropertyChanged()
        {
            this.IsValueChanged = true;
            if (ValueChanged != null)
                ValueChanged(this, new PropertyChangedEventArgs(PropertyName, this));
        }


        internal void Clean()
        {
            // Clearing ReadedFromSource means the next non-UDS read reloads from the data source,
            // replacing this default.
            _Value = DefaultValue;
            ReadedFromSource = false;
            IsValueChanged = false;
        }

        public bool DatabaseField = true;

        internal FieldRepresentation(FieldInformation info)
        {
            FieldInformation = info;
            // DefaultValue writes through to info, so the 0 is stored on that FieldInformation
            // object itself.
            if (info.FieldType == IntType && DefaultValue==null)
            {
                DefaultValue = 0;
            }
            _Value = DefaultValue;

        }

        internal FieldRepresentation(UDSDeclaration info)
        {
            // String is only the starting subtype; FieldType is then overwritten with the
            // declaration's value type.
            FieldInformation = new FieldInformation(FieldSubTypes.String);
            FieldInformation.IsUDS = true;
            FieldInformation.IsUDF = false;
            FieldInformation.DatabasePropertyName = info.PropertyName;
            FieldInformation.FormUDSName = info.UserDataSourcename;
            FieldInformation.FieldType = info.ValueType;
            _Value = DefaultValue;
        }




        /// <summary>
        /// Clears only the change flag; the value and loaded state are kept.
        /// </summary>
        internal void ResetChangeMechanism()
        {
            IsValueChanged = false;
        }

        public override string ToString()
        {
            // Reading Value here may load from the data source, or throw for a UDS field that was
            // never written.
            return string.Format("Loaded={0}, name={1}, _Value={2}, Value={3}", ReadedFromSource, PropertyName, _Value, Value);
        }
        
        bool IsMemo()
        {
            return FieldInformation.IsMemo;
        }
   
        public bool HasValidValues
        {
            get { return this.FieldInformation.HasValidValues; }
        }

        public string Description
        {
            get { return this.FieldInformation.FieldDescription; }
        }

        public string Name
        {
            get { return this.FieldInformation.DatabasePropertyName; }
        }

        public dynamic DefaultValue
        {
            get { return this.FieldInformation.DefaultValue; }
            internal set { this.FieldInformation.DefaultValue = value; }
        }
    
   
    
        public Type GetValueType()
        {
            return FieldInformation.FieldType;
        }

        public bool IsTime
        {
            get
            {
                return this.FieldInformation.SubType == FieldSubTypes.Time;
            }
        }
    }
}
