/*
 * Loads a JSON file into memory and lets callers read, write, test and delete values by
 * colon-separated routes such as "a:b:0", where numeric segments index arrays. Read must run
 * first, since every other operation works on the object it parses, and Save writes that object
 * back to the same path. Get walks a deep copy, while Set, Remove and Contains walk the stored
 * object in place. The optional BeforeGet and BeforeSet events receive a route and token and
 * return the token to use, so subscribers can rewrite values as they are read or written.
 */
using System;
using System.IO;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace CylaLia.AppEngine.Base.Infrastructure.Utils.Json
{
    public class JsonObject
    {
        /// <summary>
        /// Separator between the segments of a route; every split and join of keys in this class
        /// uses it.
        /// </summary>
        public static string SettingRouteDelimiter
        {
            get { return ":"; }
        }

        /// <summary>
        /// Route segment that stands for an array item: Set appends a new element when it meets it,
        /// and RetrieveToken uses it in the routes it passes on for array elements.
        /// </summary>
        public static string SettingItem
        {
            get { return "*"; }
        }

        private readonly string _path;
        /// <summary>
        /// Stays null until Read parses the file, so calling any other member before Read fails.
        /// </summary>
        private JObject _jsonObject;

        public JsonObject(string path)
        {
            _path = path;
        }

        public JObject Json
        {
            // Returns a deep copy, so changes made by the caller never reach the stored document.
            get { return _jsonObject.DeepClone() as JObject; }
        }

        public event BeforeGet BeforeGet;
        public event BeforeSet BeforeSet;

        public JToken Get(dynamic key)
        {
            // Works on a deep copy, so placeholders added for missing properties during the walk
            // never reach the stored document.
            return Get(key, _jsonObject.DeepClone(), null);
        }

        /// <summary>
        /// On return, key holds the route actually written, with any "*" segment replaced by the
        /// index of the array item Set appended.
        /// </summary>
        public void Set(ref dynamic key, dynamic value)
        {
            var fullKey = "";

            Set(key, value, _jsonObject, key, ref fullKey);

            key = fullKey;
        }

        /// <summary>
        /// Takes one segment per call and recurses on the rest, building fullKey as it goes; for
        /// "a:b:0" fullKey becomes "a", then "a:b", then "a:b:0".
        /// </summary>
        private JToken Get(dynamic key, dynamic members, string fullKey)
        {
            int index;
            dynamic currentKey = key;
            object nestedKeys = null;

            var skey = key as string;
            if (skey != null)
            {
                var keys = skey.Split(new[] { SettingRouteDelimiter }, StringSplitOptions.None).ToList();

                currentKey = keys.First();
                if (keys.Count > 1) nestedKeys = string.Join(SettingRouteDelimiter, keys.Skip(1));
            }

            if (!string.IsNullOrWhiteSpace(fullKey)) fullKey += SettingRouteDelimiter;
            fullKey += currentKey;

            if (members is JArray)
            {
                // Array segments are turned into int indexes so the dynamic indexer addresses a
                // position instead of a property name.
                if (Int32.TryParse(currentKey, out index))
                {
                    currentKey = index;
                }
            }
            else if (members is JObject asJObject)
            {
                if (!asJObject.Properties().Any(p => p.Name.Equals(currentKey)))
                {
                    // A missing property is added with whatever BeforeGet supplies for the route
                    // and a null token, or null without a handler, so the walk can go on.
                    asJObject.Add(currentKey, this.BeforeGet != null ? this.BeforeGet.Invoke(fullKey ?? "", null) : null);
                }
            }

            if (nestedKeys != null)
            {
                return Get(nestedKeys, members[currentKey], fullKey);
            }
            else
            {
                return RetrieveToken(JToken.FromObject(members[currentKey]), fullKey);
            }
        }

        /// <summary>
        /// Walks the found token depth first: object properties recurse with their name appended to
        /// the route, array elements recurse with "*" appended, and scalar array items and leaves
        /// are passed to BeforeGet, whose return value replaces them.
        /// </summary>
        private JToken RetrieveToken(JToken token, string key)
        {
            var normKey = NormalizeKey(key);

            if (token is JObject asJObject)
            {
                asJObject
                    .Properties()
                    .ForEach(p =>
                    {
                        if (token is JValue)
                        {
                            if (this.BeforeGet != null) p.Value = this.BeforeGet(normKey ?? "", token);
                        }
                        else
                        {
                            p.Value = RetrieveToken(p.Value, (!string.IsNullOrWhiteSpace(key) ? key + SettingRouteDelimiter : "") + p.Name);
                        }
                    });

                return asJObject;
            }

            if (token is JArray asJArray)
            {
                if (asJArray.Count > 0)
                {
                    for (int i = 0; i < asJArray.Count; i++)
                    {
                        if (asJArray[i] is JValue && this.BeforeGet != null)
                        {
                            asJArray[i] = this.BeforeGet(normKey + SettingRouteDelimiter + SettingItem, asJArray[i]);
                        }
                        else
                        {
                            asJArray[i] = RetrieveToken(asJArray[i], (!string.IsNullOrWhiteSpace(key) ? key + SettingRouteDelimiter : "") + SettingItem);
                        }
                    }
                }
                return asJArray;
            }

            return this.BeforeGet != null ? this.BeforeGet(normKey ?? "", token) : token;
        }

        /// <summary>
        /// Takes one route segment per call and recurses on the rest, extending currentPath with
        /// each segment; object values are written property by property and array values item by
        /// item, and every write gives BeforeSet a chance to replace the value first.
        /// </summary>
        private void Set(dynamic key, dynamic value, JToken members, string orgKey, ref string currentPath)
        {
            JToken newValue = value == null ? null : JToken.FromObject(value);

            dynamic currentKey = NormalizeKey(key);
            object nestedKeys = null;

            if (key is string skey)
            {
                var keys = skey.Split(new[] { SettingRouteDelimiter }, StringSplitOptions.None);
                currentKey = keys.First();

                if (string.IsNullOrWhiteSpace(currentPath)) currentPath = currentKey;
                else currentPath += SettingRouteDelimiter + currentKey;

                if (keys.Length > 1) nestedKeys = string.Join(SettingRouteDelimiter, keys.Skip(1));
            }

            if (members is JArray asJArray)
            {
                if (currentKey.Equals(SettingItem))
                {
                    // For "items:*:name" on a two-item array, an empty object is appended at index
                    // 2, and "*" in currentPath becomes "2", giving "items:2" before "name" is
                    // added.
                    asJArray.Add(new JObject());
                    currentKey = asJArray.Count - 1;
                    currentPath = currentPath.Replace(SettingItem, currentKey.ToString());
                }
                else if (currentKey is string)
                {
                    if (Int32.TryParse(currentKey, out int index))
                    {
                        currentKey = index;
                    }
                }
            }

            if (members is JObject asJObject)
            {
                bool containsKey = !asJObject.Properties().Any(p => p.Name.Equals(currentKey));
                if (containsKey || (!containsKey && asJObject[currentKey] == null))
                {
                    // An intermediate segment gets an empty object; the last segment gets a fresh
                    // token of the value's kind, which the code below fills.
                    asJObject[currentKey] = nestedKeys != null ? new JObject() : CreateNewToken(value);
                }
            }

            if (nestedKeys != null)
            {
                Set(nestedKeys, newValue, members[currentKey], orgKey, ref currentPath);
                return;
            }

            if (newValue is JObject newObject)
            {
                // Each property is written through a recursive Set with its own copy of the path,
                // so sibling properties do not extend each other's routes.
                foreach (var property in newObject.Properties())
                {
                    if (this.BeforeSet != null)
                    {
                        newValue = this.BeforeSet(orgKey + SettingRouteDelimiter + property.Name, members[currentKey], newValue != null && newValue.Contains(property.Name) ? newValue[property.Name] : null);
                    }

                    var propertyPath = currentPath;
                    Set(property.Name, property.Value, members[currentKey], orgKey + SettingRouteDelimiter + property.Name, ref propertyPath);
                }

                return;
            }

            if (newValue is JArray newArray)
            {
                if (newArray.Count > 0)
                {
                    (members[currentKey] as JArray).Clear();

                    for (int i = 0; i < newArray.Count; i++)
                    {
                        if ((members[currentKey] as JArray).ElementAtOrDefault(i) == null)
                        {
                            JToken newToken = CreateNewToken(newValue[i]);
                            (members[currentKey] as JArray)?.Insert(i, newToken);
                        }

                        var itemPath = currentPath;
                        if (this.BeforeSet != null)
                        {
                            var itemValue = this.BeforeSet(orgKey + SettingRouteDelimiter + i.ToString(), members[currentKey][i], newValue[i]);
                            // Each item goes through BeforeSet before being written back at its
                            // index by a recursive Set.
                            Set(i.ToString(), itemValue, members[currentKey], orgKey + SettingRouteDelimiter + i.ToString(), ref itemPath);
                        }
                        else
                        {
                            Set(i.ToString(), newArray[i], members[currentKey], orgKey + SettingRouteDelimiter + i.ToString(), ref itemPath);
                        }
                    }

                    return;
                }

                // An empty array replaces the target as a whole, since there are no items to walk.
                members[currentKey] = newArray;
                return;
            }

            if (this.BeforeSet != null)
            {
                newValue = this.BeforeSet(orgKey, members[currentKey], newValue);
            }

            if (newValue is JValue || newValue == null)
            {
                members[currentKey] = newValue;
            }
            else
            {
                // A value that is still an object or array after BeforeSet is written by running
                // Set again on the same key.
                this.Set(currentKey, newValue, members[currentKey], orgKey, ref currentPath);
            }
        }

        /// <summary>
        /// Null becomes a JSON null; a scalar is copied with its value; an object or array comes
        /// back empty, to be filled by the recursive Set.
        /// </summary>
        private JToken CreateNewToken(JToken token)
        {
            if (token == null) return JValue.CreateNull();
            Type type = token.GetType();
            if (type == typeof(JValue)) return Activator.CreateInstance(type, token) as JToken;

            return Activator.CreateInstance(type) as JToken;
        }

        public void Remove(string key)
        {
            // Missing routes return quietly, so the walk below only ever follows paths that exist.
            if (!Contains(key)) return;

            this.Remove(key, _jsonObject);
        }

        private void Remove(dynamic key, JToken members)
        {
            dynamic currentKey = key;
            object nestedKeys = null;

            if (key is string skey)
            {
                var keys = skey.Split(new[] { SettingRouteDelimiter }, StringSplitOptions.None);
                currentKey = keys.First();

                if (keys.Length > 1) nestedKeys = string.Join(SettingRouteDelimiter, keys.Skip(1));
            }

            if (members is JArray)
            {
                if (Int32.TryParse(currentKey, out int index))
                {
                    currentKey = index;
                }
            }
            else if (members is JObject asJObject)
            {
                if (!asJObject.Properties().Any(p => p.Name.Equals(currentKey)))
                {
                    return;
                }
            }

            if (nestedKeys != null)
            {
                Remove(nestedKeys, members[currentKey]);
            }
            else
            {
                if (members is JArray asJArray)
                {
                    // At the last segment an array loses the item at that index, and an object
                    // loses the named property.
                    asJArray.RemoveAt(currentKey);
                }
                else if (members is JObject asJObject)
                {
                    asJObject.Remove(currentKey);
                }
            }
        }

        public bool Contains(string key)
        {
            return this.Contains(key, _jsonObject);
        }

        private bool Contains(dynamic key, JToken members)
        {
            int index;
            // A null node ends the walk, which covers routes that pass through properties absent
            // from their object.
            if (members == null) return false;

            object nestedKeys = null;

            var skey = key as string;
            if (skey != null)
            {
                var keys = skey.Split(new[] { SettingRouteDelimiter }, StringSplitOptions.None).ToList();

                key = keys.First();
                if (keys.Count > 1) nestedKeys = string.Join(SettingRouteDelimiter, keys.Skip(1));
            }

            if (members is JArray)
            {
                // A segment that is not an integer cannot address an array, so the route is
                // reported as missing.
                if (Int32.TryParse(key, out index))
                {
                    key = index;
                }
                else
                {
                    return false;
                }
            }

            if (nestedKeys != null)
            {
                return this.Contains(nestedKeys, members[key]);
            }
            else
            {
                if (members is JArray asJArray)
                {
                    // The index exists only while it is below the array's item count.
                    return asJArray.Count() > key;
                }
                else if (members is JObject asJObject)
                {
                    return asJObject.Properties().Any(p => p.Name.Equals(key));
                }
            }

            return false;
        }

        public void Read()
        {
            // The read runs through TimeoutAction with a limit of 30000; the parse below replaces
            // any document loaded earlier.
            var json = new TimeoutAction<string>().Run(() =>
            {
                return File.ReadAllText(_path);
            }, 30000);

            _jsonObject = JObject.Parse(json);
        }

        public void Save()
        {
            // File.CreateText overwrites the file at the path, and the writer below emits the
            // stored object with indentation.
            using (StreamWriter sw = new TimeoutAction<StreamWriter>().Run(() =>
            {
                return File.CreateText(_path);
            }, 30000)) using (JsonTextWriter jw = new JsonTextWriter(sw))
            {
                jw.Formatting = Formatting.Indented;
                _jsonObject.WriteTo(jw);
            }
        }

        private string NormalizeKey(string key)
        {
            // Blank keys become null; the callers above then pass an empty string to BeforeGet in
            // place of null.
            if (string.IsNullOrWhiteSpace(key)) return null;

            var keys = key.Split(new[] { SettingRouteDelimiter }, StringSplitOptions.None);

            keys.ForEach(route => route = Regex.Replace(route, "[0-9]{1,}", SettingItem));

            return string.Join(SettingRouteDelimiter, keys);
        }

        public override string ToString()
        {
            // Gives the stored document as indented JSON, the same layout Save writes.
            return JsonConvert.SerializeObject(_jsonObject, Formatting.Indented);
        }
    }
}
