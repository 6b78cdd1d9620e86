using System.Collections.Concurrent;
using System.Resources;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Resources
{
    /// <summary>
    /// The SQL texts of ProcessForce's queries, by name, from the embedded resources of one area
    /// ("CylaLia.ProcessForce.API.Resources.{area}.SAPHanaQueries" or ".MSSQLQueries", by the company's
    /// database type), as CylaLia.Core2.Resources.QueryResourceManager does for the base queries.
    /// </summary>
    internal static class QueryResources
    {
        /// <summary>
        /// One ResourceManager per base name, shared across threads. GetOrAdd may build a manager
        /// twice under a race, but only one is kept.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ResourceManager> _managers = new ConcurrentDictionary<string, ResourceManager>();

        internal static string Get(string area, string resourceName)
        {
            // Examples: area "Costing" on HANA reads
            // "CylaLia.ProcessForce.API.Resources.Costing.SAPHanaQueries"; a null area on SQL
            // Server reads "CylaLia.ProcessForce.API.Resources.MSSQLQueries". DbType is read on
            // every call.
            string baseName = "CylaLia.ProcessForce.API.Resources." + (area == null ? "" : area + ".") + (ConnectionHolder.DbType == DatabaseType.Hana ? "SAPHanaQueries" : "MSSQLQueries");
            // GetString returns null, not an exception, when the name is not in the resource set.
            string text = _managers.GetOrAdd(baseName, name => new ResourceManager(name, typeof(QueryResources).Assembly)).GetString(resourceName);
            // A missing query fails here with its name and base name, instead of running null SQL.
            if (text == null)
                throw new MissingManifestResourceException(string.Format("Query {0} not found in {1}", resourceName, baseName));
            return text;
        }
    }

    internal class QueryResourceManager
    {
        /// <summary>
        /// A null area reads the root resources of this namespace.
        /// </summary>
        public static string GetResurce(string ResourceName) { return QueryResources.Get(null, ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.BusinessPartners
{
    internal class QueryResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("BusinessPartners", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.CostedBillOfMaterials
{
    internal class CostedBillOfMaterialsResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("CostedBillOfMaterials", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.Costing
{
    /// <summary>
    /// Several classes are named QueryResourceManager and differ only by namespace, so a file's
    /// using directive decides which area its queries come from.
    /// </summary>
    internal class QueryResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("Costing", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.Ingredients
{
    internal class IngredientsQueryResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("Ingredients", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.ItemDetails
{
    internal class QueryResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("ItemDetails", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.Maintanance
{
    internal class QueryResourceManager
    {
        /// <summary>
        /// The area string must match the resource namespace exactly as it is spelled.
        /// </summary>
        public static string GetResurce(string ResourceName) { return QueryResources.Get("Maintanance", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.MORSelector
{
    internal class MORSelectorResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("MORSelector", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.MRP
{
    internal class QueryResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("MRP", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.PickAndPack
{
    internal class PickAndPackResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("PickAndPack", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.PlanningCostingDetails
{
    internal class PlanningDetailsQueryResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("PlanningCostingDetails", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.PlantMaintenance
{
    internal class QueryResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("PlantMaintenance", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.QualityControl
{
    internal class QueryResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("QualityControl", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.Scheduling
{
    internal class QueryResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("Scheduling", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.SupplierScoreCard
{
    internal class SupplierScoreCardResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("SupplierScoreCard", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.System
{
    internal class QueryResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("System", ResourceName); }
    }
}

namespace CylaLia.ProcessForce.API.Resources.Technology
{
    internal class QueryResourceManager
    {
        public static string GetResurce(string ResourceName) { return QueryResources.Get("Technology", ResourceName); }
    }
}
