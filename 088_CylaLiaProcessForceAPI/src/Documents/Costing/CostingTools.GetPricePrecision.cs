/*
 * Reads the price decimal count from the PriceDec field of OADM and caches it in
 * PricePrecisionValue, where -1 marks it as not yet loaded. Later calls return the cached value
 * without querying unless refresh is true.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Costing
{
    partial class CostingTools
    {
        internal static int GetPricePrecision(string token, bool refresh = false)
        {
            try
            {
                if (PricePrecisionValue == -1 || refresh)
                {
                    var qm = new CylaLia.Core.DI.Database.QueryManager();
                    qm.SimpleTableName = "OADM";
                    qm.SetSimpleResultFields("PriceDec");
                    var rs = qm.ExecuteSimpleParameters(token);
                    using (rs)
                    {

                        // When the query yields no rows, 6 is returned but not cached, so the next
                        // call queries again.
                        if (rs.RecordCount == 0)
                        {
                            return 6;
                        }
                        else
                            PricePrecisionValue = rs.Fields.Item("PriceDec").Value;
                    }
                }
                return PricePrecisionValue;
            }
            catch (Exception e)
            {
                throw
                ;
            }

        }
    }
}
