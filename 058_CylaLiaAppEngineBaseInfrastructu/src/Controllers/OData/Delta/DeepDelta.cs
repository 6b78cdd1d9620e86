/*
 * Collects JSON-derived key/value pairs and applies them to an existing entity as a partial
 * update. Keys that match a public read/write property of TEntity go into the allowed map, and all
 * others go into a separate map. Patch walks the entity's properties and converts each supplied
 * value by type. For keyed collection items and nested objects, it recurses through a DeepDelta of
 * the element or property type. Leftover unknown keys then overwrite UDFs entries, but only where
 * those keys already exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta
{
    public sealed class DeepDelta<TEntity> : IDictionary<string, object>
        where TEntity : class
    {
        /// <summary>
        /// Filled once at construction; it decides both which keys are allowed and which properties
        /// Patch visits.
        /// </summary>
        private readonly List<PropertyInfo> _entityProperties;
        private readonly Dictionary<string, object> _valueMap = new Dictionary<string, object>();
        /// <summary>
        /// Holds keys that are not entity properties; the dictionary interface never exposes it,
        /// and Patch reads it only for the UDFs merge.
        /// </summary>
        private readonly Dictionary<string, object> _notAllowedValueMap = new Dictionary<string, object>();
        
        public DeepDelta()
        {
            // A property with a private or missing setter, such as Id { get; private set; }, is
            // left out, so a value supplied for it is routed to the not-allowed map.
            _entityProperties = typeof(TEntity).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property => property.GetMethod != null && property.GetMethod.IsPublic && property.SetMethod != null && property.SetMethod.IsPublic && property.CanRead && property.CanWrite).ToList();
        }

        public object this[string key]
        {
            // Throws KeyNotFoundException for a key that was never supplied or was not allowed.
            get => _valueMap[key];
            set
            {
                // Unlike Add, assignment overwrites an existing entry in either map.
                if (IsPropertyAllowed(key))
                    _valueMap[key] = value;
                else
                    _notAllowedValueMap[key] = value;
            }
        }

        public void Patch(TEntity entity)
        {
            if (entity == null) throw new ArgumentNullException();

            foreach (var property in _entityProperties)
            {
                // Only supplied keys are touched: a property missing from the payload keeps its
                // current value, while an explicit null either clears it or throws.
                if (this.ContainsKey(property.Name))
                {
                    // t, derived from the declared type, drives the type dispatch below, while the
                    // null check uses the declared type itself.
                    var t = property.PropertyType.GetUnderlyingType();
                    var value = this[property.Name];
                    var dataType = value?.GetType();
                    
                    if (value == null)
                    {
                        if(property.PropertyType.IsNullable())
                        {
                            property.SetValue(entity, null);
                        }
                        else
                        {
                            throw new Exception($"Null Values not allowed in '{property.Name}' property");
                        }
                    }
                    else if (t.GetTypeInfo().IsEnum)
                    {
                        // The value must arrive as a string or the cast throws; "Active" parses by
                        // member name and "2" by numeric value, both case-sensitively.
                        value = Enum.Parse(t, (string)value);
                        property.SetValue(entity, value);
                    }
                    else if (t == typeof(Guid))
                    {
                        value = new Guid((string) value);
                        property.SetValue(entity, value);
                    }
                    else if (t == typeof(TimeSpan))
                    {
                        value = TimeSpan.Parse((string) value);
                        property.SetValue(entity, value);
                    }
                    else if(t.GetInterface("ICollection") != null)
                    {
                        if (dataType != typeof(JArray))
                            throw new Exception($"Invalid type for '{property.Name}' property");

                        // The first generic argument is taken as the element type, and a [Key]
                        // property on that type, if present, identifies existing items.
                        var elementType = t.GetGenericArguments().First();
                        var keyField = elementType.GetProperties().Where(elementProperty => Attribute.IsDefined(elementProperty, typeof(KeyAttribute))).FirstOrDefault();

                        if (keyField != null && keyField.PropertyType.IsValueType)
                            Activator.CreateInstance(keyField.PropertyType);

                        // A null collection is replaced by a new instance of the declared type,
                        // which needs a public parameterless constructor; the collection is
                        // assigned back after the loop.
                        var collection = property.GetValue(entity) ?? Activator.CreateInstance(property.PropertyType);                        
                        var jArray = value as JArray;

                        var deepDelta = typeof(DeepDelta<>).MakeGenericType(elementType);
                        var patchMethod = deepDelta.GetMethod("Patch");
                        var addMethod = t.GetMethod("Add");

                        foreach (var jToken in jArray)
                        {
                            if(keyField != null)
                            {
                                // A token without the key field yields null, matches no item, and
                                // is added as a new item.
                                var keyValue = jToken[keyField.Name]?.ToObject(keyField.PropertyType);
                                object entry = null;
                                foreach (var e in collection as System.Collections.IEnumerable)
                                {
                                    // Every item is compared, so if several items share the key,
                                    // the last one is patched.
                                    if (elementType.GetProperty(keyField.Name).GetValue(e).Equals(keyValue))
                                    {
                                        entry = e;
                                    }
                                }
                                if(entry == null)
                                {
                                    addMethod.Invoke(collection, new[] { jToken.ToObject(elementType) });
                                }
                                else
                                {
                                    // An existing item is patched in place through a DeepDelta of
                                    // the element type, so fields absent from the token keep their
                                    // values.
                                    var delta = jToken.ToObject(deepDelta);
                                    patchMethod.Invoke(delta, new[] { entry });
                                }

                            }
                            else
                            {
                                // Without a [Key] property every token is appended, so repeating
                                // the same patch can duplicate items.
                                addMethod.Invoke(collection, new[] { jToken.ToObject(elementType) });
                            }
                        }

                        property.SetValue(entity, collection);
                    }
                    else if(property.Name.Equals("UDFs") && t.IsGenericType)
                    {
                        // The incoming object's keys overwrite existing ones in a new dictionary:
                        // {a:1,b:2} patched with {b:3,c:4} yields {a:1,b:3,c:4}.
                        var propertyValue = MergeOverwrite(property.GetValue(entity) as IDictionary<string, object>, (value as JObject).ToObject<IDictionary<string, object>>());
                        property.SetValue(entity, propertyValue);
                    }
                    else if (t.GetInterface("IConvertible") == null) {                        

                        if(value != null && !(value is JObject))
                        {
                            property.SetValue(entity, JToken.FromObject(value).ToObject(t));
                        }
                        else if(value != null)
                        {
                            var oldValue = property.GetValue(entity);

                            // The new instance is stored on the entity before patching, so the
                            // nested patch mutates the object the entity actually holds.
                            if (oldValue == null)
                                property.SetValue(entity, oldValue = Activator.CreateInstance(t));

                            var deepDelta = typeof(DeepDelta<>).MakeGenericType(t);
                            var delta = (value as JObject).ToObject(deepDelta);
                            
                            var patchMethod = deepDelta.GetMethod("Patch");
                            patchMethod.Invoke(delta, new[] { oldValue });
                        }
                        else {
                            property.SetValue(entity, null);
                        }

                        
                    }
                    else
                    {
                        // Primitives and strings go through Convert.ChangeType: a JSON integer
                        // read as long 5 becomes int 5 for an int property, and an out-of-range
                        // value throws OverflowException.
                        property.SetValue(entity, Convert.ChangeType(value, t));
                    }
                }
            }

            // Unknown keys update UDFs only where the key already exists: UDFs {color:red} with
            // unknown color=blue and size=3 becomes {color:blue}, and size is dropped.
            if (_notAllowedValueMap.Any())
            {
                var UDFsProperty = _entityProperties.FirstOrDefault(property => property.Name.Equals("UDFs"));
                if (UDFsProperty != null)
                {
                    var tmp = new Dictionary<string, object>();
                    
                    var values = UDFsProperty.GetValue(entity) as IDictionary<string, object>;

                    // An entity whose UDFs is null has no existing keys, so nothing is taken over.
                    if (values != null && values.Any())
                    {
                        _notAllowedValueMap.Where(p => values.Keys.Contains(p.Key)).ToList()
                            .ForEach(p => { tmp.Add(p.Key, p.Value); });
                    }

                    if (tmp.Any())
                    {
                        var propertyValue = MergeOverwrite(UDFsProperty.GetValue(entity) as IDictionary<string, object>,
                            tmp);
                        UDFsProperty.SetValue(entity, propertyValue);
                    }
                }
            }

        }

        /// <summary>
        /// Builds a fresh dictionary instead of mutating either input, so the entity receives a new
        /// instance; each key in newElements replaces the copied value.
        /// </summary>
        private Dictionary<T1, T2> MergeOverwrite<T1, T2>(IDictionary<T1, T2> dictionary, IDictionary<T1, T2> newElements)
        {
            var result = new Dictionary<T1, T2>();
            result.AddRange(dictionary);

            // With no new elements, the result is a plain copy of the original.
            if (newElements == null) return result;

            foreach (var key in newElements)
            {
                result.Remove(key.Key);
                result.Add(key.Key, key.Value);
            }

            return result;
        }

        /// <summary>
        /// Matching is case-sensitive, so "name" is not allowed when the property is called Name.
        /// </summary>
        private bool IsPropertyAllowed(string propertyName) => !string.IsNullOrEmpty(propertyName) && _entityProperties.Any(property => property.Name == propertyName);

        public void Add(KeyValuePair<string, object> item)
        {
            Add(item.Key, item.Value);
        }
        /// <summary>
        /// Dictionary.Add throws ArgumentException when the key is already present in the same map.
        /// </summary>
        public void Add(string key, object value)
        {
            if (IsPropertyAllowed(key))
            {
                _valueMap.Add(key, value);
            }
            else
            {
                _notAllowedValueMap.Add(key, value);
            }
        }

        #region Implementation of IDictionary<string,object>

        /// <summary>
        /// These members see only allowed keys; Count, Keys and ContainsKey ignore not-allowed
        /// entries.
        /// </summary>
        public ICollection<string> Keys => _valueMap.Keys;

        public ICollection<object> Values => _valueMap.Values;

        public int Count => _valueMap.Count;

        public bool IsReadOnly => ((ICollection<KeyValuePair<string, object>>)_valueMap).IsReadOnly;

        public bool ContainsKey(string key) => _valueMap.ContainsKey(key);

        public bool Remove(string key) => _valueMap.Remove(key);

        public bool TryGetValue(string key, out object value) => _valueMap.TryGetValue(key, out value);

        public void Clear() => _valueMap.Clear();

        public bool Contains(KeyValuePair<string, object> item) => _valueMap.Contains(item);

        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) => ((ICollection<KeyValuePair<string, object>>)_valueMap).CopyTo(array, arrayIndex);

        /// <summary>
        /// Removes by key alone; the value in item is not compared.
        /// </summary>
        public bool Remove(KeyValuePair<string, object> item) => _valueMap.Remove(item.Key);

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _valueMap.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _valueMap.GetEnumerator();

        #endregion
    }

    internal class ValueMap
    {
        public object Value { get; set; }

        public bool IsPartOfEntity { get; set; }
    }
}
