/*
 * Declares the plugin's configuration schema and its identity for the host. PluginSettings builds
 * a flat list of setting definitions under one root key, nesting sections by joining key segments
 * with ":", and takes each leaf's default from a fresh BTMConfiguration. Info passes the plugin
 * name, version and database version to its CoreInfo base and answers object queries. Its object
 * list is never filled in this class, so ImplementObject returns false for every type, and
 * CreateObject returns null.
 */
namespace CylaLia.AppEngine.BulkChangePlugin
{
    using Base.Infrastructure.Configuration;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Models.BTM;
    using Base.Infrastructure.Plugins;
    using Core2;

    public class PluginSettings : SettingsCollection<IPluginConfiguration>
    {
        /// <summary>
        /// Each section is first registered as an empty dictionary, followed by its leaves. This
        /// keeps the list in tree order, parents before children. For example, the items flag key
        /// has three segments: root name, ":", include-change name, ":", items name.
        /// </summary>
        public override List<SettingDefinition> GetSettings()
        {
            // Every default below is read from this instance, so changing a default in
            // BTMConfiguration changes the value registered here.
            var defaultConfiguration = new BTMConfiguration();
            var settings = new List<SettingDefinition>();

            string upgradeConfKey = BTMConfiguration.ConfNameBTM;
            // This root key is the prefix of every other key in the list.
            settings.Add(new SettingDefinition<Dictionary<string, object>>(upgradeConfKey, new Dictionary<string, object>()));

            //Join All changes in one transaction
            settings.Add(new SettingDefinition<bool>(upgradeConfKey + ":" + BTMConfiguration.ConfNameAllUpdateInOneTransaction, defaultConfiguration.AllInOneTransaction));

            //Included Changes
            var upgradeIncludedChangesConfKey = upgradeConfKey + ":" + BTMConfiguration.ConfNameIncludeChange;
            settings.Add(new SettingDefinition<Dictionary<string, object>>(upgradeIncludedChangesConfKey, new Dictionary<string, object>()));
            // Each included-change flag is a boolean leaf under the include-change section.
            settings.Add(new SettingDefinition<bool>(upgradeIncludedChangesConfKey + ":" + BTMConfiguration.ConfNameIncludedChangesItems, defaultConfiguration.IncludedChangesOfItem));
            settings.Add(new SettingDefinition<bool>(upgradeIncludedChangesConfKey + ":" + BTMConfiguration.ConfNameIncludedChangesCoproducts, defaultConfiguration.IncludedChangesOfCoproducts));
            settings.Add(new SettingDefinition<bool>(upgradeIncludedChangesConfKey + ":" + BTMConfiguration.ConfNameIncludedChangesScraps, defaultConfiguration.IncludedChangesOfScraps));

            //MOR Statuses
            var upgradeMORStatusesConfKey = upgradeConfKey + ":" + BTMConfiguration.ConfNameMORStatuses;
            // The three MOR status flags sit as sibling boolean leaves under one section, each
            // defaulting independently.
            settings.Add(new SettingDefinition<Dictionary<string, object>>(upgradeMORStatusesConfKey, new Dictionary<string, object>()));
            settings.Add(new SettingDefinition<bool>(upgradeMORStatusesConfKey + ":" + BTMConfiguration.ConfNameIncludedMORStatusNotScheduled, defaultConfiguration.IncludedMORStatusNotScheduled));
            settings.Add(new SettingDefinition<bool>(upgradeMORStatusesConfKey + ":" + BTMConfiguration.ConfNameIncludedMORStatusScheduled, defaultConfiguration.IncludedMORStatusScheduled));
            settings.Add(new SettingDefinition<bool>(upgradeMORStatusesConfKey + ":" + BTMConfiguration.ConfNameIncludedMORStatusReleased, defaultConfiguration.IncludedMORStatusReleased));

            //Subproduct:Management
            string subproductManagementConfKey = upgradeConfKey + ":" + BTMConfiguration.ConfNameSubproductManagement;
            // The subproduct management section is the parent of the conditions, action and
            // replaced-orders sections built below.
            settings.Add(new SettingDefinition<Dictionary<string, object>>(subproductManagementConfKey, new Dictionary<string, object>()));

            // Subproduct: Conditions
            string subproductConditionsConfKey = subproductManagementConfKey + ":" + BTMConfiguration.ConfNameSubproductMORExists;
            // The conditions section is nested two levels below the root: root, then subproduct
            // management, then this key.
            settings.Add(new SettingDefinition<Dictionary<string, object>>(subproductConditionsConfKey, new Dictionary<string, object>()));

            //Subproduct:Conditions:ReplaceWhenStatus - Statuses with * at the end are for import change log.

            settings.Add(new SettingDefinition<List<string>>(subproductConditionsConfKey + ":" + BTMConfiguration.ConfNameSubproductMORReplaceWhenStatus,
                defaultConfiguration.SubproductMORExistsReplaceActionStatuses.Select(s => s.ToString()).ToList()
            ));
            // The ":*" key takes a single string rather than a list. Its default is the first
            // status of the default list, or null if that list is empty. Each value is checked
            // with MorStatusValidationFunction.
            settings.Add(new SettingDefinition<string>(subproductConditionsConfKey + ":" + BTMConfiguration.ConfNameSubproductMORReplaceWhenStatus + ":*",
                defaultConfiguration.SubproductMORExistsReplaceActionStatuses.Select(s => s.ToString()).FirstOrDefault(),
                new Validation<string>(defaultConfiguration.MorStatusValidationFunction)
                ));

            //Subproduct:Conditions:AddWhenStatus - Statuses with * at the end are for import change log.
            settings.Add(new SettingDefinition<List<string>>(subproductConditionsConfKey + ":" + BTMConfiguration.ConfNameSubproductMORAddWhenStatus,
                defaultConfiguration.SubproductMORExistsAddActionStatuses.Select(s => s.ToString()).ToList()
            ));
            // This mirrors the replace-when-status pair: a list key plus a ":*" single-string key,
            // both built from the add-action defaults.
            settings.Add(new SettingDefinition<string>(subproductConditionsConfKey + ":" + BTMConfiguration.ConfNameSubproductMORAddWhenStatus + ":*",
                defaultConfiguration.SubproductMORExistsAddActionStatuses.Select(s => s.ToString()).FirstOrDefault(),
                new Validation<string>(defaultConfiguration.MorStatusValidationFunction)
                ));

            //Subproduct:Action
            settings.Add(new SettingDefinition<string>(subproductManagementConfKey + ":" + BTMConfiguration.ConfNameSubproductNewSubproductAction, 
                defaultConfiguration.NewSubproductAction.ToString(),
                new Validation<string>(defaultConfiguration.NewSubproductActionValidationFunc)));

            //Subproduct:ReplacedManufacturingOrders
            string subproductReplacedManufacturingOrdersConfKey = subproductManagementConfKey + ":" + BTMConfiguration.ConfNameSubproductReplacedManufacturingOrders;
            // This section holds the finish-when-status list and its ":*" single-string
            // counterpart, following the same pattern as the conditions keys.
            settings.Add(new SettingDefinition<Dictionary<string, object>>(subproductReplacedManufacturingOrdersConfKey, new Dictionary<string, object>()));
            //Subproduct:ReplacedManufacturingOrders:FinishWhenStatus
            settings.Add(new SettingDefinition<List<string>>(subproductReplacedManufacturingOrdersConfKey + ":" + BTMConfiguration.ConfNameSubproductReplacedManufacturingOrdersFinishWhenStatus,
                defaultConfiguration.ReplacedSubproductFinishAllSubordersWithStatuses.Select(s => s.ToString()).ToList()
            ));
            //Subproduct:ReplacedManufacturingOrders:FinishWhenStatus:* - This statement is used by change log import.
            settings.Add(new SettingDefinition<string>(subproductReplacedManufacturingOrdersConfKey + ":" + BTMConfiguration.ConfNameSubproductReplacedManufacturingOrdersFinishWhenStatus + ":*",
                defaultConfiguration.ReplacedSubproductFinishAllSubordersWithStatuses.Select(s => s.ToString()).FirstOrDefault(),
                new Validation<string>(defaultConfiguration.MorStatusValidationFunction)
                ));

            //Alert
            var upgradeAlertConfKey = upgradeConfKey + ":" + BTMConfiguration.ConfNameAlert;
            // The two alert flags are independent booleans under their own section.
            settings.Add(new SettingDefinition<Dictionary<string, object>>(upgradeAlertConfKey, new Dictionary<string, object>()));
            settings.Add(new SettingDefinition<bool>(upgradeAlertConfKey + ":" + BTMConfiguration.ConfNameAlertJobInformation, defaultConfiguration.AlertForFinishedJobInformation));
            settings.Add(new SettingDefinition<bool>(upgradeAlertConfKey + ":" + BTMConfiguration.ConfNameAlertJobErrors, defaultConfiguration.AlertForFinishedJobErrors));

            // The list is returned in insertion order, so each section entry precedes its own
            // leaves.
            return settings;
        }
    }
    /// <summary>
    /// Info reports the plugin's identity and capabilities to the CoreInfo base.
    /// </summary>
    public class Info : CoreInfo
    {
        /// <summary>
        /// This holds the same text as Name, but as a static field rather than a const it is read
        /// at run time and can be reassigned.
        /// </summary>
        public static string PLUGIN_ID = "BulkChange";

        public const string Name = "BulkChange";
        public const string NameVersion = "1.0.0.0";
        /// <summary>
        /// GetCurrentDBVersion returns this same value for every token.
        /// </summary>
        public const double DbVersion = 1.0;
        /// <summary>
        /// The list starts empty and nothing in this class adds to it.
        /// </summary>
        readonly List<string> implementedObjects = new List<string>();
        /// <summary>
        /// The base receives the name, version string and database version that the constants
        /// define.
        /// </summary>
        public Info() : base(Name, NameVersion, DbVersion) { }

        public override object CreateObject(string Token, string ObjectType)
        {
            // No object types are created: every token and type yields null.
            return null;
        }

        public override double GetCurrentDBVersion(string Token)
        {
            // The token is ignored, so the reported database version is always the constant 1.0.
            return DbVersion;
        }

        public override bool ImplementObject(string ObjectType)
        {
            // Because implementedObjects is empty, Contains returns false for any ObjectType.
            return implementedObjects.Contains(ObjectType);
        }
    }
}
