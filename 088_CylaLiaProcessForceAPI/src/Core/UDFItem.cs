using System;

namespace CylaLia.ProcessForce.API.Core
{
    internal class UDFItem : IUDFItem
    {
        private Type _Type;
        /// <summary>
        /// Public and writable, so IsTime can change after construction; only the seven-argument
        /// constructor sets it.
        /// </summary>
        public bool time = false;
        private string name;

        private object _defaultValue;
        private string _description = string.Empty;
        private bool _hasValidValues = false;

        /// <summary>
        /// This overload sets no type and no default, so GetValueType and DefaultValue both return
        /// null; Description stays empty.
        /// </summary>
        public UDFItem(string name, string value)
        {
            this.name = name;
            Value = value;
        }
        public UDFItem(string name, object value, object _defltValue)
        {
            this.name = name;
            Value = value;
            _defaultValue = _defltValue;
            // The type is always string here, whatever the runtime type of value or the default.
            _Type = typeof(string);
        }

        public UDFItem(string name, object value, object _defltValue, Type type, string _desc, bool hasvalidValues)
        {
            _Type = type;
            this.name = name;
            Value = value;
            _defaultValue = _defltValue;
            _description = _desc;
            _hasValidValues = hasvalidValues;
        }

        public UDFItem(string name, object value, object _defltValue, Type type, string _desc, bool hasvalidValues, bool _isTime)
        {
            _Type = type;
            this.name = name;
            Value = value;
            _defaultValue = _defltValue;
            _description = _desc;
            _hasValidValues = hasvalidValues;
            time = _isTime;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Nothing checks an assigned value against GetValueType, so any object can be stored.
        /// </summary>
        public object Value { get; set; }

        public object DefaultValue
        {
            get
            {
                return _defaultValue;
            }
        }

        public Type GetValueType()
        {
            return _Type;
        }

        public string Description
        {
            get { return _description; }
        }

        public bool HasValidValues
        {
            get { return _hasValidValues; }
        }
        public bool IsTime
        {
            get
            {
                return time;

            }
        }
    }
}
