/*
 * Collects setting definitions for each configuration type and builds configuration objects from
 * them. LoadSettingCollection finds concrete SettingsCollection subclasses by reflection and
 * creates each one. It expands every setting's type into nested definitions and stores them in a
 * two-key map of configuration type and setting key, with an optional context prefix on the key.
 * GetConfigurationManager resolves and caches the first concrete implementation of the requested
 * interface. It then creates that implementation by reflection and hands it a copy of the
 * definitions registered under the interface. Definitions must be loaded before a manager is
 * requested, because each manager receives a snapshot taken at that call.
 */
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;
using CylaLia.AppEngine.Base.Infrastructure.Tools;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.AppEngine.Base.Infrastructure.Annotation;
using Newtonsoft.Json;
using System.Data.SqlClient;

namespace CylaLia.AppEngine.Base.Infrastructure.Configuration
{
    internal class ConfigurationFactory
    {

        /// <summary>
        /// Definitions keyed by configuration type, then by the (possibly context-prefixed) setting
        /// key. A setting may also be stored under a parent type; see LoadSettingCollection.
        /// </summary>
        private readonly MultiKeyDictionary<Type, string, SettingDefinition> _settingDefinitions = new MultiKeyDictionary<Type, string, SettingDefinition>();
        /// <summary>
        /// Cache from a requested configuration interface to the concrete type found for it. Only
        /// successful lookups are cached.
        /// </summary>
        private readonly Dictionary<Type, Type> _configurations = new Dictionary<Type, Type>();


        internal T GetConfigurationManager<T>(string context, bool inSecureMode, bool editable) where T : IConfiguration
        {
            var type = typeof(T);
            var factoryDefinitions = new Dictionary<string, SettingDefinition>();
            // This resolves first, so a missing implementation throws NotImplementedException even
            // when definitions exist for T.
            var configurationType = LoadConfigurations(type);
            if (_settingDefinitions.ContainsKey(type))
            {
                // Definitions are looked up under T, the requested type, not under the concrete
                // type. A type with nothing registered yields an empty dictionary.
                _settingDefinitions[type].ToList().Select(item => item.Value).ForEach(settingDefinition => { factoryDefinitions.Add(settingDefinition.Key, settingDefinition); });
            }
            ;

            // The concrete type needs a constructor taking (string, bool, bool, Dictionary<string,
            // SettingDefinition>) in this order, or Activator throws MissingMethodException.
            // Definitions loaded after this call do not reach the instance, because it gets its
            // own fresh dictionary.
            return (T)Activator.CreateInstance(configurationType, context, inSecureMode, editable, factoryDefinitions);
        }
        internal T GetConfigurationManager<T>() where T : IConfiguration
        {
            // Default arguments: null context, inSecureMode true and editable true.
            return GetConfigurationManager<T>(null, true, true);//Default
        }

        internal void LoadSettingCollection(Assembly assembly, string context = "")
        {
            LoadSettingCollection(new List<Assembly>() { assembly }, context);
        }

        internal void LoadSettingCollection(List<Assembly> assemblies, string context = "")
        {
            // Creating every collection uses its parameterless constructor. All collections are
            // created (ToList) before any of them is loaded.
            assemblies.SelectMany(assembly => assembly.GetTypesIgnoreExcaptions())
                .Where(type => !type.IsAbstract && type.IsSubclassOf(typeof(SettingsCollection)))
                .Select(settingsDefinitionType => Activator.CreateInstance(settingsDefinitionType) as SettingsCollection)
                .ToList()
                .ForEach(settingDefinition => { LoadSettingCollection(settingDefinition, context); });
        }

        internal void LoadSettingCollection(SettingsCollection settingCollection, string context = "")
        {
            var settings = settingCollection.GetSettings();
            // A collection that returns null or an empty list registers nothing.
            if (settings == null || !settings.Any()) { return; }

            var extractedSettings = ExtractionOfSettings(settings);
            if (extractedSettings != null && extractedSettings.Any())
                extractedSettings.ForEach(extractedSetting =>
                    {
                        // Extraction re-emits an entry under a setting's own key when its type is
                        // not a collection or dictionary, and that entry has no validation or
                        // custom default. This check keeps the original definition and adds only
                        // derived keys. For example, a class-typed setting "Mail" with one
                        // property "Host" adds only "Mail" + SettingRouteDelimiter + "Host". The
                        // list returned by GetSettings is extended in place.
                        if (settings.All(setting => setting.Key != extractedSetting.Key))
                            settings.Add(extractedSetting);
                    }
                );

            // Takes the first generic interface that ConfigurationType implements or extends. That
            // interface's first type argument becomes the parent type.
            var interfaceType = settingCollection.ConfigurationType.GetInterfaces().FirstOrDefault(i => i.IsGenericType);

            var parentConfigurationType = interfaceType?.GetGenericArguments().First();
            settings.ForEach(setting =>
            {
                // This check uses the key after the context prefix is added. For example, "Db" in
                // context "Tenant" is stored as "Tenant:Db".
                if (!_settingDefinitions.ContainsKey(settingCollection.ConfigurationType, string.IsNullOrWhiteSpace(context) ? setting.Key : context + ":" + setting.Key))
                {
                    // The prefix is written into the definition's own Key, so the stored object
                    // and its map key agree.
                    if (!string.IsNullOrWhiteSpace(context))
                        setting.Key = context + ":" + setting.Key;
                    _settingDefinitions[settingCollection.ConfigurationType, setting.Key] = setting;

                    // Mirroring the entry under the parent type lets a manager requested for the
                    // parent see it. The duplicate check above looks only at ConfigurationType.
                    if (parentConfigurationType != null)
                        _settingDefinitions[parentConfigurationType, setting.Key] = setting;

                }
            });
        }

        /// <summary>
        /// Registers one definition directly, with no duplicate check and no extraction of nested
        /// keys. A non-blank context prefixes Key in place.
        /// </summary>
        internal void LoadSettingDefinition(Type configurationType, SettingDefinition settingDefinition, string context = "")
        {
            if (!string.IsNullOrWhiteSpace(context))
                settingDefinition.Key = context + ":" + settingDefinition.Key;
            _settingDefinitions[configurationType, settingDefinition.Key] = settingDefinition;
        }

        internal Type LoadConfigurations(Type configuration)
        {
            if (_configurations.ContainsKey(configuration))
                return _configurations[configuration];

            // Scans only the assemblies loaded when the first call for this type runs. If several
            // concrete types qualify, the first in enumeration order wins.
            var configType = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(assembly => assembly.GetTypesIgnoreExcaptions())
                .FirstOrDefault(type => !type.IsInterface && !type.IsAbstract && configuration.IsAssignableFrom(type));

            // A failed lookup is not cached, so every later call scans the assemblies again.
            if (configType == null)
                throw new NotImplementedException($"ConfigType [{configuration.Name}] not implemented");
            _configurations.Add(configuration, configType);
            return configType;
        }

        private IEnumerable<SettingDefinition> ExtractionOfSettings(List<SettingDefinition> settingItems)
        {
            var settings = new List<SettingDefinition>();
            // A null list yields an empty result.
            settingItems?.ForEach(settingItem =>
            {
                settings.AddRange(ExtractionOfSettings(settingItem.Type, settingItem.Key, settingItem.Secure, settingItem.Editable));
            });
            return settings;
        }

        /// <summary>
        /// Recursively turns a type into route-style definitions. A primitive becomes one entry at
        /// prefix. A dictionary or collection appends SettingRouteDelimiter + "*" and continues
        /// with its value type or element type. Any other type adds an entry for itself and then
        /// recurses into each property not marked JsonIgnore, extending prefix with the property
        /// name.
        /// </summary>
        private IEnumerable<SettingDefinition> ExtractionOfSettings(Type type, string prefix, bool secure = false, bool editable = true)
        {
            var extractedSettings = new List<SettingDefinition>();
            if (type.IsPrimitiveType())
            {
                extractedSettings.Add(new SettingDefinition(prefix, type, type.GetDefaultValue(), null, secure, editable));
            }
            else
            {
                Type extractionType = null;
                if (type.IsDictionary())
                {
                    prefix += JsonObject.SettingRouteDelimiter + "*";
                    // For a dictionary the last generic argument, the value type, is walked; keys
                    // are represented by "*".
                    extractionType = (type.GetGenericArguments()).Last();
                }
                else if (type.IsCollection())
                {
                    prefix += JsonObject.SettingRouteDelimiter + "*";
                    extractionType = (type.GetGenericArguments()).First();
                }
                else
                    extractionType = type;
                if (extractionType != null)
                {
                    if (extractionType.IsPrimitiveType())
                        extractedSettings.AddRange(ExtractionOfSettings(extractionType, prefix, secure, editable));
                    else
                    {
                        extractedSettings.Add(new SettingDefinition(prefix, extractionType, extractionType.GetDefaultValue(), null, secure, editable));
                        extractionType.GetProperties().ForEach(property =>
                            {

                                if (property.GetCustomAttribute<JsonIgnoreAttribute>() == null)
                                {
                                    var settingAttribute = property.GetCustomAttribute<SettingDefinitionAttribute>();
                                    // The flags of each property come only from its own
                                    // SettingDefinitionAttribute. A property without the attribute
                                    // gets Secure and Editable false rather than inheriting the
                                    // parent's flags.
                                    secure = settingAttribute != null && settingAttribute.Secure;
                                    editable = settingAttribute != null && settingAttribute.Editable;

                                    extractedSettings.AddRange(ExtractionOfSettings(property.PropertyType, prefix + JsonObject.SettingRouteDelimiter + property.Name, secure, editable));
                                }
                            }
                        );
                    }
                }
            }
            return extractedSettings;
        }
    }
}
