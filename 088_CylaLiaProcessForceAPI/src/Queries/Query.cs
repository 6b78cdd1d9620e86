/*
 * Hands out one query provider per functional area (costing, technology, MRP, system, item
 * details, ingredients, maintenance, pick and pack, scheduling, quality control, business partners
 * and plant maintenance) through static properties. Eleven of the twelve getters choose a SQL
 * Server or HANA implementation by reading ConnectionHolder.DbType the first time they are asked.
 * Each getter then keeps that instance in a static field for all later calls. Because of this
 * caching, the connection's database type has to be set before any provider is first requested,
 * and changing it afterwards does not replace providers already created. The maintenance provider
 * has a single implementation and ignores the database type.
 */
using CylaLia.ProcessForce.API.Queries.BusinessPartners;
using CylaLia.ProcessForce.API.Queries.CostingQueries;
using CylaLia.ProcessForce.API.Queries.Ingredients;
using CylaLia.ProcessForce.API.Queries.ItemDetails;
using CylaLia.ProcessForce.API.Queries.Maintanance;
using CylaLia.ProcessForce.API.Queries.MRP;
using CylaLia.ProcessForce.API.Queries.PickAndPack;
using CylaLia.ProcessForce.API.Queries.PlantMaintenance;
using CylaLia.ProcessForce.API.Queries.QualityControl;
using CylaLia.ProcessForce.API.Queries.Scheduling;
using CylaLia.ProcessForce.API.Queries.SystemQueries;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Queries
{
    /// <summary>
    /// All members are static, so callers read the properties on the type itself, and an instance
    /// of Query carries no state of its own.
    /// </summary>
    [AppEngineQueryManger]
    public class Query
    {
        /// <summary>
        /// These fields back the properties below and start as null, which the getters treat as not
        /// yet created. A field stays null if the database type matched neither case, so its getter
        /// tries again on the next call.
        /// </summary>
        private static ICostingQueries _CostingQueries = null;
        private static ITechnologyQueries _TechnologyQueries = null;
        private static IMRPQueries _MRPQueries = null;
        private static ISystemQueries _SystemQueries = null;
        private static IItemDetailsQueries _ItemDetailsQueries = null;
        private static IIngredientsQueries _IngredientsQueries = null;
        /// <summary>
        /// Unlike its neighbours, this cache is filled from one implementation with no database
        /// switch.
        /// </summary>
        private static IMaintananceBaseQuery _MaintananceBaseQueries = null;
        private static IPickAndPackQueries _PickAndPackQueries = null;
        private static ISchedulingQueries _SchedulingQueries = null;
        private static IQualityControlQueries _QualityControlQueries = null;
        private static IBusinessPartnersQueries _BusinessPartnersQueries = null;
        private static IPlantMaintenanceQueries _PlantMaintenanceQueries = null;


        /// <summary>
        /// Example: with DbType set to Hana, the first read creates a CostingSapHanaQueries and
        /// stores it. A second read skips the switch and returns that same object, even if DbType
        /// has since become SQL.
        /// </summary>
        public static ICostingQueries CostingQueries
        {
            get
            {
                // This null check is what makes creation happen once. Without it, every access
                // would build a new provider and read the database type again.
                if (_CostingQueries == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _CostingQueries = new CostingSqlServerQuerties();
                            break;
                        case DatabaseType.Hana:
                            _CostingQueries = new CostingSapHanaQueries();
                            break;
                    }

                // If DbType was neither SQL nor Hana, no case ran and the caller gets null back.
                return _CostingQueries;
            }
        }

        /// <summary>
        /// Technology queries use the same pattern: they are resolved by database type on first use
        /// and then reused.
        /// </summary>
        public static ITechnologyQueries TechnologyQueries
        {
            get
            {
                if (_TechnologyQueries == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _TechnologyQueries = new SQLTechnologyQueries();
                            break;
                        case DatabaseType.Hana:
                            _TechnologyQueries = new HANATechnologyQueries();
                            break;
                    }

                return _TechnologyQueries;
            }
        }

        /// <summary>
        /// The MRP provider's implementation is fixed by whichever database type is current at the
        /// first read that matches a case.
        /// </summary>
        public static IMRPQueries MRPQueries
        {
            get
            {
                if (_MRPQueries == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _MRPQueries = new MRPSqlServerQuerties();
                            break;
                        case DatabaseType.Hana:
                            _MRPQueries = new MRPSapHanaQueries();
                            break;
                    }

                return _MRPQueries;
            }
        }

        /// <summary>
        /// The cache is a static field shared by the whole process, so every caller of
        /// SystemQueries works with the same instance.
        /// </summary>
        public static ISystemQueries SystemQueries
        {
            get
            {
                if (_SystemQueries == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _SystemQueries = new SQLSystemQueries();
                            break;
                        case DatabaseType.Hana:
                            _SystemQueries = new HANASystemQueries();
                            break;
                    }

                return _SystemQueries;
            }
        }

        public static IItemDetailsQueries ItemDetailsQueries
        {
            get
            {
                if (_ItemDetailsQueries == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _ItemDetailsQueries = new SQLItemDetailsQueries();
                            break;
                        case DatabaseType.Hana:
                            _ItemDetailsQueries = new HAHAItemDetailsQueries();
                            break;
                    }

                return _ItemDetailsQueries;
            }
        }

        public static IIngredientsQueries IngredientsQueries
        {
            get
            {
                if (_IngredientsQueries == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _IngredientsQueries = new SQLIngredientsQueries();
                            break;
                        case DatabaseType.Hana:
                            _IngredientsQueries = new HAHAIngredientsQueries();
                            break;
                    }

                return _IngredientsQueries;
            }
        }


        /// <summary>
        /// There is no switch here: the one MaintananceBaseQuery instance serves both SQL and Hana
        /// connections, and because it is built with new, this getter never returns null.
        /// </summary>
        public static IMaintananceBaseQuery MaintananceBaseQueries
        {
            get
            {
                if (_MaintananceBaseQueries == null)
                    _MaintananceBaseQueries = new MaintananceBaseQuery();

                return _MaintananceBaseQueries;
            }
        }


        /// <summary>
        /// The pick and pack provider is resolved and cached like the database-dependent providers
        /// above.
        /// </summary>
        public static IPickAndPackQueries PickAndPackQueries
        {
            get
            {
                if (_PickAndPackQueries == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _PickAndPackQueries = new SQLPickAndPackQueries();
                            break;
                        case DatabaseType.Hana:
                            _PickAndPackQueries = new HAHAPickAndPackQueries();
                            break;
                    }

                return _PickAndPackQueries;
            }
        }

        /// <summary>
        /// The two cases map DatabaseType.SQL and DatabaseType.Hana to their own scheduling
        /// classes, and any other value leaves the cache empty.
        /// </summary>
        public static ISchedulingQueries SchedulingQueries
        {
            get
            {
                if (_SchedulingQueries == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _SchedulingQueries = new SQLSchedulingQueries();
                            break;
                        case DatabaseType.Hana:
                            _SchedulingQueries = new HANASchedulingQueries();
                            break;
                    }

                return _SchedulingQueries;
            }
        }

        /// <summary>
        /// The quality control provider follows the same first-read rule, so its SQL or HANA choice
        /// cannot change later in the process.
        /// </summary>
        public static IQualityControlQueries QualityControlQueries
        {
            get
            {
                if (_QualityControlQueries == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _QualityControlQueries = new QualityControlSqlServerQuerties();
                            break;
                        case DatabaseType.Hana:
                            _QualityControlQueries = new QualityControlSapHanaQueries();
                            break;
                    }

                return _QualityControlQueries;
            }
        }


        /// <summary>
        /// The business partners provider uses an MSSQL-named class for the SQL case and a HANA
        /// class for the Hana case.
        /// </summary>
        public static IBusinessPartnersQueries BusinessPartnersQueries
        {
            get
            {
                if (_BusinessPartnersQueries == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _BusinessPartnersQueries = new MSSQLBusinessPartnersQueries();
                            break;
                        case DatabaseType.Hana:
                            _BusinessPartnersQueries = new HANABusinessPartnersQueries();
                            break;
                    }

                return _BusinessPartnersQueries;
            }
        }

        /// <summary>
        /// To add a new area, add an interface field and a getter with the same null check and
        /// switch, and give it both SQL and Hana cases so neither database type returns null.
        /// </summary>
        public static IPlantMaintenanceQueries PlantMaintenanceQueries
        {
            get
            {
                if (_PlantMaintenanceQueries == null)
                    switch (ConnectionHolder.DbType)
                    {
                        case DatabaseType.SQL:
                            _PlantMaintenanceQueries = new PlantMaintenanceSqlServerQueries();
                            break;
                        case DatabaseType.Hana:
                            _PlantMaintenanceQueries = new PlantMaintenanceSapHanaQueries();
                            break;
                    }

                return _PlantMaintenanceQueries;
            }
        }
    }
}
