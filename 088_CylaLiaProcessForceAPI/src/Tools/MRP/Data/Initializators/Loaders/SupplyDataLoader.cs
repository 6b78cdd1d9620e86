/*
 * Loads the supply side of MRP data into one cached SupplyData: a list of preferred-vendor
 * documents and a map of vendors with their addresses and active vendor rules. LoadData runs both
 * loaders and wraps the result in a cache entry tagged with DocType. Transform then calls Init on
 * every vendor held in that cache and returns the same SupplyData instance.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Vendors;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using System;

namespace CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders
{
    public class SupplyDataLoader : BaseLoader<SupplyData>
    {
        public override string DocType => "SupplyData";

        public SupplyDataLoader(MRPManager manager)
            : base(manager)
        { }

        /// <summary>
        /// Reads every key from the first column of the preferred-vendors query, then creates one
        /// PreferredVendors document per key and loads it with GetByKey. The result keeps the
        /// query's row order and is empty when the query returns no rows.
        /// </summary>
        public List<IPreferredVendors> LoadPreferedVendors()
        {
            var udos = new List<string>();
            // The keys are buffered first so the query is disposed before any documents are
            // created.
            using (var query = Queries.Query.MRPQueries.GetPrefferedVendors(MrpManager.Token))
            {
                for (int rowIndex = 0; rowIndex < query.RecordCount; rowIndex++)
                {
                    udos.Add(query.Fields.Item(0).Value);
                    query.MoveNext();
                }
            }
            var returnValue = new List<IPreferredVendors>();
            foreach (string udo in udos)
            {
                var prefVendors = (IPreferredVendors)UdoFactoryClass.CreateDocument(MrpManager.Token, Core.ObjectTypes.PreferredVendors);
                prefVendors.GetByKey(udo);
                returnValue.Add(prefVendors);
            }

            return returnValue;
        }

        /// <summary>
        /// Builds a map keyed by CardCode from the vendor query, then attaches the active rules.
        /// The vendor query can return one row per vendor address, so a CardCode can appear on
        /// several rows.
        /// </summary>
        public Dictionary<string, Vendor> LoadSupplyerData()
        {
            var returnValue = new Dictionary<string, Vendor>();

            #region Vendores and Addresses 

            using (var query = Queries.Query.MRPQueries.GetVendorsData(MrpManager.Token))
            {
                for (int rowIndex = 0; rowIndex < query.RecordCount; rowIndex++)
                {
                    var address = query.Fields.Item("Address").Value;
                    var cardCode = query.Fields.Item("CardCode").Value;
                    Vendor vendor = null;
                    // Only the first row for a CardCode creates the Vendor and reads its
                    // card-level fields. Later rows for that code reuse it and only add their
                    // address, so card-level values from those rows are ignored.
                    if (returnValue.ContainsKey(cardCode))
                    {
                        vendor = returnValue[cardCode];
                    }
                    else
                    {
                        vendor = new Vendor(cardCode, query.Fields.Item("ShipToDef").Value)
                        {
                            LeadTime = DateAndTimeConversionsToolClass.ConvertLeadTimeToTimeSpan(query.Fields.Item("CardLeadTime").Value),
                            InternalLeadTime = DateAndTimeConversionsToolClass.ConvertLeadTimeToTimeSpan(query.Fields.Item("CardInternalLeadTime").Value),
                            DfltDelTimeSlot = query.Fields.Item("U_DelTimeSlot").Value,
                            DfltPriority = query.Fields.Item("U_DfltPrty").Value,
                            ShippingType = query.Fields.Item("ShipType").Value
                        };

                        returnValue.Add(cardCode, vendor);
                    }

                    // A row with an empty address still registers the vendor but adds no
                    // VendorAddress to it.
                    if (!string.IsNullOrEmpty(address))
                    {
                        var adr = new VendorAddress();
                        // DfltAddress is set only when this row's address equals the vendor's
                        // ShipToDef, so it stays unset if no row matches.
                        if (query.Fields.Item("ShipToDef").Value == address)
                            vendor.DfltAddress = address;
                        adr.Address = address;
                        adr.DfltDelTimeSlot = query.Fields.Item("AdrTimeSlot").Value;
                        adr.LeadTime = DateAndTimeConversionsToolClass.ConvertLeadTimeToTimeSpan(query.Fields.Item("ArdLeadTime").Value);
                        adr.InternalLeadTime = DateAndTimeConversionsToolClass.ConvertLeadTimeToTimeSpan(query.Fields.Item("ArdIntealLead").Value);

                        vendor.Addreses.Add(adr);
                    }

                    query.MoveNext();
                }
            }
            #endregion

            #region Rules 
            // Rules are read after every vendor is in the map, because a rule without a card code
            // must reach all of them.
            using (var rules = new QueryManager() { CommandText = "SELECT * FROM \"@CT_PF_OBLT\" WHERE \"U_Active\" = 'Y'" }.Execute(MrpManager.Token))
            {
                for (int rowIndex = 0; rowIndex < rules.RecordCount; rowIndex++)
                {
                    string supplyerCode = rules.Fields.Item("U_CardCode").Value;
                    var vendorRule = new VendorRule()
                    {
                        CardCode = rules.Fields.Item("U_CardCode").Value,
                        Priority = rules.Fields.Item("U_Priority").Value,
                        Address = rules.Fields.Item("U_Address").Value,
                        IsSumarizeWithBaseLeadTime = rules.Fields.Item("U_Add").Value == "Y",
                        LeadTime = TimeSpan.FromDays(rules.Fields.Item("U_LeadTime").Value),
                        ShippingType = rules.Fields.Item("U_TrnspCode").Value
                    };
                    // An empty U_CardCode adds the same VendorRule instance to every vendor. A
                    // code that matches no loaded vendor is dropped without error.
                    if (string.IsNullOrEmpty(supplyerCode))
                    {
                        foreach (var kvp in returnValue)
                        {
                            kvp.Value.Rules.Add(vendorRule);
                        }
                    }
                    else if (returnValue.ContainsKey(supplyerCode))
                        returnValue[supplyerCode].Rules.Add(vendorRule);

                    rules.MoveNext();
                }
            }
            #endregion

            return returnValue;
        }

        public override LoaderCachedData<SupplyData> LoadData(IScenario configuration)
        {
            // The preferred vendors are loaded before the supplier map, and each one runs its own
            // queries.
            var returnValue = new SupplyData()
            {
                PreferedVendors = LoadPreferedVendors(),
                SupplyerData = LoadSupplyerData()
            };
            return new LoaderCachedData<SupplyData>(DocType) { Value = returnValue };
        }

        public override SupplyData Transform(IScenario configuration, LoaderCachedData<SupplyData> cache)
        {
            // Init runs on the cached Vendor objects themselves, so the returned SupplyData is the
            // cached instance and not a copy.
            foreach (var v in cache.Value.SupplyerData.Values)
                v.Init();

            return cache.Value;
        }

    }
}
