/*
 * Keeps a cache of dependency-injection containers keyed by a token string, and runs three
 * database queries under that token. Each query method loads SQL text from QueryResourceManager by
 * a resource key, binds document parameters on a QueryManager, executes it with the token and
 * returns the CTRecordset unchanged. The container methods all share the _containerCache field.
 * The Log attribute applies PostSharp logging to types matching its name pattern.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Resources.Technology;
using NLog;
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    [Log(AttributeTargetTypes = "CylaLia.ProcessForce.API.Core.*Repository|Queries.*")]
    public partial class BaseTechnologyQueries
    {
        /// <summary>
        /// Adds the container only when the token is not yet cached. A repeat call with the same
        /// token keeps the first container and does not fail on a duplicate key.
        /// </summary>
        public void AddContainer(string token, IContainer container)
        {

            try
            {
                IContainer existing = null;
                if (!_containerCache.TryGetValue(token, out existing))
                    _containerCache.Add(token, container);
            }
            catch (Exception Ex)
            {
                // The rethrow keeps the original stack trace, so callers see the underlying
                // exception.
                throw;
            }

        }

        /// <summary>
        /// Removing a token that is not cached does nothing.
        /// </summary>
        public void RemoveContainer(string token)
        {
            try
            {
                IContainer existing = null;
                if (_containerCache.TryGetValue(token, out existing))
                    _containerCache.Remove(token);
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null for an unknown token, because TryGetValue leaves existing at its default.
        /// </summary>
        public IContainer GetContainer(string token)
        {
            try
            {
                IContainer existing = null;
                _containerCache.TryGetValue(token, out existing);
                return existing;
            }
            catch (Exception Ex)
            {
                throw;
            }
        }



        /// <summary>
        /// The "DocId" parameter name must match the parameter used in the resource's SQL text.
        /// </summary>
        public CTRecordset GetManufacturingOrderRefreshedPlannedCostsForItems(string token, int docId)
        {
            try
            {
                var queryManager = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetManufacturingOrderRefreshedPlannedCostsForItems"),
                };
                queryManager.AddParameter("DocId", docId);

                var result = queryManager.Execute(token);
                return result;
            }
            catch (Exception Ex)
            {
                throw;
            }
        }


        public CTRecordset GetManufacturingOrderRefreshedPlannedCostsForResources(string token, int docId)
        {
            try
            {
                var queryManager = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetManufacturingOrderRefreshedPlannedCostsForResources"),
                };
                queryManager.AddParameter("DocId", docId);

                var result = queryManager.Execute(token);
                return result;
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Tries the MOR-based query first and switches CommandText to the Opr variant only when
        /// that returns zero records. The returned recordset always comes from the second Execute
        /// call.
        /// </summary>
        public CTRecordset GetAltResourcesBasedOnMOR(string Token, int DocEntry, int LineID)
        {
            try
            {
                var queryManager = new QueryManager();
                queryManager.CommandText = QueryResourceManager.GetResurce("GetAltResourcesBasedOnMORFromMOR");
                queryManager.AddParameter("DocEntry", DocEntry);
                queryManager.AddParameter("LineNum", LineID);

                if (queryManager.Execute(Token).RecordCount == 0)
                {
                    queryManager.CommandText = QueryResourceManager.GetResurce("GetAltResourcesBasedOnMORFromOpr");
                }
                queryManager.AddParameter("DocEntry", DocEntry);
                queryManager.AddParameter("LineNum", LineID);
                var result = queryManager.Execute(Token);
                return result;

            }
            catch (Exception Ex)
            {
                throw;
            }
        }

    }
}
