/*
 * Runs costing-related database queries. Each method loads a named SQL text from
 * QueryResourceManager, fills it by string.Format substitution or by named parameters on a
 * QueryManager, and executes it with the caller's token. The two scalar lookups return a default
 * (0.0 or "") when input is empty or nothing matches. The other methods return the CTRecordset
 * itself, leaving its disposal to the caller.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;
namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        public double GetPriceListPriceInLocalCurrency(string token, string itemCode, string priceList)
        {
            try
            {
                // A missing item code or price list returns 0.0 without querying the database.
                if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(priceList))
                {
                    return 0.0;
                }
                // Quotes are doubled before formatting into the query text, the SQL escape inside
                // a string literal: O'Neil becomes O''Neil.
                using (CTRecordset cTRecordset = new QueryManager
                {
                    CommandText = string.Format(QueryResourceManager.GetResurce("GetPriceListPriceInLocalCurrency"), new object[]
                    {
                        itemCode.Replace("'", "''"),
                        priceList.Replace("'", "''")
                    })
                }.Execute(token))
                {
                    // A missing price row also yields 0.0, so callers see the same result as for
                    // empty input.
                    if (cTRecordset.RecordCount == 0)
                    {
                        return 0.0;
                    }
                    // Invariant culture keeps the decimal separator independent of the thread
                    // culture if the value arrives as text.
                    return Convert.ToDouble(cTRecordset.Fields.Item("UnitPriceLocalCurrency").Value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        public string GetBomWithDefaultRevisionCode(string token, string itemCode)
        {
            try
            {
                if (string.IsNullOrEmpty(itemCode))
                {
                    return "";
                }
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetBomWithDefaultRevisionCode")
                };
                // The item code goes in as a named parameter, so no quote doubling is needed here.
                queryManager.AddParameter("ItemCode", itemCode);
                using (CTRecordset cTRecordset = queryManager.Execute(token))
                {
                    if (cTRecordset.RecordCount == 0)
                    {
                        return "";
                    }
                    // Only the first row's Code is read when several match.
                    return cTRecordset.Fields.Item("Code").Value;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        public CTRecordset UpdateItemCostingTypeForCreatedOrDeletedBom(string token, string itemCode, string revisionCode, bool isCreating)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("UpdateItemCostingTypeForCreatedOrDeletedBom")
                };
                queryManager.AddParameter("ItemCode", itemCode);
                queryManager.AddParameter("RevisionCode", revisionCode);
                // Creating a BOM sets costing type "AC"; deleting sets "ML".
                queryManager.AddParameter("CostingType", isCreating ? "AC" : "ML");
                // The recordset is returned undisposed; the caller must dispose it.
                return queryManager.Execute(token);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public CTRecordset GetLogTableNames(string token)
        {
            try
            {
                return new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetLogTableNames")
                }.Execute(token);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public CTRecordset GetRollUpAllowedSemiGoods(string token, string sqlItems)
        {
            try
            {
                // sqlItems is formatted into the template verbatim, so the caller must pass text
                // already in the form the query expects.
                return new QueryManager
                {
                    CommandText = string.Format(QueryResourceManager.GetResurce("GetRollUpAllowedSemiGoods"), sqlItems)
                }.Execute(token);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
