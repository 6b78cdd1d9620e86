/*
 * Runs stored SQL statements. Each method loads its command text from QueryResourceManager under a
 * key matching its own name, binds any named parameters, and executes it with the caller's token,
 * returning a CTRecordset. The methods share no state, and each call builds its own QueryManager.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        
        /// <summary>
        /// The stored query decides what counts as used; the code is bound as "PropertyCode".
        /// </summary>
        public CTRecordset IsInOutOperationPropertyUsed(string token, string prpCode)
        {
            var rs = new QueryManager()
            {
                 CommandText  = QueryResourceManager.GetResurce("IsInOutOperationPropertyUsed")
            };
            rs.AddParameter("PropertyCode", prpCode);
            return rs.Execute(token);
        }
        public CTRecordset IsOperationUsed(string token, string oprCode)
        {
            var rs = new QueryManager() 
            {
                 CommandText  = QueryResourceManager.GetResurce("IsOperationUsed")
            };
            rs.AddParameter("OperationCode", oprCode);
            return rs.Execute(token);
        }
		public CTRecordset IsRoutingUsed(string token, string RtgCode)
		{
			var rs = new QueryManager() 
            {
                 CommandText  = QueryResourceManager.GetResurce("IsRoutingUsed")
            };
            // This parameter name must match the placeholder in the IsRoutingUsed resource text.
            rs.AddParameter("RtgCode", RtgCode);
			return rs.Execute(token);
		}
        public CTRecordset GetResourcePropertyNames(string token, IEnumerable<string> lst)
        {
            var rs = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetResourcePropertyNames")
            };
            // GenerateSqlInStatment turns the whole list into one value, bound as the single
            // "Params" parameter.
            rs.AddParameter("Params", QueryManager.GenerateSqlInStatment(lst));
            return rs.Execute(token);
        }
        /// <summary>
        /// No parameters are bound, so the effect comes entirely from the resource text.
        /// </summary>
        public CTRecordset RepairActiveAtMorResources(string token)
        {          
            var rs = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("RepairActiveAtMorResources")
            };           
            return rs.Execute(token);
        }
        /// <summary>
        /// Runs a separate resource from the first variant, and neither method calls the other.
        /// </summary>
        public CTRecordset RepairActiveAtMorResources2(string token)
        {
            var rs = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("RepairActiveAtMorResources2")
            };
            return rs.Execute(token);
        }

    }
}
