/*
 * Holds one field's value for a business object, loading it lazily through an exchange data
 * manager and tracking whether it has been loaded and changed. Reads go through Value: until
 * ReadedFromSource is set, a non-UDS field pulls its value from the database source, while a UDS
 * field throws instead. Writes through Value validate against FieldInformation, raise a
 * cancellable ValueChanging and then ValueChanged, and set both the loaded and changed flags.
 * Clean and ResetChangeMechanism clear those flags. Default values live on the FieldInformation
 * instance, so writing DefaultValue changes that metadata object.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System;

namespace CylaLia.Core2.Beans.Structures
{
    public class FieldRepresentation : IUDFItem
    {
        /// <summary>
        /// Backing value, typed dynamic so one class fits every field type; until ReadedFromSource
        /// is true, the getter overwrites whatever is held here.
        /// </summary>
        private dynamic _Value;
               [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FieldInformation _FieldInformation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IExchangeDataManager _ExchangeDataManager;

        /// <summary>
        /// Asks the exchange manager for the source's original data for this field, separately from
        /// the cached value; ExchangeDataManager must be assigned first.
        /// </summary>
        internal string GetOriginalVaueFromDataSource()
        {
            return ExchangeDataManager.GetOriginalDataFromDataSource(this);
        }

        internal FieldInformation FieldInformation
        {
            get => _FieldInformation;
            set => _FieldInformation = value;
        }

        internal IExchangeDataManager ExchangeDataManager
        {
            get => _ExchangeDataManager;
            set => _ExchangeDataManager = value;
        }

        /// <summary>
        /// While false, the Value getter fetches from the source and replaces _Value, including the
        /// default assigned by the constructor.
        /// </summary>
        private bool _ReadedFromSource = false;
        internal bool ReadedFromSource
        {
            get
            {
                return _ReadedFromSource;
            }
            set
            {
                _ReadedFromSource = value;
            }
        }

        /// <summary>
        /// Dirty flag: set by every write path, MarkAsChanged and FirePropertyChanged, and cleared
        /// only by Clean and ResetChangeMechanism.
        /// </summary>
        internal bool IsValueChanged;

        public bool ValueIsChanged
        {
            get
            {
                return IsValueChanged;
            }
        }

        /// <summary>
        /// For database fields, this is a flag that marks it to be able to differenciate amongst UDFs
        /// </summary>
        public bool DatabaseField = true;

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
                return this.FieldInformation.DatabasePropertyName;
            }
        }

        /// <summary>
        /// Still runs Validate, but raises neither event, so no handler can cancel it. When the
        /// field has a related header property name, the value is dropped while both flags are
        /// still set, so later reads keep the existing _Value and no load happens.
        /// </summary>
        internal void SetValueWithoutValidation(dynamic value)
        {
            FieldInformation.Validate(value);

            if (string.IsNullOrEmpty(FieldInformation.RelatedHeaderPropertyName))
            {//only fields without related header should get the value
                _Value = value;
            }
            ReadedFromSource = true;
            IsValueChanged = true;
        }

        internal void MarkAsChanged()
        {

            IsValueChanged = true;
        }

        /// <summary>
        /// On the BO Field set, we need to make sure that the field in BO was called as property (PropertyChanging, PropertyChanged), then the BO is aware of the change to handle events.
        /// Calling this for this field won't make the BO to be aware of the change
        /// Use this only for recalculation.
        /// </summary>
        public dynamic Value
        {
            get
            {
                // The first read triggers a load; a UDS field has no database source, so reading
                // it before any value was assigned throws.
                if (!ReadedFromSource)
                {
                    if (!FieldInformation.IsUDS)
                    {
                        _Value = ExchangeDataManager.GetDataFromDbDataSource(this);
                    }
                    else
                    {
                        throw new Exception("UserDataSource Was Not set up");
                    }
                    ReadedFromSource = true;
                }

               return _Value;
            }
            set
            {
                // Proceeds when the stored or new value is null, for any UDS field, or for a
                // non-UDS field whose new value differs from Value. Comparing against Value rather
                // than _Value may load from the source first. Example: a non-UDS field holding 5
                // and assigned 5 does nothing, with no events and unchanged flags.
                if (_Value == null || value == null || (!FieldInformation.IsUDS && !value.Equals(Value) || FieldInformation.IsUDS))
                {
                    if (value == null)
                    {//if set to null set to default value
                         // For an int field built from metadata without a default, assigning null
                         // stores 0, because the constructor set that default.
                         value = DefaultValue;
                    }
                    FieldInformation.Validate(value);

                    // Handlers see the proposed value. With several subscribers, the out parameter
                    // holds the last handler's answer. A cancel returns before anything is stored,
                    // leaving the flags unchanged and ValueChanged not raised.
                    if (PropertyChanging != null)
                    {
                        bool cancel = false;
                        PropertyChanging(this, new PropertyChangingEventArgs(PropertyName,this,value), out cancel);
                        if (cancel)
                            return;
                    }
                    this._Value = value;
                    ReadedFromSource = true;
                    IsValueChanged = true;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName,this));
                }

               
            }
        }
        /// <summary>
        /// Marks the field dirty and raises ValueChanged without touching the stored value.
        /// </summary>
        internal void FirePropertyChanged()
        {
            IsValueChanged = true;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName,this));
        }

        /// <summary>
        /// Returns the field to its unloaded state, so the next read of Value fetches from the
        /// source again, or throws for a UDS field.
        /// </summary>
        internal void Clean()
        {
            _Value = DefaultValue;
            ReadedFromSource = false;
            IsValueChanged = false;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The compare-exchange loop keeps concurrent subscribe and unsubscribe calls from losing
        /// handlers: if another thread swapped the delegate between the read and the exchange, the
        /// loop retries with the fresh delegate.
        /// </summary>
        public event PropertyChangedEventHandler ValueChanged
        {
            add
            {
                PropertyChangedEventHandler privateDelegate;
                PropertyChangedEventHandler previousValue;
                do
                {
                    privateDelegate = PropertyChanged;
                    previousValue = privateDelegate;
                    PropertyChangedEventHandler newValue = (PropertyChangedEventHandler)Delegate.Combine(previousValue, value);
                    privateDelegate = System.Threading.Interlocked.CompareExchange(ref PropertyChanged, newValue, previousValue);
                } while (privateDelegate != previousValue);
            }
            remove
            {
                PropertyChangedEventHandler privateDelegate;
                PropertyChangedEventHandler previousValue;
                do
                {
                    privateDelegate = PropertyChanged;
                    previousValue = privateDelegate;
                    PropertyChangedEventHandler newValue = (PropertyChangedEventHandler)Delegate.Remove(previousValue, value);
                    privateDelegate = System.Threading.Interlocked.CompareExchange(ref PropertyChanged, newValue, previousValue);
                } while (privateDelegate != previousValue);
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// Same retry pattern as ValueChanged, for the cancellable pre-change event.
        /// </summary>
        public event PropertyChangingEventHandler ValueChanging
        {
            add
            {
                PropertyChangingEventHandler privateDelegate;
                PropertyChangingEventHandler previousValue;
                do
                {
                    privateDelegate = PropertyChanging;
                    previousValue = privateDelegate;
                    PropertyChangingEventHandler newValue = (PropertyChangingEventHandler)Delegate.Combine(previousValue, value);
                    privateDelegate = System.Threading.Interlocked.CompareExchange(ref PropertyChanging, newValue, previousValue);
                } while (privateDelegate != previousValue);
            }
            remove
            {
                PropertyChangingEventHandler privateDelegate;
                PropertyChangingEventHandler previousValue;
                do
                {
                    privateDelegate = PropertyChanging;
                    previousValue = privateDelegate;
                    PropertyChangingEventHandler newValue = (PropertyChangingEventHandler)Delegate.Remove(previousValue, value);
                    privateDelegate = System.Threading.Interlocked.CompareExchange(ref PropertyChanging, newValue, previousValue);
                } while (privateDelegate != previousValue);
            }
        }

        /// <summary>
        /// An int field without a default gets 0 written into the FieldInformation itself, so every
        /// holder of that metadata sees it. _Value starts at the default but is not marked as
        /// loaded.
        /// </summary>
        internal FieldRepresentation(FieldInformation info)
        {
            this.FieldInformation = info;
            if (info.FieldType == typeof(int) && DefaultValue == null)
            {
                DefaultValue = 0;
            }

            _Value = DefaultValue;
        }
        /// <summary>
        /// Creates its own string-subtype FieldInformation, flags it as UDS, copies the names and
        /// then overrides FieldType with the declared value type; no default is assigned here.
        /// </summary>
        internal FieldRepresentation(UDSDeclaration info)
        {
            this.FieldInformation = new FieldInformation(FieldSubTypes.String);
            this.FieldInformation.IsUDS = true;
            this.FieldInformation.IsUDF = false;
            this.FieldInformation.DatabasePropertyName = info.PropertyName;
            this.FieldInformation.FormUDSName = info.UserDataSourcename;
            this.FieldInformation.FieldType = info.ValueType;
            _Value =DefaultValue;
        }

        internal void ResetChangeMechanism()
        {
            this.IsValueChanged = false;
        }
        public override string ToString()
        {
            // Reading Value here can trigger a load, or throw for an unloaded UDS field.
            return string.Format("Loaded={0}, name={1}, _Value={2}, Value={3}", ReadedFromSource, PropertyName, _Value, Value);
        }

        public bool HasValidValues
        {
            get {
                return false;
            }
        }
        public string Description
        {
            get
            {
                return this.FieldInformation.FieldDescription;
            }
        }
        public string Name
        {
            get
            {
                return this.FieldInformation.DatabasePropertyName;
            }
        }
        /// <summary>
        /// Stored on FieldInformation, so setting it changes the metadata instance that the
        /// constructors assigned.
        /// </summary>
        public dynamic DefaultValue
        {
            get
            {
                return FieldInformation.DefaultValue;
            }

            internal set
            {
                this.FieldInformation.DefaultValue = value;
            }
        }
        public Type GetValueType()
        {
            return this.FieldInformation.FieldType;
        }

        /// <summary>
        /// True only when the metadata subtype is Time.
        /// </summary>
        public bool IsTime { get { return this.FieldInformation.SubType == FieldSubTypes.Time; } }
    }
}
