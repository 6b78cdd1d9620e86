/*
 * Reads MRP lookup data through QueryManager, with each method creating its own manager and
 * passing the caller's Token to execution. The two methods with explicit tables build simple
 * queries from field lists. The other three run named query texts from QueryResourceManager with
 * one bound code parameter, and every method returns the resulting CTRecordset.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.MRP;
using System.Collections.Generic;


namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
        public CTRecordset GetBPLeadTime(string Token, string CardCode, int TrnspCode, string Address)
        {
            // Where-field names and parameter values grow in step, one value appended for each
            // field added, so both arrays keep the same length and order.
            List<string> result = new List<string> { "U_TrnspCode" };
            List<object> parameters = new List<object>() { TrnspCode };

            result.Add("U_Address");
            // A null or empty Address is sent as an empty string rather than dropped, so the field
            // stays in the filter; for example, a null Address gives parameters {TrnspCode, "",
            // CardCode}.
            if (!System.String.IsNullOrEmpty(Address))
                parameters.Add(Address);
            else
                parameters.Add(string.Empty);

            result.Add("U_CardCode");
            if (!System.String.IsNullOrEmpty(CardCode))
                parameters.Add(CardCode);
            else
                parameters.Add(string.Empty);

            QueryManager manager = new QueryManager();
            manager.SimpleTableName = "@CT_PF_OBLT";
            manager.SetSimpleResultFields(new string[] { "Code" });
            manager.SetSimpleWhereFields(result.ToArray());
            var recordset = manager.ExecuteSimpleParameters(Token, parameters.ToArray());
            return recordset;
        }

        public CTRecordset GetShippingTypes(string Token)
        {
            QueryManager manager = new QueryManager();
            manager.SimpleTableName = "OSHP";
            manager.SetSimpleResultFields(new string[] { "TrnspCode", "TrnspName", "Active" });
            // No where fields are set, so an empty parameter array is passed and the query is
            // unfiltered.
            var recordset = manager.ExecuteSimpleParameters(Token, new object[0]);
            return recordset;
        }

        public CTRecordset CT_PF_RecommendationTree(string Token, string recomendationCode)
        {
            QueryManager manager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("CT_PF_RecommendationTree")
            };

            manager.AddParameter("RecomendationCode", recomendationCode);

            var recordset = manager.Execute(Token);
            return recordset;
        }


        public CTRecordset GetClassificationForRecomendation(string Token, string recomendationCode)
        {
            QueryManager manager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetClassificationForRecomendation")
            };

            manager.AddParameter("RecomendationCode", recomendationCode);

            var recordset = manager.Execute(Token);
            return recordset;
        }

        public CTRecordset GetRecommendationChildren(string Token,  string parentRecommendationCode)
        {
            QueryManager manager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetRecommendationChildren")
            };

            // Unlike the other two resource queries, this one binds its code under the name
            // ParentCode rather than RecomendationCode.
            manager.AddParameter("ParentCode", parentRecommendationCode);

            var recordset = manager.Execute(Token);
            return recordset;
        }
    }
}
