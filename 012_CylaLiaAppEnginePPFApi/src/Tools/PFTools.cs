/*
 * Loads ProcessForce manufacturing orders by key, finds a routing operation resource line by its
 * line number, and keeps in-memory maps from operation and resource codes to their names. Each
 * name map is filled from its table on the first request made while the map is empty, and is
 * reused after that. A Clear call replaces the map with an empty one, which makes the next request
 * query the table again. GetOperationName and GetResourceName read these maps, and the Session
 * overloads get the company from the session and then call the company or order overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.BaseLayer.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.AppEngine.PPF.Api.Tools
{
    public class PFTools : IPFTools
    {
        /// <summary>
        /// Map from operation code to operation name; an empty map counts as not loaded, so a query
        /// that returns no rows leaves it empty and runs again on the next call.
        /// </summary>
        private Dictionary<string, string> _operationsNames;
        private Dictionary<string, string> _resourcesNames;

        public PFTools()
        {
            _operationsNames = new Dictionary<string, string>();
            _resourcesNames = new Dictionary<string, string>();
        }

        public IManufacturingOrder GetManufacturingOrder(Session session, int DocEntry)
        {
            return GetManufacturingOrder(session.GetCompany<IProcessForceCompany>(), DocEntry);
        }

        public IManufacturingOrder GetManufacturingOrder(IProcessForceCompany pfCompany, int DocEntry)
        {
            IManufacturingOrder manufacturingOrder = pfCompany.CreatePFObject(ObjectTypes.ManufacturingOrder);

            // Any result from GetByKey other than zero is treated as not found, so the method
            // throws instead of returning an order that was not loaded.
            if (manufacturingOrder.GetByKey(DocEntry.ToString()) != 0)
                throw new Exception($"Manufacturing Order with DocEntry: {DocEntry} don't exists");

            return manufacturingOrder;
        }

        public IManufacturingOrderRoutingOperationResources GetManufacturingOrderRoutingOperationResourceLine(Session session, int DocEntry, int LineNum)
        {
            IManufacturingOrder manufacturingOrder = GetManufacturingOrder(session, DocEntry);
            return GetManufacturingOrderRoutingOperationResourceLine(manufacturingOrder, LineNum);
        }

        public IManufacturingOrderRoutingOperationResources GetManufacturingOrderRoutingOperationResourceLine(IManufacturingOrder manufacturingOrder, int LineNum)
        {
            // Matches on U_LineNum, not on position in the collection; returns null when no line
            // has that number, and the first match when several lines share it.
            return manufacturingOrder.RoutingOperationResources.Where(rl => rl.U_LineNum == LineNum).FirstOrDefault();
        }

        public void ClearOprationsNamesCache()
        {
            // Because the map is now empty, the next GetOperationsNames call re-runs the query.
            this._operationsNames = new Dictionary<string, string>();
        }

        public void ClearResourcesNamesCache()
        {
            this._resourcesNames = new Dictionary<string, string>();
        }

        public string GetOperationName(string token, string OperationCode)
        {
            string OperationName;

            // TryGetValue leaves OperationName null when the code is absent, so unknown codes
            // return null instead of throwing.
            this.GetOperationsNames(token).TryGetValue(OperationCode, out OperationName);

            return OperationName;
        }

        public string GetResourceName(string token, string ResourceCode)
        {
            string ResourceName;

            this.GetResourcesNames(token).TryGetValue(ResourceCode, out ResourceName);

            return ResourceName;
        }

        public Dictionary<string, string> GetOperationsNames(string token)
        {
            // When the map is already filled, it is returned as is and the token is not used.
            if (this._operationsNames.Count > 0)
                return this._operationsNames;

            // Rows go into a local dictionary that is assigned to the field only after every row
            // is read, so the field never holds a partly filled map.
            Dictionary<string, string> OperationsNames = new Dictionary<string, string>();

            QueryManager queryManager = new QueryManager
            {
                SimpleTableName = "@CT_PF_OOPR",
            };

            queryManager.SetSimpleResultFields("U_OprCode", "U_OprName");

            using (CTRecordset rs = queryManager.ExecuteSimpleParameters(token))
            {
                // The loop stops at EoF; MoveNext at the end of each pass is what moves it toward
                // EoF.
                while (!rs.EoF)
                {
                    string OprCode = rs.Fields.Item("U_OprCode").Value;
                    string OprName = rs.Fields.Item("U_OprName").Value;

                    // Add throws on a duplicate operation code, which ends the load before the
                    // field is assigned and leaves the previous map in place.
                    OperationsNames.Add(OprCode, OprName);

                    rs.MoveNext();
                }
            }

            lock (this._operationsNames)
            {
                this._operationsNames = OperationsNames;
            }

            return this._operationsNames;
        }

        public Dictionary<string, string> GetResourcesNames(string token)
        {
            // Uses the same empty-means-unloaded rule as GetOperationsNames, here for resource
            // names.
            if (this._resourcesNames.Count > 0)
                return this._resourcesNames;

            Dictionary<string, string> ResourceNames = new Dictionary<string, string>();

            QueryManager queryManager = new QueryManager
            {
                SimpleTableName = "@CT_PF_ORSC",
            };

            queryManager.SetSimpleResultFields("U_RscCode", "U_RscName");

            using (CTRecordset rs = queryManager.ExecuteSimpleParameters(token))
            {
                while (!rs.EoF)
                {
                    string RscCode = rs.Fields.Item("U_RscCode").Value;
                    string RscName = rs.Fields.Item("U_RscName").Value;

                    // A duplicate resource code throws here, as in the operations load.
                    ResourceNames.Add(RscCode, RscName);

                    rs.MoveNext();
                }
            }

            lock (this._resourcesNames)
            {
                this._resourcesNames = ResourceNames;
            }

            return this._resourcesNames;
        }

        public (string TableName, string ObjectDescription) GetTableInfoForSAPObjType(BoObjectTypes ObjType)
        {
            (string TableName, string ObjectDescription) TableInfo = (string.Empty, string.Empty);

            if (String.IsNullOrWhiteSpace(TableInfo.TableName))
                throw new Exception(String.Format("Table info for given Object Type: {0} not found", ObjType));

            return TableInfo;
        }
    }
}
