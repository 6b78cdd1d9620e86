/*
 * Describes one configuration setting: its key, CLR type, default value, secure and editable
 * flags, and optional callbacks that check a new value or a removal. SettingDefinition<T> wraps
 * typed callbacks in object-typed lambdas that cast the value to T, so every definition can be
 * stored as the base type. Validate and RemoveValidation run the callbacks and report any
 * exception in a ValidationResult instead of throwing. GetDefaultValue returns either a stored
 * constant or the result of a DefaultValue delegate.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Json;
using System;
using System.Linq;

namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    /// <summary>
    /// Setting difinition
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class SettingDefinitionAttribute : Attribute
    {
        /// <summary>
        /// Both flags default to false. When ConfigurationFactory extracts nested settings, a
        /// property without this attribute becomes non-secure and non-editable.
        /// </summary>
        public bool Secure { get; set; }
        public bool Editable { get; set; }
    }
   
        public class SettingDefinition<T> : SettingDefinition
    {
        public SettingDefinition(string key, T defaultValue, bool secure = false, bool editable = true) : base(key, typeof(T), defaultValue, null, secure, editable)
        {
        }

        /// <summary>
        /// The wrapper is never null, even when validationFunc is null. For a value-type T, a null
        /// value makes the (T) cast throw, and Validate reports that as a validation failure.
        /// </summary>
        public SettingDefinition(string key, T defaultValue, Validation<T> validationFunc, bool secure = false, bool editable = true) : base(key, typeof(T), defaultValue, (s, v, m) => { validationFunc?.Invoke(s, (T)v, m); }, secure, editable)
        {
        }
        
        public SettingDefinition(string key, T defaultValue, Validation<T> validationFunc, RemoveValidation<T> removeValidationFunc, bool secure, bool editable = true) : base(key, typeof(T), defaultValue, (s, v, m) => { validationFunc?.Invoke(s, (T)v, m); }, (s, m) => { removeValidationFunc?.Invoke(s, m); }, secure, editable)
        {
        }

        /// <summary>
        /// A DefaultValue&lt;T&gt; delegate is stored as the default. Whichever base constructor
        /// binds, GetDefaultValue detects it as a Delegate and invokes it.
        /// </summary>
        public SettingDefinition(string key, DefaultValue<T> defaultValue, Validation<T> validationFunc, bool secure, bool editable) : base(key, typeof(T), defaultValue, (s, v, m) => { validationFunc?.Invoke(s, (T)v, m); }, secure, editable)
        {

        }

        public SettingDefinition(string key, DefaultValue<T> defaultValue, Validation<T> validationFunc, RemoveValidation<T> removeValidationFunc, bool secure, bool editable) : base(key, typeof(T), defaultValue, (s, v, m) => { validationFunc?.Invoke(s, (T)v, m); }, (s, m) => { removeValidationFunc?.Invoke(s, m); }, secure, editable)
        {

        }
    }

    /// <summary>
    /// Equality is by Key only, so two definitions with different types but the same key compare
    /// equal.
    /// </summary>
    public class SettingDefinition : IEquatable<SettingDefinition>
    {
        public SettingDefinition(string key, Type type, object defaultValue, Validation<object> validationFunc, bool secure, bool editable)
            :this(key,type, defaultValue, validationFunc, null, secure, editable)
        {
        }
        public SettingDefinition(string key, Type type, object defaultValue, Validation<object> validationFunc, RemoveValidation<object> removeValidationFunc, bool secure, bool editable)
        {
            Key = key;
            _defaultValue = defaultValue;
            Secure = secure;
            Type = type;
            ValidationFunc = validationFunc;
            RemoveValidationFunc = removeValidationFunc;
            Editable = editable;
        }
        public SettingDefinition(string key, Type type, DefaultValue<object> defaultValue, Validation<object> validationFunc, bool secure, bool editable)
            :this(key, type, defaultValue, validationFunc, null, secure, editable)
        {
        }
        /// <summary>
        /// The factory delegate is called on every GetDefaultValue call, not once.
        /// </summary>
        public SettingDefinition(string key, Type type, DefaultValue<object> defaultValue, Validation<object> validationFunc, RemoveValidation<object> removeValidationFunc, bool secure, bool editable)
        {
            Key = key;
            _defaultValue = defaultValue;
            Secure = secure;
            Type = type;
            ValidationFunc = validationFunc;
            RemoveValidationFunc = removeValidationFunc;
            Editable = editable;
        }

        /// <summary>
        /// ConfigurationFactory rewrites Key with a context prefix, for example "Db" becomes
        /// "Tenant:Db".
        /// </summary>
        public string Key { get; set; }

        public bool Secure { get; set; }

        public bool Editable { get; set; }

        
       

        public Type Type { get;  }

        public bool IsCollectionItem => Key.Contains(JsonObject.SettingItem);

        public Validation<object> ValidationFunc { get; set; }

        public RemoveValidation<object> RemoveValidationFunc { get; set; }
        /// <summary>
        /// Requires an exact runtime type match. For example, a boxed int given for a setting of
        /// Type long is rejected, and so is a subclass instance. Null skips the type check. The key
        /// argument, not Key, is passed to the callback.
        /// </summary>
        public virtual ValidationResult Validate(string key, object value, IConfiguration configuration)
        {
            var result = new ValidationResult();
            if (value != null && this.Type != value.GetType())
            {
                result.ValidationException = new AppEngineException("SettingInvalidTypeException", Type.Name, Key);
                return result;
            }

            if (ValidationFunc != null)
                try
                {
                    ValidationFunc.Invoke(key, value, configuration);

                }
                catch (AppEngineException e)
                {
                    // An AppEngineException is kept as is; any other exception is wrapped with its
                    // message.
                    result.ValidationException = e;
                }
                catch (Exception e)
                {
                    result.ValidationException = new AppEngineException(e.Message,e);
                }


            return result;
        }

        /// <summary>
        /// With no removal callback the result is valid.
        /// </summary>
        public virtual ValidationResult RemoveValidation(string key, IConfiguration configuration)
        {
            var result = new ValidationResult();
            if (RemoveValidationFunc != null)
                try
                {
                    RemoveValidationFunc.Invoke(key, configuration);

                }
                catch (AppEngineException e)
                {
                    result.ValidationException = e;
                }
                catch (Exception e)
                {
                    result.ValidationException = new AppEngineException(e.Message,e);
                }


            return result;
        }
       
        /// <summary>
        /// A Delegate default is called through DynamicInvoke with (Key, configuration, newValue).
        /// DynamicInvoke wraps the delegate's own exception in TargetInvocationException, which is
        /// printed to the console and rethrown.
        /// </summary>
        public object GetDefaultValue(IConfiguration configuration, bool newValue = false)
        {
            try
            {
                if (_defaultValue != null)
                    if (_defaultValue is Delegate delegateFunc)
                        return delegateFunc.DynamicInvoke(Key, configuration, newValue);

                // Only a null default falls back to the per-type value.
                return _defaultValue ?? GetDefaultValueForType(Type);

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
        }
        public bool Equals(SettingDefinition other)
        {
            return Key == other.Key;
        }
        /// <summary>
        /// Holds either a constant default or a DefaultValue delegate.
        /// </summary>
        private readonly object _defaultValue;

        /// <summary>
        /// Only string and bool have fallbacks, "" and false. Any other type, including int, gives
        /// null, not 0.
        /// </summary>
        private object GetDefaultValueForType(Type t)
        {
            if (t == typeof(string))
            {
                return "";
            }
            if (t == typeof(bool))
            {
                return false;
            }
            return null;

        }
    }
    /// <param name="key">unique setting key</param>
    /// <param name="newValue">setting new value</param>
    /// <param name="configuration">current configuration</param>
    public delegate void Validation<T>(string key, T newValue, IConfiguration configuration);
    public delegate void Validate(object value, IConfiguration configuration);
    /// <param name="key">unique setting key</param>
    /// <param name="configuration">current configuration</param>
    public delegate void RemoveValidation<T>(string key, IConfiguration configuration);
    /// <param name="key">unique setting key</param>
    /// <param name="configuration">current configuration</param>
    /// <typeparam name="T">return value type</typeparam>
    /// <returns>Generic type value</returns>
    public delegate T DefaultValue<out T>(string key, IConfiguration configuration, bool newValue );

    
}
