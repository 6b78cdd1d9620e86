/*
 * Turns an MRP package into one JSON object and back, so an MRP run can be replayed from its debug
 * file. SerializeMRPPackage puts the package's top-level data and each loader cache entry under
 * fixed keys, converting documents to AppEngine models through the serializer registered for their
 * interface. DeserializePackage reads the same keys back into loader cache entries and rebuilds
 * those documents with GetUdo. The two switch statements must therefore stay in step: a key, a
 * list order, or a pair of parallel lists changed on one side breaks the replay on the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.MRP.Forecast;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Forecast;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using Newtonsoft.Json;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Implementations;
using Newtonsoft.Json.Converters;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using System.Reflection;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators.Loaders;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Tools.MRP.Data.Initializators;
using CylaLia.Core.DI.Database;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Globalization;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Utils
{
    public class MRPHelper
    {
        /// <summary>
        /// Cache entries whose key has no case here are left out of the output. The result of each
        /// serializer lookup is cast with "as", so the matching serializer has to be registered
        /// under that interface.
        /// </summary>
        public static String SerializeMRPPackage(MrpPackage mrpPackage, ISerializerHandler serializingService)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("Recommendations", mrpPackage.Recomendations);
            data.Add("Schemas", mrpPackage.schemas);
            data.Add("QueriesData", mrpPackage.QueriesData);
            data.Add("ExceptionString", mrpPackage.ExceptionString);
            // "H" marks HANA and "M" marks any other database type; GetDBTypeString reads this
            // back.
            data.Add("DBType", ConnectionHolder.DbType == DatabaseType.Hana ? "H" : "M");

            foreach (var cacheData in mrpPackage.CachedData)
            {
                switch (cacheData.Key)
                {
                    case "IScenario":
                        var ls = cacheData.Value as LoaderCachedData<ScenarioData>;
                        // The extended model of the scenario is stored, not the document object,
                        // so the reader can refill a new IScenario from it.
                        Scenario scenario = (Scenario)(serializingService.Get(typeof(IScenario)) as IExtendedEntitySerializer).ToModelExtended(ls.Value.Scenario);
                        data.Add("IScenario", scenario);
                        // The reader uses positions 0 to 8 of this list, so the order of these
                        // nine Add calls must match the indexes in DeserializePackage.
                        List<String> tmp = new List<string>();
                        tmp.Add(ls.Value.DatabaseType);
                        tmp.Add(ls.Value.PFApiVersion);
                        tmp.Add(ls.Value.PFBuild);
                        tmp.Add(ls.Value.PFDbVersion);
                        tmp.Add(ls.Value.PFVersion);
                        tmp.Add(ls.Value.SapDB);
                        tmp.Add(ls.Value.SAPUser);
                        tmp.Add(ls.Value.SapVersion);
                        // The time is written only down to the minute, so seconds are lost in a
                        // replay. The pattern must match the reader's ParseExact string exactly.
                        tmp.Add(ls.Value.ExecutionDateTime.ToString("yyyy-MM-dd HH:mm tt"));
                        data.Add("Metadata", tmp);
                        break;
                    case "Items":
                        var la = cacheData.Value as LoaderCachedData<List<ItemMasterDataInfo>>;
                        data.Add("Items", la.Value);
                        break;
                    case "Calendar":
                        var lc = cacheData.Value as BaseCacheData;
                        // The helper adds the calendar's entries to data itself, instead of this
                        // case adding a single value.
                        SerializerHelper.PrepareCalendarToSerialize(data, lc);
                        break;
                    case "WareHouses":
                        var ld = cacheData.Value as LoaderCachedData<WarehousesData>;
                        data.Add("WareHouses", ld.Value);
                        break;
                    case "CT_PF_ManOrd":
                        // Each manufacturing order is turned into its extended model, so the
                        // reader can rebuild it with GetUdo as a new document.
                        var lg = serializingService.Get(typeof(IManufacturingOrder)) as IExtendedEntitySerializer;
                        var lf = cacheData.Value as LoaderCachedData<List<IManufacturingOrder>>;
                        List<object> lmors = new List<object>();
                        foreach (var x in lf.Value)
                        {
                            lmors.Add(lg.ToModelExtended(x));
                        }
                        data.Add("CT_PF_ManOrd", lmors);
                        break;
                    case "17":
                    case "22":
                    case "23":
                    case "1470000113":
                    case "540000006":
                    case "BlanketPurchaseAgreements":
                    case "BlanketSalesAgreements":
                    case "13":
                    case "18":
                    case "1250000001":
                        // All of these document object types share one flattened shape. The output
                        // key is the cache key, so the reader restores each list under the same
                        // loader key.
                        var ly = cacheData.Value as LoaderCachedData<List<IDoc>>;
                        List<SalesOrderSerializedData> so = new List<SalesOrderSerializedData>();
                        foreach (var x in ly.Value)
                        {
                            SalesOrderSerializedData z = new SalesOrderSerializedData();
                            z.DocType = x.DocType;
                            z.DocNum = x.DocNum;
                            z.ReleaseDate = x.ReleaseDate;
                            z.DocEntry = x.DocEntry;
                            z.Draft = x.Draft;
                            z.Source = x.Source;
                            z.Lines = new List<SalesOrderSerializedDataLine>();
                            foreach (var c in x.Lines)
                            {
                                SalesOrderSerializedDataLine l = new SalesOrderSerializedDataLine();
                                l.ItemCode = c.ItemCode;
                                // Only the open quantity is written, in place of the line's full
                                // document quantity.
                                l.InventoryQuantity = c.OpenQuantity;
                                l.Direction = c.Direction;
                                l.LineNum = c.LineNum;
                                l.Revision = c.Revision;
                                l.WhsCode = c.WhsCode;
                                l.DueDate = c.DueDate;
                                l.IsConsumeForecast = c.IsConsumeForecast;
                                z.Lines.Add(l);
                            }
                            so.Add(z);
                        }
                        data.Add(cacheData.Key, so);
                        break;
                    case "RSA":
                        // The cache object is written as it is, through its public members; the
                        // reader uses only its ObjectType property.
                        data.Add("RSA", cacheData.Value);
                        break;
                    case "RPA":
                        data.Add("RPA", cacheData.Value);
                        break;
                    case "198":
                        // Only the Forecasts list of the forecast cache is written, each forecast
                        // as its extended model.
                        var lz = cacheData.Value as LoaderCachedData<ForecastCache>;
                        List<Models.Models.Forecast.Forecast> lfs = new List<Models.Models.Forecast.Forecast>();
                        var ls1 = serializingService.Get(typeof(CylaLia.ProcessForce.API.Documents.MRP.Forecast.IForecast)) as IExtendedEntitySerializer;

                        foreach (var o in lz.Value.Forecasts)
                        {
                            lfs.Add((Models.Models.Forecast.Forecast)ls1.ToModelExtended(o));
                        }
                        data.Add("198", lfs);
                        break;
                    case "SupplyData":
                        var lsd = cacheData.Value as LoaderCachedData<SupplyData>;
                        List<object> serializedVendors = new List<object>();
                        var serializer = serializingService.Get(typeof(IPreferredVendors)) as IExtendedEntitySerializer;
                        foreach (var pv in lsd.Value.PreferedVendors)
                        {
                            serializedVendors.Add(serializer.ToModelExtended(pv));
                        }
                        // Supply data is split into the vendor dictionary under "Supplyer" and the
                        // converted preferred vendors under "Vendors". "SupplyData" is written as
                        // an empty string, and the reader has no case for that key.
                        data.Add("Supplyer", lsd.Value.SupplyerData);
                        data.Add("Vendors", serializedVendors);
                        data.Add("SupplyData", String.Empty);
                        break;
                    case "ProductionData":
                        var lp = cacheData.Value as LoaderCachedData<Dictionary<ItemRev, IBillOfMaterial>>;
                        var lpData = new Dictionary<ItemRev, object>();
                        var serializerProductionData = serializingService.Get(typeof(IBillOfMaterial)) as IExtendedEntitySerializer;
                        // Json.NET would write object dictionary keys as strings, so the ItemRev
                        // keys and the converted BOMs go out as two lists. Both are built from one
                        // Dictionary, whose Keys and Values enumerate in the same order, so index
                        // i of one list pairs with index i of the other.
                        foreach (var entry in lp.Value)
                        {
                            lpData.Add(entry.Key, serializerProductionData.ToModelExtended(entry.Value));
                        }
                        data.Add("ProductionData", lpData.Keys.ToList());
                        data.Add("ProductionDataBoms", lpData.Values.ToList());
                        break;
                    case "MRPConfiguration":
                        var ldx = cacheData.Value as LoaderCachedData<MRPConfigData>;
                        data.Add("MRPConfiguration", ldx.Value);
                        break;
                }
            }
            // StringEnumConverter writes enum values as their names, and the reader uses the same
            // converter.
            String result = JsonConvert.SerializeObject(data,
           new StringEnumConverter());
            return result;
        }

        /// <summary>
        /// Reverse of SerializeMRPPackage, for a package replayed from its debug file: the DBType,
        /// the recorded queries and the cache entries, each under the key its loader reads and in
        /// its loader's data type. The scenario, manufacturing orders, forecasts, preferred vendors
        /// and BOMs are filled back into new documents of the session's company (GetUdo). The
        /// recommendations, schemas and exception text are not read back: the replay makes its own.
        /// </summary>
        public static MrpPackage DeserializePackage(String json, string token, ISerializerHandler serializingService)
        {
            // The writer's StringEnumConverter reads enums back from their names; properties whose
            // setter is not public are written from their getters and read back the same way.
            var settings = new JsonSerializerSettings() { ContractResolver = new NonPublicSetterContractResolver() };
            // The reader must use the same enum form and resolver as the JSON it reads.
            settings.Converters.Add(new StringEnumConverter());
            // Every nested ToObject call below is given this serializer. Without it, Json.NET's
            // default settings would apply and the resolver and converter would not be used.
            var reader = JsonSerializer.Create(settings);
            // Values in this dictionary come back as Json.NET tokens, which the cases below
            // convert with ToObject.
            Dictionary<string, object> data = JsonConvert.DeserializeObject<Dictionary<string, object>>(json, settings);

            MrpPackage mrpPackage = new MrpPackage();
            mrpPackage.DBType = GetDBTypeString(data);
            // The "QueriesData" key must be present, or the indexer throws; if its value is not a
            // JToken, QueriesData stays null.
            mrpPackage.QueriesData = (data["QueriesData"] as JToken)?.ToObject<List<QueryCachedData>>(reader);

            // Keys with no case are skipped: DBType and QueriesData are read above, Metadata,
            // Vendors and ProductionDataBoms are read inside other cases, and the remaining keys
            // are not read back.
            foreach (var entry in data)
            {
                // Each case relies on this being non-null; a key whose value is not a token would
                // make the ToObject calls throw.
                var value = entry.Value as JToken;
                switch (entry.Key)
                {
                    case "IScenario":
                        // The scenario model becomes a new IScenario document of the session's
                        // company, with handlers off while it is filled.
                        var scenario = GetUdo<IScenario, Scenario>(token, serializingService.Get(typeof(IScenario)) as IExtendedEntitySerializer,
                            value.ToObject<Scenario>(reader), ObjectTypes.Scenario);
                        // "Metadata" holds the run's details in the order the writer lists them.
                        var tmp = (data["Metadata"] as JToken).ToObject<List<String>>(reader);
                        ScenarioData scenarioData = new ScenarioData();
                        scenarioData.Scenario = scenario;
                        scenarioData.DatabaseType = tmp[0];
                        scenarioData.PFApiVersion = tmp[1];
                        scenarioData.PFBuild = tmp[2];
                        scenarioData.PFDbVersion = tmp[3];
                        scenarioData.PFVersion = tmp[4];
                        scenarioData.SapDB = tmp[5];
                        scenarioData.SAPUser = tmp[6];
                        scenarioData.SapVersion = tmp[7];
                        // Read with the writer's own format, so the 24-hour hour stands with its AM/PM mark.
                        scenarioData.ExecutionDateTime = DateTime.ParseExact(tmp[8], "yyyy-MM-dd HH:mm tt", CultureInfo.CurrentCulture);
                        // Stored under "IScenario", the key the writer read it from, wrapped in
                        // the loader's cache type.
                        mrpPackage.CachedData.Add("IScenario", new LoaderCachedData<ScenarioData>("IScenario") { Value = scenarioData });
                        break;
                    case "Items":
                        mrpPackage.CachedData.Add("Items", new LoaderCachedData<List<ItemMasterDataInfo>>("Items") { Value = value.ToObject<List<ItemMasterDataInfo>>(reader) });
                        break;
                    case "Calendar":
                        // The helper turns the calendar model back into the cache object that the
                        // writer passed to PrepareCalendarToSerialize.
                        mrpPackage.CachedData.Add("Calendar", SerializerHelper.PrepareCalendarToDeserialize(value.ToObject<CompanyCallendarSerializedModel>(reader)));
                        break;
                    case "WareHouses":
                        mrpPackage.CachedData.Add("WareHouses", new LoaderCachedData<WarehousesData>("WareHouses") { Value = value.ToObject<WarehousesData>(reader) });
                        break;
                    case "CT_PF_ManOrd":
                        var lg = serializingService.Get(typeof(IManufacturingOrder)) as IExtendedEntitySerializer;
                        List<IManufacturingOrder> lmors = new List<IManufacturingOrder>();
                        foreach (var x in value.ToObject<List<Models.Models.ManufacturingOrder.ManufacturingOrder>>(reader))
                        {
                            // Each order is filled into its own new document, so the cache holds
                            // live API objects and not plain models.
                            lmors.Add(GetUdo<IManufacturingOrder, Models.Models.ManufacturingOrder.ManufacturingOrder>(token, lg, x, ObjectTypes.ManufacturingOrder));
                        }
                        mrpPackage.CachedData.Add("CT_PF_ManOrd", new LoaderCachedData<List<IManufacturingOrder>>("CT_PF_ManOrd") { Value = lmors });
                        break;
                    // The document object types come back from their one flattened shape as the
                    // loaders' documents, each line with its header.
                    case "17":
                    case "22":
                    case "23":
                    case "1470000113":
                    case "540000006":
                    case "BlanketPurchaseAgreements":
                    case "BlanketSalesAgreements":
                    case "13":
                    case "18":
                    case "1250000001":
                        // The cache is named by the entry key, so for example the "17" list comes
                        // back as a "17" cache.
                        var docs = new BaseDocumentCache(entry.Key);
                        foreach (var z in value.ToObject<List<SalesOrderSerializedData>>(reader))
                        {
                            BaseDocument x = new BaseDocument();
                            x.DocType = z.DocType;
                            x.DocNum = z.DocNum;
                            x.ReleaseDate = z.ReleaseDate;
                            x.DocEntry = z.DocEntry;
                            x.Draft = z.Draft;
                            x.Source = z.Source;
                            foreach (var c in z.Lines)
                            {
                                // Header links the line back to x, the document it belongs to.
                                BaseDocumentLine l = new BaseDocumentLine() { Header = x };
                                l.ItemCode = c.ItemCode;
                                // The exported open quantity comes back as the line's quantity,
                                // nothing of it consumed.
                                l.DocumentQuantity = c.InventoryQuantity;
                                l.Direction = c.Direction;
                                l.LineNum = c.LineNum;
                                l.Revision = c.Revision;
                                l.WhsCode = c.WhsCode;
                                l.DueDate = c.DueDate;
                                l.IsConsumeForecast = c.IsConsumeForecast;
                                x.Lines.Add(l);
                            }
                            docs.Value.Add(x);
                        }
                        mrpPackage.CachedData.Add(entry.Key, docs);
                        break;
                    case "RSA":
                    case "RPA":
                        // Written as the loader's cache itself. Its loaders cache no documents (a
                        // document's lines point back at it, which the writer could not write), so
                        // the entry comes back as that empty cache.
                        mrpPackage.CachedData.Add(entry.Key, new BaseDocumentCache(value.Value<string>("ObjectType")));
                        break;
                    case "198":
                        var ls1 = serializingService.Get(typeof(CylaLia.ProcessForce.API.Documents.MRP.Forecast.IForecast)) as IExtendedEntitySerializer;
                        ForecastCache forecastCache = new ForecastCache();
                        foreach (var o in value.ToObject<List<Models.Models.Forecast.Forecast>>(reader))
                        {
                            // Each forecast becomes a new IForecast document, added in the order
                            // it was written.
                            forecastCache.Forecasts.Add(GetUdo<CylaLia.ProcessForce.API.Documents.MRP.Forecast.IForecast, Models.Models.Forecast.Forecast>(token, ls1, o, ObjectTypes.Forecast));
                        }
                        mrpPackage.CachedData.Add("198", new LoaderCachedData<ForecastCache>("198") { Value = forecastCache });
                        break;
                    case "Supplyer":
                        // "Supplyer" and "Vendors" come back together as the one "SupplyData" entry.
                        var serializer = serializingService.Get(typeof(IPreferredVendors)) as IExtendedEntitySerializer;
                        SupplyData supplyData = new SupplyData();
                        // The vendor dictionary is read as it was written, keyed by string.
                        supplyData.SupplyerData = value.ToObject<Dictionary<string, CylaLia.ProcessForce.API.Tools.MRP.Data.Vendors.Vendor>>(reader);
                        supplyData.PreferedVendors = new List<IPreferredVendors>();
                        // Read from the top-level "Vendors" key, which must be present whenever
                        // "Supplyer" is.
                        foreach (var pv in (data["Vendors"] as JToken).ToObject<List<Models.Models.PreferredVendors.PreferredVendors>>(reader))
                        {
                            supplyData.PreferedVendors.Add(GetUdo<IPreferredVendors, Models.Models.PreferredVendors.PreferredVendors>(token, serializer, pv, ObjectTypes.PreferredVendors));
                        }
                        mrpPackage.CachedData.Add("SupplyData", new LoaderCachedData<SupplyData>("SupplyData") { Value = supplyData });
                        break;
                    case "ProductionData":
                        // The keys and the BOMs are parallel lists: index i of one belongs to
                        // index i of the other.
                        var serializerProductionData = serializingService.Get(typeof(IBillOfMaterial)) as IExtendedEntitySerializer;
                        var keys = value.ToObject<List<ItemRev>>(reader);
                        var boms = (data["ProductionDataBoms"] as JToken).ToObject<List<Models.Models.BillOfMaterials.BillOfMaterial>>(reader);
                        var productionData = new Dictionary<ItemRev, IBillOfMaterial>();
                        // The count comes from keys, so boms needs at least as many entries.
                        // Dictionary.Add throws if two keys compare equal.
                        for (int i = 0; i < keys.Count; i++)
                        {
                            // Each BOM is filled into a new document before it is paired with its
                            // key.
                            productionData.Add(keys[i], GetUdo<IBillOfMaterial, Models.Models.BillOfMaterials.BillOfMaterial>(token, serializerProductionData, boms[i], ObjectTypes.BillOfMaterial));
                        }
                        mrpPackage.CachedData.Add("ProductionData", new LoaderCachedData<Dictionary<ItemRev, IBillOfMaterial>>("ProductionData") { Value = productionData });
                        break;
                    case "MRPConfiguration":
                        // The configuration is read back as plain data, without GetUdo.
                        mrpPackage.CachedData.Add("MRPConfiguration", new LoaderCachedData<MRPConfigData>("MRPConfiguration") { Value = value.ToObject<MRPConfigData>(reader) });
                        break;
                }
            }
            return mrpPackage;
        }

        /// <summary>
        /// Lets DeserializePackage set a property through a setter that is not public (e.g. a
        /// vendor's CardCode), as the writer wrote it from its getter.
        /// </summary>
        private class NonPublicSetterContractResolver : DefaultContractResolver
        {
            /// <summary>
            /// Properties that Json.NET marks read-only are made writable when a setter of any
            /// access level exists. Getter-only properties and other members stay read-only.
            /// </summary>
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                if (!property.Writable)
                {
                    // GetSetMethod(true) includes private and protected setters.
                    property.Writable = (member as PropertyInfo)?.GetSetMethod(true) != null;
                }
                return property;
            }
        }

        /// <summary>
        /// A null dictionary or a missing key gives "H". For example, a package written on a
        /// database other than HANA reads back as "M".
        /// </summary>
        private static string GetDBTypeString(Dictionary<string, object> deserializedData)
        {
            if (deserializedData == null)
            {
                return "H";
            }
            object obj = null;
            if (deserializedData.TryGetValue("DBType", out obj))
            {
                return obj.ToString();
            }
            else
            {
                return "H";
            }
        }

        /// <summary>
        /// Builds a new document of objType for the session token and fills it from the model.
        /// SetHandlers is found by reflection as a public method taking one bool; it is switched
        /// off before the fill and back on afterwards.
        /// </summary>
        private static K GetUdo<K, T>(string token, IExtendedEntitySerializer Serializer, T model, ObjectTypes objType)
            where K : IUDOBean
            where T : AppEngineUdo
        {
            // Each call creates a fresh document, so a replayed package never shares objects with
            // another package.
            K document = UdoFactoryClass.CreateDocument(token, objType);
            MethodInfo setHandlers = document.GetType().GetMethod("SetHandlers", new Type[] { typeof(bool) });
            // Handlers are off so that filling the fields does not set off the document's own
            // handler logic.
            setHandlers.Invoke(document, new object[] { false });
            // the package holds the whole document (its writer leaves WithDefauls unset): no defaults are kept
            model.WithDefauls = false;
            // FillNewExtended may return a different instance, so handlers are turned back on for
            // the returned document.
            document = (K)Serializer.FillNewExtended(document, model);
            setHandlers.Invoke(document, new object[] { true });
            return document;
        }
    }
}
