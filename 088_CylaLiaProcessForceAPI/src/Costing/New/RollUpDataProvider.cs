/*
 * Gathers the data a cost roll-up needs for one token. CollectData checks that the data layer is
 * connected, opens a connection and reads the base data that names the all-items table. It then
 * runs four groups of store collections in parallel, using stores resolved from the container,
 * closes the connection and records the elapsed time. The token, the stored connection and the
 * table name are shared state across these steps, so CollectData must run before
 * GetBillOfMaterialCodes can use the table name.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Costing.New.Stores;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries;
using static CylaLia.ProcessForce.API.Queries.Query;
using StructureMap;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Concurrent;
using System.Data;

namespace CylaLia.ProcessForce.API.Costing.New
{
    public class RollUpDataProvider
    {
        #region constructor

        /// <summary>
        /// Resolves each store whose Collect call CollectData triggers.
        /// </summary>
        private readonly IContainer container;
        public readonly RollUpParameters parameters;
        /// <summary>
        /// Backing field written by the Connection setter and read back only through
        /// GetRealConnection.
        /// </summary>
        DbConnection _conn;

        public RollUpDataProvider(IContainer container, RollUpParameters parameters)
        {
            this.container = container;
            this.parameters = parameters;
        }

        #endregion constructor

        #region readonly properties

        /// <summary>
        /// Turns each row of the bill-of-materials query into its BomCode string, using the Token
        /// and AllItemsTableName set during CollectData; a query with no rows gives an empty list.
        /// </summary>
        internal IEnumerable<string> GetBillOfMaterialCodes()
        {
            var results = new List<String>();
            using (var bomCodes = CostingQueries.GetBomCodesForRollUp(Token, AllItemsTableName, Connection))
            {
                results = bomCodes.Select(p => p.Get<string>("BomCode")).ToList();
            }
            return results;
        }

        #endregion readonly properties
        #region properties
        public string Token { get; private set; }
        public string AllItemsTableName { get; set; }
        public DbConnection Connection
        {
            get
            {
                 
                return null;
            }
            private set {
               
                this._conn = value;
            }
        }

        /// <summary>
        /// Returns the stored connection itself, which CollectData uses both to run the base-data
        /// query and to close and dispose it afterwards.
        /// </summary>
        public DbConnection GetRealConnection()
        {
            return this._conn;
        }
        /// <summary>
        /// Covers the whole CollectData run, from the connection check through the close.
        /// </summary>
        public TimeSpan CollectTime { get; private set; }

        #endregion properties

        #region working methods

        public Result CollectData(string token)
        {
            var sw = Stopwatch.StartNew();
            // Token must be set first, because the connection check, the connection lookup and the
            // base-data query all read it.
            Token = token;
            Result result = new Result();
            

            #region Prepare Connection
           InitializeConnection();

            // Runs before the parallel step, so AllItemsTableName is already set when the
            // collections start.
            PrepareInitialDataTables();

                    #endregion Prepare Connection

                    #region Collect Data

                    // Blocks until all four groups have returned; within a group, the stores are
                    // collected in the order listed.
                    System.Threading.Tasks.Parallel.Invoke(
                        () => CollectCostingData(),
                        () => CollectBillOfMaterialsData(),
                        () => CollectResourceData(),
                        () => GetNames()

                        );
            #endregion Collect Data

            GetRealConnection().Close();
            GetRealConnection().Dispose();
            // Clears the stored field through the setter, so GetRealConnection returns null after
            // a run.
            Connection = null;
            sw.Stop();
            CollectTime = sw.Elapsed;

            return result;
        }

        private void GetNames()
        {
            container.GetInstance<ItemStore>().Collect();
            container.GetInstance<RoutingNameStore>().Collect();
            container.GetInstance<OperationNameStore>().Collect();
            container.GetInstance<ResourceNameStore>().Collect();
        }

        private void CollectResourceData()
        {
            container.GetInstance<ResourceCostStore>().Collect();
        }

        private void CollectCostingData()
        {
            container.GetInstance<CostEntityStore>().Collect();
            container.GetInstance<CPScrapEntityStore>().Collect();
        }

        private void CollectBillOfMaterialsData()
        {
            container.GetInstance<BillOfMaterialStore>().Collect();
        }

        private void PrepareInitialDataTables()
        {

            // The first field of each record is a table name, and each pass overwrites
            // AllItemsTableName, so the last record wins: records A then B leave B. With no
            // records, the property keeps its earlier value.
            using (var rs = CostingQueries.GetRollUpBaseData(Token, parameters, GetRealConnection()))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {

                    
                    string tableName = rs.Fields.Item(0).Value;
                    this.AllItemsTableName = tableName;

                    rs.MoveNext();
                }
            }

        }

        private void InitializeConnection()
        {
            // A data layer that is not connected throws DataLayerNotInitializedException here,
            // before any connection is requested.
            CheckIfDirectAccesIsEnabled();
            Connection = DataLayer.GetConnection(Token);
        }


        private void CheckIfDirectAccesIsEnabled()
        {
            if (DataLayer.GetLayerState(Token) != DataLayerState.Connected)
                throw new DataLayerNotInitializedException();
        }

        #endregion working methods
    }
}
