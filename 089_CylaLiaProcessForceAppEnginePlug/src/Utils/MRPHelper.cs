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

namespace CylaLia.ProcessForce.AppEngine.Plugin.Utils
{
    /// <summary>
    /// Packs the cached data of a planning run into a single JSON document that is sent to the
    /// client.
    /// </summary>
    public class MRPHelper
    {
        /// <summary>
        /// Each cache entry is added under a fixed key, so two entries that map to the same key
        /// make Dictionary.Add throw. Cache entries whose key is not listed below are dropped
        /// without a trace.
        /// </summary>
        public static String SerializeMRPPackage(MrpPackage mrpPackage, ISerializerHandler serializingService)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("Recommendations", mrpPackage.Recomendations);
            data.Add("Schemas", mrpPackage.schemas);
            data.Add("QueriesData", mrpPackage.QueriesData);
            data.Add("ExceptionString", mrpPackage.ExceptionString);
            // "H" is written for HANA and "M" for any other database type. GetDBTypeString reads
            // this key back and falls back to "H" when it is absent.
            data.Add("DBType", ConnectionHolder.DbType == DatabaseType.Hana ? "H" : "M");

            foreach (var cacheData in mrpPackage.CachedData)
            {
                switch (cacheData.Key)
                {
                    case "IScenario":
                        // The "as" casts below return null when the cached value has a different
                        // generic type, and the next dereference then throws. Each key must match
                        // its loader's data type.
                        var ls = cacheData.Value as LoaderCachedData<ScenarioData>;
                        Scenario scenario = (Scenario)(serializingService.Get(typeof(IScenario)) as IExtendedEntitySerializer).ToModelExtended(ls.Value.Scenario);
                        // Adding "IScenario" and "Metadata" makes a second scenario entry fail on
                        // the duplicate key.
                        data.Add("IScenario", scenario);
                        List<String> tmp = new List<string>();
                        tmp.Add(ls.Value.DatabaseType);
                        tmp.Add(ls.Value.PFApiVersion);
                        tmp.Add(ls.Value.PFBuild);
                        tmp.Add(ls.Value.PFDbVersion);
                        tmp.Add(ls.Value.PFVersion);
                        tmp.Add(ls.Value.SapDB);
                        tmp.Add(ls.Value.SAPUser);
                        tmp.Add(ls.Value.SapVersion);
                        // The 24-hour HH together with tt produces strings like "2024-03-05 14:30
                        // PM". Readers must not expect 12-hour clock values.
                        tmp.Add(ls.Value.ExecutionDateTime.ToString("yyyy-MM-dd HH:mm tt"));
                        data.Add("Metadata", tmp);
                        break;
                    case "Items":
                        var la = cacheData.Value as LoaderCachedData<List<ItemMasterDataInfo>>;
                        data.Add("Items", la.Value);
                        break;
                    case "Calendar":
                        var lc = cacheData.Value as BaseCacheData;
                        SerializerHelper.PrepareCalendarToSerialize(data, lc);
                        break;
                    case "WareHouses":
                        var ld = cacheData.Value as LoaderCachedData<WarehousesData>;
                        data.Add("WareHouses", ld.Value);
                        break;
                    case "CT_PF_ManOrd":
                        var lg = serializingService.Get(typeof(IManufacturingOrder)) as IExtendedEntitySerializer;
                        var lf = cacheData.Value as LoaderCachedData<List<IManufacturingOrder>>;
                        List<object> lmors = new List<object>();
                        foreach (var x in lf.Value)
                        {
                            lmors.Add(lg.ToModelExtended(x));
                        }
                        data.Add("CT_PF_ManOrd", lmors);
                        break;
                    // These keys are document object types. They share one flattened shape, each
                    // stored under its own key. The numeric keys are used as they stand.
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
                                // The line's open quantity, not its original quantity, is exported
                                // as InventoryQuantity.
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
                        data.Add("RSA", cacheData.Value);
                        break;
                    case "RPA":
                        data.Add("RPA", cacheData.Value);
                        break;
                    case "198":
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
                        // Supply data is split into "Supplyer" and "Vendors". The "SupplyData" key
                        // is kept but always holds an empty string.
                        data.Add("Supplyer", lsd.Value.SupplyerData);
                        data.Add("Vendors", serializedVendors);
                        data.Add("SupplyData", String.Empty);
                        break;
                    case "ProductionData":
                        var lp = cacheData.Value as LoaderCachedData<Dictionary<ItemRev, IBillOfMaterial>>;
                        var lpData = new Dictionary<ItemRev, object>();
                        var serializerProductionData = serializingService.Get(typeof(IBillOfMaterial)) as IExtendedEntitySerializer;
                        // The serialized BOMs are copied into a dictionary so that keys and values
                        // can be emitted as two separate lists.
                        foreach (var entry in lp.Value)
                        {
                            lpData.Add(entry.Key, serializerProductionData.ToModelExtended(entry.Value));
                        }
                        // ProductionData and ProductionDataBoms are parallel lists. Index i of the
                        // keys belongs to index i of the BOMs, because both come from the same
                        // dictionary enumeration.
                        data.Add("ProductionData", lpData.Keys.ToList());
                        data.Add("ProductionDataBoms", lpData.Values.ToList());
                        break;
                    case "MRPConfiguration":
                        var ldx = cacheData.Value as LoaderCachedData<MRPConfigData>;
                        data.Add("MRPConfiguration", ldx.Value);
                        break;
                }
            }
            // StringEnumConverter writes enums by name instead of by number.
            String result = JsonConvert.SerializeObject(data,
           new StringEnumConverter());
            return result;
        }

        /// <summary>
        /// Returns "H" when the data is null or when it has no DBType key. A stored null value
        /// throws in ToString.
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
        /// Handlers are switched off while the serializer fills the new document, then switched
        /// back on. If FillNewExtended throws, the handlers stay off on that discarded instance.
        /// GetMethod returns null, and Invoke then throws, when the document type has no public
        /// SetHandlers(bool).
        /// </summary>
        private static K GetUdo<K, T>(string token, IExtendedEntitySerializer Serializer, T model, ObjectTypes objType)
            where K : IUDOBean
            where T : AppEngineUdo
        {
            K document = UdoFactoryClass.CreateDocument(token, objType);
            MethodInfo setHandlers = document.GetType().GetMethod("SetHandlers", new Type[] { typeof(bool) });
            setHandlers.Invoke(document, new object[] { false });
            document = (K)Serializer.FillNewExtended(document, model);
            setHandlers.Invoke(document, new object[] { true });
            return document;
        }
    }
}
