using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Json;
using Newtonsoft.Json.Linq;

namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    /// <summary>
    /// A configuration kept in a JSON file of the configuration folder (context.json, or appengine.json
    /// without a context); a key that the file lacks takes the default of its setting definition. The
    /// ConfigurationFactory creates these with the definitions loaded for the interface.
    /// </summary>
    public abstract class JsonConfiguration : IConfiguration
    {
        /// <summary>Where the configuration files are; the host sets it from its settings.</summary>
        public static string Folder { get; set; } = SystemConfiguration.AEDataFolder;

        /// <summary>
        /// One lock covers every instance, because configurations of the same context share one
        /// file.
        /// </summary>
        private static readonly object FileLock = new object();
        private readonly string _context;
        private readonly bool _inSecureMode;
        private readonly bool _editable;
        private readonly Dictionary<string, SettingDefinition> _definitions;
        private readonly JsonObject _json;

        protected JsonConfiguration(string context, bool inSecureMode, bool editable, Dictionary<string, SettingDefinition> definitions)
        {
            _context = context;
            _inSecureMode = inSecureMode;
            _editable = editable;
            // Without definitions every key is undefined, so only values present in the file can
            // be read.
            _definitions = definitions ?? new Dictionary<string, SettingDefinition>();
            var path = Path.Combine(Folder, (string.IsNullOrWhiteSpace(context) ? "appengine" : context) + ".json");
            lock (FileLock)
            {
                Directory.CreateDirectory(Folder);
                // A missing file is created as an empty object so that Read always finds a file.
                if (!File.Exists(path)) File.WriteAllText(path, "{}");
                _json = new JsonObject(path);
                _json.Read();
            }
        }

        /// <summary>The key under the context: "Jobs:X" of plug-in P is "P:Jobs:X".</summary>
        private string FullKey(string key) =>
            string.IsNullOrWhiteSpace(_context) || key.StartsWith(_context + JsonObject.SettingRouteDelimiter) ? key : _context + JsonObject.SettingRouteDelimiter + key;

        private SettingDefinition Definition(string fullKey)
        {
            if (_definitions.TryGetValue(fullKey, out var definition)) return definition;
            // A collection item is defined under "*".
            var itemKey = string.Join(JsonObject.SettingRouteDelimiter,
                fullKey.Split(new[] { JsonObject.SettingRouteDelimiter }, StringSplitOptions.None)
                    .Select(part => part.All(char.IsDigit) ? JsonObject.SettingItem : part));
            return _definitions.TryGetValue(itemKey, out definition) ? definition : null;
        }

        public T Get<T>(string key) => (T)Get(key, typeof(T));

        public object Get(string key) => Get(key, Definition(FullKey(key))?.Type ?? typeof(object));

        public object Get(string key, Type type)
        {
            var fullKey = FullKey(key);
            var token = _json.Contains(fullKey) ? _json.Get(fullKey) : null;
            // An explicit JSON null is treated like a missing key, so the default applies.
            if (token == null || token.Type == JTokenType.Null)
            {
                var definition = Definition(fullKey);
                // A key that is neither in the file nor defined throws.
                if (definition == null) throw new AppEngineException("SettingNotFoundException", fullKey);
                var value = definition.GetDefaultValue(this);
                // A default of another type is converted through JSON, e.g. a long 5 requested as
                // int.
                return value == null || type.IsInstanceOfType(value) ? value : JToken.FromObject(value).ToObject(type);
            }
            return type == typeof(object) ? token.ToObject<object>() : token.ToObject(type);
        }

        public bool Contains(string key) => _json.Contains(FullKey(key)) || Definition(FullKey(key)) != null;

        public Tuple<string, object> Set<T>(string key, T value) => Set(key, value, typeof(T));

        public Tuple<string, object> Set(string key, string value)
        {
            var type = Definition(FullKey(key))?.Type ?? typeof(string);
            // For a non-string setting the text is parsed as JSON, e.g. "true" for a bool; text
            // that is not valid JSON throws.
            return Set(key, type == typeof(string) ? value : JToken.Parse(value).ToObject(type), type);
        }

        public Tuple<string, object> Set(string key, object value, Type type)
        {
            // A configuration that is not editable refuses a change before any validation.
            if (!_editable) throw new AppEngineException("SettingNotEditableException", key);
            // _json.Set takes the key by ref; the returned tuple carries whatever key Set leaves
            // there.
            dynamic fullKey = FullKey(key);
            var definition = Definition(fullKey);
            // Only defined keys are validated; undefined keys are stored unchecked.
            if (definition != null)
            {
                var validation = definition.Validate(fullKey, value, this);
                if (!validation.IsValid) throw validation.ValidationException;
            }
            lock (FileLock)
            {
                // Null is stored as JSON null, so later reads fall back to the default.
                _json.Set(ref fullKey, value == null ? JValue.CreateNull() : JToken.FromObject(value));
                // Each change rewrites the whole file while the lock is held.
                _json.Save();
            }
            return Tuple.Create((string)fullKey, value);
        }

        public void Remove(string key)
        {
            var fullKey = FullKey(key);
            // Removal is validated only when the key has a definition.
            var validation = Definition(fullKey)?.RemoveValidation(fullKey, this);
            if (validation != null && !validation.IsValid) throw validation.ValidationException;
            lock (FileLock)
            {
                _json.Remove(fullKey);
                _json.Save();
            }
        }

        public SettingNode ToTree() => ToTree(_context ?? "");

        /// <summary>The settings under the key, one node per defined setting.</summary>
        public SettingNode ToTree(string key)
        {
            var root = new SettingNode { Key = key, Name = key, Type = NodeType.Section, Nodes = new List<SettingNode>() };
            foreach (var definition in _definitions.Values.Where(d => d.Key.StartsWith(key) && !d.IsCollectionItem).OrderBy(d => d.Key))
            {
                // In secure mode a secure setting shows neither its value nor its default.
                var secret = definition.Secure && _inSecureMode;
                root.Nodes.Add(new SettingNode
                {
                    Key = definition.Key,
                    Name = definition.Key.Split(new[] { JsonObject.SettingRouteDelimiter }, StringSplitOptions.None).Last(),
                    DefaultValue = secret ? null : definition.GetDefaultValue(this),
                    Value = secret || !_json.Contains(definition.Key) ? null : _json.Get(definition.Key)?.ToString(),
                    Secure = definition.Secure,
                    Editable = definition.Editable && _editable,
                    Type = NodeType.Value
                });
            }
            return root;
        }

        public object GetDefaultSettingValue(string key, bool newElement = false) =>
            Definition(FullKey(key))?.GetDefaultValue(this, newElement);

        public string ToJson() => _json.ToString();
    }

    /// <summary>The engine-wide settings (appengine.json).</summary>
    public class AppEngineConfiguration : JsonConfiguration, IAppEngineConfiguration, IConfigurationManager
    {
        public AppEngineConfiguration(string context, bool inSecureMode, bool editable, Dictionary<string, SettingDefinition> definitions)
            : base(context, inSecureMode, editable, definitions)
        {
        }

        public Version Version
        {
            // An absent Version gives null; a malformed one makes Version.Parse throw.
            get => Contains("Version") ? Version.Parse(Get<string>("Version")) : null;
            set => Set("Version", value?.ToString());
        }

        public string InstallationKey
        {
            get => Contains("InstallationKey") ? Get<string>("InstallationKey") : null;
            set => Set("InstallationKey", value);
        }

        /// <summary>
        /// Contains is also true for a defined key, so the definition's default applies when the
        /// file lacks it.
        /// </summary>
        public bool InDevMode => Contains("DevMode") && Get<bool>("DevMode");

        public bool InUIDevMode => Contains("UIDevMode") && Get<bool>("UIDevMode");

        public string TranslationsPath => Contains("TranslationsPath") ? Get<string>("TranslationsPath") : null;

        public Dictionary<string, string> DevUIMapping =>
            Contains("DevUIMapping") ? Get<Dictionary<string, string>>("DevUIMapping") : new Dictionary<string, string>();
    }

    /// <summary>The settings of one plug-in (context = its id).</summary>
    public class PluginConfiguration : JsonConfiguration, IPluginConfiguration
    {
        public PluginConfiguration(string context, bool inSecureMode, bool editable, Dictionary<string, SettingDefinition> definitions)
            : base(context, inSecureMode, editable, definitions)
        {
        }
    }
}
