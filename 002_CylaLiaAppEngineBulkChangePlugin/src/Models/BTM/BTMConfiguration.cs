/*
 * Holds the settings that steer how BOM changes are carried into manufacturing orders and reads
 * them from the plugin configuration. Keys are built by joining a section and its option with ':',
 * so the Items switch is read from BTM:IncludeChanges:Items. The parameterless constructor sets
 * defaults in which every status allows replacing and finishing suborders. The other constructor
 * calls Parse, which overwrites every option from configuration and throws on any failure. The
 * validation methods check single status texts, status lists or action texts against the enums.
 */
using CylaLia.AppEngine.Base.Infrastructure.Configuration;
using CylaLia.AppEngine.Base.Infrastructure.Plugins;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.BTM
{
    ///<summary>
    ///Represents configuration for BTM request
    ///</summary>
    public class BTMConfiguration
    {
        #region Configuration keys

        //Global

        public static string ConfNameBTM = "BTM";

        /// <summary>
        /// Read by Parse as BTM:AllUpdatesInOneTransaction.
        /// </summary>
        public static string ConfNameAllUpdateInOneTransaction = "AllUpdatesInOneTransaction";

        //BTM.IncludedChanges

        public static string ConfNameIncludeChange = "IncludeChanges";

        /// <summary>
        /// Option names under BTM:IncludeChanges, each read as a bool.
        /// </summary>
        public static string ConfNameIncludedChangesItems = "Items";
        public static string ConfNameIncludedChangesCoproducts = "Coproducts";
        public static string ConfNameIncludedChangesScraps = "Scraps";

        //BTM.ManufacturingsOrdersStatuses

        public static string ConfNameMORStatuses = "ManufacturingOrdersStatuses";

        /// <summary>
        /// Option names under BTM:ManufacturingOrdersStatuses, each read as a bool.
        /// </summary>
        public static string ConfNameIncludedMORStatusNotScheduled = "NotScheduled";
        public static string ConfNameIncludedMORStatusScheduled = "Scheduled";
        public static string ConfNameIncludedMORStatusReleased = "Released";

        //BTM.Subproducts

        public static string ConfNameSubproductManagement = "Subproducts";

        /// <summary>
        /// Section under BTM:Subproducts whose ReplaceForStatuses and AddForStatuses entries are
        /// read as lists of status texts.
        /// </summary>
        public static string ConfNameSubproductMORExists = "ManufacturingOrdersAlreadyExists";
        public static string ConfNameSubproductMORReplaceWhenStatus = "ReplaceForStatuses";
        public static string ConfNameSubproductMORAddWhenStatus = "AddForStatuses";
        /// <summary>
        /// Read as BTM:Subproducts:NewSubproduct, and the value must parse to a
        /// NewSubproductActionEnum member.
        /// </summary>
        public static string ConfNameSubproductNewSubproductAction = "NewSubproduct";

        /// <summary>
        /// Section under BTM:Subproducts that holds the FinishForStatuses list.
        /// </summary>
        public static string ConfNameSubproductReplacedManufacturingOrders = "ReplacedManufacturingSubOrders";
        public static string ConfNameSubproductReplacedManufacturingOrdersFinishWhenStatus = "FinishForStatuses";

        //BTM.Alerts

        public static string ConfNameAlert = "Alerts";
        /// <summary>
        /// Option names under BTM:Alerts, each read as a bool.
        /// </summary>
        public static string ConfNameAlertJobErrors = "UpdateErrors";
        public static string ConfNameAlertJobInformation = "UpdateInformation";

        #endregion Configuration keys

        #region Options

        #region Global

        /// <summary>
        /// Defaults to false when built without configuration, while the other bool options below
        /// default to true.
        /// </summary>
        public bool AllInOneTransaction { get; set; }

        #endregion Global

        #region Changes

        public bool IncludedChangesOfItem { get; set; } = true;
        public bool IncludedChangesOfCoproducts { get; set; } = true;
        public bool IncludedChangesOfScraps { get; set; } = true;

        #endregion Changes

        #region ManufacturingOrder Statuses

        public bool IncludedMORStatusNotScheduled { get; set; } = true;
        public bool IncludedMORStatusScheduled { get; set; } = true;
        public bool IncludedMORStatusReleased { get; set; } = true;

        #endregion ManufacturingOrder Statuses

        #region Subproduct

        /// <summary>
        /// Parse accepts these member names as text; None, the first member, is also the value the
        /// parameterless constructor leaves.
        /// </summary>
        public enum NewSubproductActionEnum
        {
            None, CreateMOR, CreateMORTree,
        }

        //When exists any MOR for subproduct: Action [Replace | Add]
        public List<ManufacturingOrderStatus> SubproductMORExistsReplaceActionStatuses { get; set; } = new List<ManufacturingOrderStatus>();

        /// <summary>
        /// Stays empty unless configured, because the parameterless constructor adds statuses only
        /// to the replace and finish lists.
        /// </summary>
        public List<ManufacturingOrderStatus> SubproductMORExistsAddActionStatuses { get; set; } = new List<ManufacturingOrderStatus>();

        public NewSubproductActionEnum NewSubproductAction { get; set; }
        /// <summary>
        /// Filled with every status by the parameterless constructor and rebuilt from
        /// FinishForStatuses by Parse.
        /// </summary>
        public List<ManufacturingOrderStatus> ReplacedSubproductFinishAllSubordersWithStatuses { get; set; } = new List<ManufacturingOrderStatus>();

        #endregion Subproduct

        #region Alerts

        public bool AlertForFinishedJobErrors { get; set; } = true;
        public bool AlertForFinishedJobInformation { get; set; } = true;

        #endregion Alerts

        #endregion Options

        #region Constructor

        public BTMConfiguration()
        {
            //default behavior, without this Replace option and replace MORTree going to be impossible
            var statuses = new List<ManufacturingOrderStatus>();
            // GetEnumValues yields each defined ManufacturingOrderStatus, so both lists start out
            // holding every status.
            foreach (ManufacturingOrderStatus item in typeof(ManufacturingOrderStatus).GetEnumValues())
            {
                statuses.Add(item);
            }
            // Each list is its own object holding the enum values, so later edits to one do not
            // change the other.
            SubproductMORExistsReplaceActionStatuses.AddRange(statuses);
            ReplacedSubproductFinishAllSubordersWithStatuses.AddRange(statuses);
        }

        public BTMConfiguration(IPluginConfiguration configuration)
        {
            // If Parse throws, this constructor throws too and no object is returned.
            Parse(configuration);
        }

        #endregion Constructor

        #region Configuration validation

        public void MorStatusRemoveValidation(string key, IConfiguration configuration)
        {
        }

        /// <summary>
        /// Null counts as an empty list and passes; otherwise the first text that does not parse
        /// throws and the remaining entries are not checked.
        /// </summary>
        public void MorStatusesValidationFunc(string key, List<string> newStatuses, IConfiguration configuration)
        {
            if (newStatuses == null)
                newStatuses = new List<string>();
            newStatuses.ForEach(ns =>
            {
                // Enum.TryParse is case-sensitive here and also accepts numeric text, even a
                // number that matches no member.
                if (!Enum.TryParse(ns.ToString(), out ManufacturingOrderStatus s))
                    throw new Exception("Invalid Manufacturing Order Status: " + ns);
            });
        }

        /// <summary>
        /// Checks only when the key already exists and the new value differs; a key not yet
        /// present, or the same value again, is accepted without checking.
        /// </summary>
        public void MorStatusValidationFunction(string key, string newStatus, IConfiguration configuration)
        {
            if (configuration.Contains(key))
            {
                if (configuration.Get<string>(key) != newStatus)
                {
                    MorStatusesValidationFunc(key, new List<string> { newStatus }, configuration);
                }
            }
        }

        public void NewSubproductActionValidationFunc(string key, string newAction, IConfiguration configuration)
        {
            // Any text that does not parse to a NewSubproductActionEnum member throws; the parsed
            // value is not stored.
            if (!Enum.TryParse(newAction, out NewSubproductActionEnum actionEnum))
                throw new Exception("Incorrect action for new subproduct: " + newAction);
        }

        #endregion Configuration validation

        #region Parse

        /// <summary>
        /// Fills this instance in place and returns it, reading sections in a fixed order, so a
        /// failure partway leaves the options read before it already overwritten.
        /// </summary>
        public BTMConfiguration Parse(IPluginConfiguration configuration)
        {
            try
            {
                #region BTM.Global

                string btmPluginKey = ConfNameBTM;

                AllInOneTransaction = configuration.Get<bool>(btmPluginKey + ':' + ConfNameAllUpdateInOneTransaction);

                //BTM.IncludedChanges
                string includedChangesKey = btmPluginKey + ':' + ConfNameIncludeChange;
                IncludedChangesOfItem = configuration.Get<bool>(includedChangesKey + ':' + ConfNameIncludedChangesItems);
                IncludedChangesOfCoproducts = configuration.Get<bool>(includedChangesKey + ':' + ConfNameIncludedChangesCoproducts);
                IncludedChangesOfScraps = configuration.Get<bool>(includedChangesKey + ':' + ConfNameIncludedChangesScraps);

                //BTM.ManufacturingsOrdersStatuses
                string mfStatusesKey = btmPluginKey + ':' + ConfNameMORStatuses;
                IncludedMORStatusNotScheduled = configuration.Get<bool>(mfStatusesKey + ':' + ConfNameIncludedMORStatusNotScheduled);
                IncludedMORStatusScheduled = configuration.Get<bool>(mfStatusesKey + ':' + ConfNameIncludedMORStatusScheduled);
                IncludedMORStatusReleased = configuration.Get<bool>(mfStatusesKey + ':' + ConfNameIncludedMORStatusReleased);

                //BTM.Subproducts
                string subproductsKey = btmPluginKey + ':' + ConfNameSubproductManagement;

                // Lists are replaced rather than cleared, so statuses from the constructor
                // defaults do not carry over into a parsed configuration.
                SubproductMORExistsReplaceActionStatuses = new List<ManufacturingOrderStatus>();
                SubproductMORExistsAddActionStatuses = new List<ManufacturingOrderStatus>();
                SubproductMORExistsAddActionStatuses = new List<ManufacturingOrderStatus>();

                string subproductMorExistsKey = subproductsKey + ':' + ConfNameSubproductMORExists;
                var statusesToReplace = configuration.Get<List<string>>(subproductMorExistsKey + ':' + ConfNameSubproductMORReplaceWhenStatus);
                var statusesToAdd = configuration.Get<List<string>>(subproductMorExistsKey + ':' + ConfNameSubproductMORAddWhenStatus);

                // Each entry must parse as a status; the first bad one throws and leaves the list
                // partly filled, and the message shows a literal $ before the option name.
                statusesToReplace.ForEach(s =>
                {
                    if (Enum.TryParse(s, out ManufacturingOrderStatus val))
                    {
                        SubproductMORExistsReplaceActionStatuses.Add(val);
                        return;
                    }
                    throw new Exception("Invalid status value for $" + ConfNameSubproductMORReplaceWhenStatus + ": " + s);
                });
                statusesToAdd.ForEach(s =>
                {
                    if (Enum.TryParse(s, out ManufacturingOrderStatus val))
                    {
                        SubproductMORExistsAddActionStatuses.Add(val);
                        return;
                    }
                    throw new Exception("Invalid status value for $" + ConfNameSubproductMORAddWhenStatus + ": " + s);
                });

                string newSubproductActionKey = subproductsKey + ':' + ConfNameSubproductNewSubproductAction;
                var newSubproductAction = configuration.Get<string>(newSubproductActionKey);

                // Action text that does not parse throws instead of falling back to None.
                if (Enum.TryParse(newSubproductAction, out NewSubproductActionEnum val2))
                {
                    NewSubproductAction = val2;
                }
                else
                {
                    throw new Exception("Invalid action value for $" + ConfNameSubproductNewSubproductAction + ": " + newSubproductAction);
                }

                string replacedManufacturingOrdersKey = subproductsKey + ':' + ConfNameSubproductReplacedManufacturingOrders;

                // Rebuilt from FinishForStatuses in the same way as the subproduct status lists.
                ReplacedSubproductFinishAllSubordersWithStatuses = new List<ManufacturingOrderStatus>();
                var finishWhenStatus = configuration.Get<List<string>>(replacedManufacturingOrdersKey + ':' + ConfNameSubproductReplacedManufacturingOrdersFinishWhenStatus);
                finishWhenStatus.ForEach(s =>
                {
                    if (Enum.TryParse(s, out ManufacturingOrderStatus val))
                    {
                        ReplacedSubproductFinishAllSubordersWithStatuses.Add(val);
                        return;
                    }
                    throw new Exception("Invalid status value for $" + ConfNameSubproductReplacedManufacturingOrdersFinishWhenStatus + ": " + s);
                });

                //BTM.Alerts
                string alertKey = btmPluginKey + ':' + ConfNameAlert;

                AlertForFinishedJobInformation = configuration.Get<bool>(alertKey + ':' + ConfNameAlertJobInformation);
                AlertForFinishedJobErrors = configuration.Get<bool>(alertKey + ':' + ConfNameAlertJobErrors);

                #endregion BTM.Global

                return this;
            }
            catch (Exception ex)
            {
                // The caught exception is not kept as the inner exception, so the caller gets only
                // its message text, including errors raised by configuration.Get.
                throw new Exception("Exception while parsing plugin configuration: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns false instead of throwing. Because Parse writes into this instance, a failed
        /// call can still leave this object partly updated while btmConfig stays null; on success
        /// btmConfig is this same instance.
        /// </summary>
        public bool TryParse(IPluginConfiguration configuration, out BTMConfiguration btmConfig)
        {
            btmConfig = null;
            try
            {
                btmConfig = Parse(configuration);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion Parse
    }
}
